// Stand-in for Unity's UI package (UnityEngine.UI, UnityEngine.EventSystems): the parts the game uses.
namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Sprite overrideSprite;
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
