// Stand-in for Unity's UI package (UnityEngine.UI, UnityEngine.EventSystems): the parts the game uses.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		Sprite overrideValue;
		/// <summary>As in Unity, reads the sprite while no override is set.</summary>
		public Sprite overrideSprite { get => overrideValue != null ? overrideValue : sprite; set => overrideValue = value; }
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class ScrollRect : MonoBehaviour { }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	/// <summary>The event system calls OnPointerDown when a pointer goes down on the element.</summary>
	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}
}
