/*
 * Draws a steering wheel texture with IMGUI and turns mouse, touch or keyboard input into a wheel
 * angle, total, in degrees within plus or minus maxRotation. Dragging measures the pointer's angle
 * around the wheel centre on each event and adds the change. Releasing springs total back to zero
 * by 14 degrees per frame. steer is total divided by maxRotation, and getRotation returns it
 * clamped to -1..1.
 */
using UnityEngine;

public class SteeringController : MonoBehaviour
{
	public Camera orthoCamera;
	bool flag;
	bool isMouseUp;
	
	
	Rect steeringRect;
	public Texture2D text;
	float stx,sty;
	
	Vector2 p1,p2;
	
	float angleforwheelrotation;
	
	public delegate void deledation(float f);
	
	float angle2,angle1;
	
	
	float total,prevtotal;
	
	bool isClockwise;
	
	public static event deledation onrotated;
	
	
	bool isPaused;
	
	float steer;
	
	public float maxRotation;
	private RuntimePlatform Platform;
	
	RaycastHit hit;
	RaycastHit hit2;
	int fingerID;
	
	
	/// <summary>
	/// Layout is written for a 1000 by 560 reference screen; getX(40) on a screen 2000 pixels wide
	/// gives 80.
	/// </summary>
	float getX(float valX)
	{
		
		float t = (valX/1000);
		
		return t*Screen.width;
		
	}
	
	float getY(float valY)
	{
		
		float t = (valY/560);
		
		
		return t*Screen.height;
		
	}
	
	void Pause(bool val)
	{
		isPaused = val;	
	}
	
