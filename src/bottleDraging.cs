/*
 * Lets the player drag this object by touch. A touch that starts on its own 2D collider grabs it,
 * and the object then follows the finger each frame, optionally clamped. Releasing it puts it back
 * at its start position or at mouseUpPos. While dragged it can report touching
 * detectCollisionWithThisObject, message a target on grab and release, and play a particle with
 * sound.
 */
using UnityEngine;

public class bottleDraging : MonoBehaviour {

	public float moveAway;
	public bool detected;
	public bool dontMoveToInitialPos;
	public bool moveToMyPosition;
	private Vector3 initialPosition;
	private Vector2 offset;
	public bool dontDetectCollision;
	public GameObject detectCollisionWithThisObject;
	public string messageNameOnCollision;
	public ParticleSystem particle;
	public AudioSource particleSound;
	public bool isColide;
	public bool SendMessageOnMouseUp;
	public bool SendMessageOnMouseDown;
	public GameObject targetMouseUpDown;
	public string messageNameUp;
	public string messageNameDown;
	
	public Vector3 mouseUpPos;
	
	public bool clampValues;
	
	public float XminClampValue=0.1f;
	public float XmaxClampValue=0.5f;
	
	public float YminClampValue=0.1f;
	public float YmaxClampValue=0.5f;

	// Use this for initialization
	void Start () {
		
		ProjectManager.drag=this;
		// The start position a release returns to, unless dontMoveToInitialPos is set.
		initialPosition=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(Utility.isTouched())
		{
			if(Utility.getTouched_Phase2D(0)==TouchPhase.Began)
			{
				if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(Utility.getPositionVector2()))
				{
					// Keeps the grab point relative to the object, raised by moveAway. For
					// example, an object at (2,1), a touch at (1.5,0.5) and a moveAway of 0.3 give
					// an offset of (0.5,0.8), so the object follows 0.3 higher than where it was
					// held.
					offset = new Vector2(this.gameObject.transform.position.x-Utility.getPositionVector2().x,this.gameObject.transform.position.y+moveAway-Utility.getPositionVector2().y);
					
					detected=true;
					
					SendMessageOnDown();
										
					if(particle!=null)
					{
						particle.Play();
						if(particleSound!=null)
						{
							particleSound.Play();
						}
					}
				}
			}
			
			if(detected)
			{				
				this.gameObject.transform.position = new Vector3(Utility.getPositionVector2().x+offset.x, Utility.getPositionVector2().y+offset.y, transform.position.z);
				
				if(clampValues)
				{
					Clamp();
				}
				
				if(!dontDetectCollision)
				{
					// Hitting the target's bounds ends the drag at once and sends
					// messageNameOnCollision to the target, not to this object.
					if(detectCollisionWithThisObject.GetComponent<Collider2D>().bounds.Intersects(this.gameObject.GetComponent<Collider2D>().bounds))
					{
						detected=false;
						isColide=true;
						detectCollisionWithThisObject.SendMessage(messageNameOnCollision);
					}
				}
			}
			
			if(Utility.getTouched_Phase2D(0)==TouchPhase.Ended)
			{
				if(detected)
				{
					
					SendMessageOnUp();
					
					if(particle!=null)
					{
						particle.Stop();
						if(particleSound!=null)
						{
							particleSound.Stop();
						}
					}
					
					if(isColide)
					{
						if(!dontMoveToInitialPos)
						{
							gameObject.transform.position=initialPosition;
							
							if(clampValues)
							{
								Clamp();
							}
						}
						
						// Applied after the return to initialPosition, so mouseUpPos wins when
						// both are set.
						if(moveToMyPosition)
						{
							SetThisPosition();
						}
						
						detected=false;
						isColide=false;
					}
					else
					{
						
						if(!dontMoveToInitialPos)
						{
							gameObject.transform.position=initialPosition;
							if(clampValues)
							{
								Clamp();
							}
						}
						
						if(moveToMyPosition)
						{
							SetThisPosition();
						}
						
						detected=false;
					}
				}
			}
		}
	}
	
	void SendMessageOnUp()
	{
	   if(SendMessageOnMouseUp)
	   {
		  targetMouseUpDown.SendMessage(messageNameUp);
	   }
	}
	
	void SendMessageOnDown()
	{
		if(SendMessageOnMouseDown)
		{
			targetMouseUpDown.SendMessage(messageNameDown);
		}
	}
	
	void SetThisPosition()
	{
	   gameObject.transform.position=mouseUpPos;
	}
	
	void Clamp()
	{
		float x=Mathf.Clamp(transform.position.x, XminClampValue, XmaxClampValue);
		float y=Mathf.Clamp(transform.position.y, YminClampValue, YmaxClampValue);
		// Assigning a Vector2 sets z to 0, and with the default limits an x of 0.8 becomes 0.5.
		gameObject.transform.position=new Vector2(x, y);
	}
}
