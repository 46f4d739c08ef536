/*
 * Drives a player character from an on-screen joystick knob. OnDrag turns the touch into a world
 * point and measures its offset from the knob's rest position, giving a stick length and angle. It
 * then moves the knob, held within moveRange of that rest position. OnDragKeyboard does the same
 * from a direct offset vector. Update pushes the stored length and angle to the player each frame,
 * and releasing the press resets the length, which sends the player to idle. Nothing happens until
 * InitPad supplies the player.
 */
using UnityEngine;

public class KPadMessage : UIButtonMessage
{
	float moveRange = 0;
	Vector3 originPadPos;
    public KLocalCharacter myPlayer;
    float stickLength;
    float stickAngle;

    bool isPress;
    
	// Use this for initialization
	void Start ()
	{
		// The rest position is taken once at Start with z flattened, and every offset and clamp is
		// measured from it.
		originPadPos = transform.position;
        originPadPos.z = 0;
		// Radius in world units that the knob may travel from its rest position.
		moveRange = 0.3f;
        stickLength = 0;
        stickAngle = 0;
        isPress = false;
	}

    public void InitPad(KLocalCharacter player)
    {
        myPlayer = player;
    }
	
    void Update()
    {
        if (null == myPlayer)
            return;

        // While the player cannot move it is put into its stop state. When actionLimited.isNoMove
        // is set, its state is left untouched instead.
        if (!myPlayer.IsMove)
        {
            if (myPlayer.actionLimited.isNoMove)
                return;

            myPlayer.StopState();
            return;
        }

        // Any nonzero stick length means running in the stored direction. Only a release, which
        // zeroes the length, returns the player to idle.
        if (stickLength > 0)
        {
            myPlayer.PlayerState = KLocalCharacter.PLAYER_STATE.RUN;
            myPlayer.StickAngle = stickAngle;
        }
        else
        {
            myPlayer.PlayerState = KLocalCharacter.PLAYER_STATE.IDLE;
        }
    }

    void OnDrag(Vector2 delta)
    {
        float magicNumber = 0;
        Vector3 moveVec = Vector3.zero;

        if (null == myPlayer)
            return;

        Ray inputRay = UICamera.currentCamera.ScreenPointToRay(UICamera.lastTouchPosition);
        Vector3 dragPos = inputRay.GetPoint(magicNumber);
        moveVec = dragPos - originPadPos;
        moveVec.z = 0;
        dragPos.z = 0;
        stickLength = moveVec.magnitude;
    
        Vector3.Normalize(moveVec);

        // Vector3.Angle is unsigned, from 0 to 180, so it is negated for upward offsets: (0,1)
        // gives -90, (0,-1) gives 90, (1,0) gives 0 and (-1,0) gives 180.
        stickAngle = Vector3.Angle(moveVec, Vector3.right);
        if (moveVec.y > 0)
            stickAngle = stickAngle * -1;

        // Inside the range the knob follows the finger. Beyond it the offset is clamped: with
        // moveRange 0.3, an offset of (0.6,0,0) places the knob at rest + (0.3,0,0).
        if (stickLength < moveRange)
            transform.position = dragPos;
        else
        {
            Vector3 tmpPos = dragPos - originPadPos;
            Vector3 normalizeMove = Vector3.ClampMagnitude(tmpPos, moveRange);

            transform.position = normalizeMove + originPadPos;
        }
    }

    public void OnPress(bool pressed)
    {
        if (null == myPlayer)
            return;
        
        if (pressed)
        {
            isPress = true;
        }
        else
        {
            transform.position = originPadPos;
            stickLength = 0;
            isPress = false;
        }
    }

    public void OnDragKeyboard(Vector3 delta)
    {
        if (null == myPlayer)
            return;

        // Here the input is already an offset, so the knob target is the rest position shifted by
        // its x and y.
        Vector3 dragPos = delta;
        dragPos.x += originPadPos.x;
        dragPos.y += originPadPos.y;

        Vector3 moveVec = new Vector3(delta.x, delta.y, 0f);
        stickLength = moveVec.magnitude;

        Vector3.Normalize(moveVec);

        stickAngle = Vector3.Angle(moveVec, Vector3.right);
        if (moveVec.y > 0)
            stickAngle = stickAngle * -1;

        if (stickLength < moveRange)
            transform.position = dragPos;
        else
        {
            Vector3 tmpPos = dragPos - originPadPos;
            Vector3 normalizeMove = Vector3.ClampMagnitude(tmpPos, moveRange);

            transform.position = normalizeMove + originPadPos;
        }
    
    }
}
