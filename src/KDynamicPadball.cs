/*
 * Moves the joystick's ball sprite to a given world position.
 */
using UnityEngine;



public class KDynamicPadball : MonoBehaviour
{
	private UISprite padBall;
	
	void Awake()
	{
		padBall = gameObject.GetComponent<UISprite>();
	}

	public void SetPosition(Vector3 pos)
	{
		padBall.transform.position = pos;
	}
}