	// Use this for initialization
	void Start ()
	{
		
		stx = getX(40f);
		sty = getY(330f);
		
		flag = false;
		// Both sides use getX, so the wheel stays square: getX(160)/0.8 equals getX(200), which is
		// 200 pixels on a screen 1000 wide.
		steeringRect =new Rect(stx,sty,getX(160)/.8f,getX(160)/.8f);
		
		
		
		Platform = Application.platform;
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(!isPaused)
		{
			Ray ray;
			//Check count of fingers on touch screen.
			int fingerCount = 0;
			
			fingerCount=Input.touchCount;
			
			
			ray = orthoCamera.ScreenPointToRay (Input.mousePosition);
			
			
			if(Platform == RuntimePlatform.WindowsEditor || Platform == RuntimePlatform.WindowsPlayer)
			{
				
				
				// Keyboard steering adds 8 degrees per frame at full axis and takes precedence:
				// the mouse press is only seen when the axis is zero.
				if(Input.GetAxis("Horizontal")>0)
				{
					isMouseUp = false;					
					total += Input.GetAxis("Horizontal") * 8.0f;
					steer = total/maxRotation;
				}
				else if(Input.GetAxis("Horizontal")<0)
				{
					isMouseUp = false;
					total += Input.GetAxis("Horizontal") * 8.0f;
					
					steer = total/maxRotation;
				}
				else if (Input.GetMouseButtonDown(0)) {
							OnDown(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				}	
				
				if (Input.GetMouseButton(0)) {
							OnDrag(new Vector2(Input.mousePosition.x,Input.mousePosition.y));
				} else if (Input.GetMouseButtonUp(0)) {
					OnUp();
				}
				
				
			}
			else
			{
				
				if (fingerCount == 0)
				{
					OnUp();                   
				}
				
				for (int i = 0; i < Input.touchCount; ++i)
				{
					
					Touch touch = Input.GetTouch(i);
					
					ray = orthoCamera.ScreenPointToRay(touch.position);
					// Only a touch that begins inside the wheel is tracked; moves by other
					// fingers, or outside the wheel, are ignored.
					if (touch.phase == TouchPhase.Began && isInBounds(touch.position))                          
					{
						OnDown(touch.position);
						fingerID= touch.fingerId;
					}
					else if (touch.phase == TouchPhase.Moved && isInBounds(touch.position) && fingerID==touch.fingerId)
					{
						
						OnDrag(touch.position);
					}
					else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
					{
						if (touch.fingerId == fingerID)
						{
							OnUp();                            
							fingerID  = -1;
						}
					}
				}
			}
			
			
			
			if(isMouseUp)
			{
				
				// Example: total 30 becomes 16, then 2, then 2 - 14 = -12, which is snapped to 0
				// and ends the return.
				if(total>0)
				{
					total-=14f;
					if(total<0)
					{
						total =0;
						isMouseUp =false;
					}
					
					steer = total/maxRotation;
				}
				if(total<0)
				{
					total+=14f;
					if(total>0)
					{
						total= 0;
						isMouseUp =false;
					}
					
					steer = total/maxRotation;
				}
			}
			
		}
		
	}
	
	bool isInBounds(Vector2 position)
	{
		Vector2 touchPos = new Vector2 (position.x,Screen.height - position.y);
		return steeringRect.Contains (touchPos);
	}
	
	
	
	void OnDown(Vector2 touch)
	{
		isMouseUp =false;
		
		p1=touch;
		
		// The centre is converted from GUI coordinates (y down) to screen coordinates (y up) to
		// match mouse and touch positions; isInBounds converts the other way.
		angle1 = GetAngleOfLineBetweenTwoPoints  (new Vector2(stx + steeringRect.width/2, Screen.height -sty - steeringRect.height / 2),p1);	
	}
	
	void OnDrag(Vector2 touch)
	{
		angle2 = GetAngleOfLineBetweenTwoPoints  (new Vector2(stx + steeringRect.width/2, Screen.height -sty - steeringRect.height / 2),touch);
		
		// Clamping before adding lets total pass the limit for one step; OnGUI clamps it again,
		// and getRotation clamps steer.
		if(total > maxRotation)
		{
			total = maxRotation;
		}
		if(total < -maxRotation)
		{
			total = -maxRotation;
		}
		
		float a1 = angle1;
		float a2 = angle2;
		
		
		if(angle1!=angle2)
		{
			// Only same-sign angle pairs count, so a step across the horizontal line through the
			// centre adds nothing. Example: -30 to -40 adds 10, and 30 to 20 also adds 10.
			if(a1<0 && a2<0)
			{
				total+=Mathf.Abs(a2)-Mathf.Abs(a1);
				steer = total/maxRotation;
			}
			if(a1>0 && a2>0)
			{
				total+=Mathf.Abs(a1)-Mathf.Abs(a2);
				steer = total/maxRotation;
			}
			
			
			if(total>=prevtotal)
			{
				isClockwise = true;
			}
			else if(total<=prevtotal)
			{
				isClockwise = false;
			}
			
			prevtotal = total;
			
		}
		
		angle1 = angle2;
		p1=touch;
		
	}
	
	void OnUp()
	{
		angle1 = angle2;
		
		isMouseUp =true;
	}
	
	//---------------Private Methods
	
	private float GetAngleOfLineBetweenTwoPoints (Vector2 p1,Vector2 p2)
	{
		float xDiff = p2.x - p1.x;
		float yDiff = p2.y - p1.y;
		return Mathf.Atan2 (yDiff, xDiff) * (180 / Mathf.PI) ;
	}


	
	void OnGUI()
	{
		
		if(transform!=null)
		{
			
			
			if(total > maxRotation)
			{
				total = maxRotation;
			}
			if(total < -maxRotation)
			{
				total = -maxRotation;
			}
			
			
			
			GUI.depth = 2;
			
			GUIUtility.RotateAroundPivot( total,new Vector2(stx + steeringRect.width/2,sty + steeringRect.height/2));
			
			GUI.DrawTexture(steeringRect,text);
		}
		
		
	}
	
	public float getRotation()
	{
		return Mathf.Clamp(steer,-1,1);
	}
}
