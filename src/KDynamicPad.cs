/*
 * Floating on-screen joystick. Pressing this control shows the pad centred at the touch point,
 * dragging moves the ball (clamped to moveRange) and records a distance and an angle, and
 * releasing hides the pad and zeroes the distance. Each frame, Update turns those values into
 * player state: RUN at StickAngle while the distance is above zero, IDLE when it is zero and auto
 * mode is off, and StopState when IsMove is false. InitPad must be called first; until then every
 * handler returns early.
 */
using UnityEngine;

public class KDynamicPad : UIButtonMessage
{
	private UISprite padBackground;
	private KDynamicPadball padBall;
	
	private KLocalCharacter myPlayer;
	private Vector3 startPos;
	
	private bool isPress;
	private float moveRange;	//조이스틱 확대/축소
	private float ballDistance;
	private float ballAngle;	//방향각
	
	private UnityEngine.Camera uiCamera;	//우선은 NGUI 카메라를 따라가도록...
	
	void Awake() 
	{
		padBackground	= transform.Find ("padBack").GetComponent<UISprite>();
		padBall 		= transform.Find ("padBack/ball_pad").gameObject.AddComponent<KDynamicPadball>();
		// Touch positions are converted through this camera, so the pad needs a camera on itself
		// or on a parent.
		uiCamera 		= gameObject.GetComponentInParent<UnityEngine.Camera>();
	}
	
	void Start ()
	{
		isPress = false;
		moveRange = 0.3f;
		ballDistance = 0;
		ballAngle = 0;
		
		//조이스틱 Disable
		ActivePad(false, Vector3.zero);
	}
	
	void Update ()
	{
		if (myPlayer == null || myPlayer.isInputKey == false)	return;

		// When IsMove is false the player is stopped, unless actionLimited.isNoMove is set, in
		// which case Update leaves the state alone.
		if (!myPlayer.IsMove)
		{
			if (myPlayer.actionLimited.isNoMove)
			{
				return;
			}
			
			myPlayer.StopState();
		}
		else{
			if(ballDistance > 0){
				//조이스틱 마지막 방향으로...
				myPlayer.PlayerState = KLocalCharacter.PLAYER_STATE.RUN;
				myPlayer.StickAngle = ballAngle;
			}
			else{
				
				
				if( myPlayer.IsMove == true && myPlayer.IsAutoMode == false){
					//자동 모드 아니면..
					myPlayer.PlayerState = KLocalCharacter.PLAYER_STATE.IDLE;
				}
			}
		}
	}

	public void InitPad(KLocalCharacter player)
	{
		myPlayer = player;
	}

	public void ActivePad(bool active, Vector3 pos)
	{
		padBackground.gameObject.SetActive(active);
		padBackground.gameObject.transform.position = pos;

		padBall.SetPosition(pos);
	}
	
	public void OnPress(bool pressed)
	{
		if (myPlayer == null || myPlayer.isInputKey == false)	return;
		
		if (pressed)
		{
			// GetPoint(0) is the ray origin, the touch point on the camera's near plane; z is then
			// forced to 0 so the pad sits on the UI plane.
			Ray ray = uiCamera.ScreenPointToRay(UICamera.lastTouchPosition);
			Vector3 pos = ray.GetPoint(0);
		
			startPos = pos;

			startPos.z = 0;
			
			//조이스틱 Active, origin posiiton
			ActivePad(true, startPos);
		}
		else
		{
			ballDistance = 0;
			ActivePad(false, startPos);
		}
		
		isPress = pressed;
		
		myPlayer.CheckAutoModeKeyPressed(pressed);
	}
	
	void OnDrag(Vector2 delta)
	{
		if(myPlayer == null || myPlayer.isInputKey == false){
			return;
		}

		Vector3 posDiff = Vector3.zero;
		
		Ray ray = uiCamera.ScreenPointToRay(UICamera.lastTouchPosition);
		Vector3 pos = ray.GetPoint(0);

		posDiff = pos - startPos;
		posDiff.z = 0;
		pos.z = 0;
		
		//조이스틱의 거리
		ballDistance = posDiff.magnitude;
		
		//조이스틱의 방향
		posDiff.Normalize();
		ballAngle = Vector3.Angle(posDiff, Vector3.right);		//Vector3.up--> 디폴트가 90도 기준임을 잊지말자...
		// Vector3.Angle is unsigned (0 to 180), so the sign is added here: a drag straight up
		// gives -90, straight down 90, right 0 and left 180.
		if (posDiff.y > 0)
		{
			ballAngle *= -1.0f;
		}
		
		// Within moveRange (0.3 world units) the ball follows the finger; beyond it the offset is
		// clamped, so a drag of (0.6, 0, 0) puts the ball at startPos + (0.3, 0, 0).
		if (ballDistance < moveRange)
		{
			padBall.SetPosition(pos);
		}
		else
		{
			posDiff = pos -startPos;
			Vector3 ballPos = Vector3.ClampMagnitude(posDiff, moveRange);
			
			padBall.SetPosition(ballPos + startPos);
		}
	}
	
	/// <summary>
	/// Keyboard variant: delta is taken as the stick offset from this object's own position, which
	/// becomes the pad centre, so no touch or camera is involved.
	/// </summary>
	public void OnDragKeyboard(Vector3 delta)
	{
		if(myPlayer == null || myPlayer.isInputKey == false)	return;
		
		startPos = transform.position;
		padBackground.transform.position = startPos;
		
		Vector3 posDiff = Vector3.zero;
		Vector3 pos = delta;
		pos.x += startPos.x;
		pos.y += startPos.y;
		
		posDiff = delta;
		posDiff.z = 0;
		
		//조이스틱의 거리
		ballDistance = posDiff.magnitude;
		
		//조이스틱의 방향
		posDiff.Normalize();
		ballAngle = Vector3.Angle(posDiff, Vector3.right);		//Vector3.up--> 디폴트가 90도 기준임을 잊지말자...
		if (posDiff.y > 0)
		{
			ballAngle *= -1.0f;
		}
		
		if (ballDistance < moveRange)
		{
			padBall.SetPosition(pos);
		}
		else
		{
			posDiff = pos -startPos;
			Vector3 ballPos = Vector3.ClampMagnitude(posDiff, moveRange);
			
			padBall.SetPosition(ballPos + startPos);
		}
	}
}
