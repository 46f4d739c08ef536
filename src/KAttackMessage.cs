/*
 * Turns a held UI button into repeated normal attacks: while pressed and input is allowed, Update
 * attacks at once and then every 0.3 seconds.
 */
using UnityEngine;


public class KAttackMessage : UIButtonMessage
{
	private const float KEY_DELAYTIME = 0.3f;

	private KLocalCharacter player;
	private bool keyPress;
	private float pressTime;

	public void InitMessage(KLocalCharacter localChar)
	{
		player = localChar;
		keyPress = false;
	}

	void Update()
	{
		if (player == null || player.isInputKey == false)	return;

		if (keyPress == true) {
			if (pressTime <= 0) {
				player.ClickNormalAttack();
				pressTime = KEY_DELAYTIME;
			}
			else {
				pressTime -= Time.deltaTime;
			}
		}
	}

	public void OnPress(bool pressed)
	{
		if (player == null)		return;

		if (pressed) {
			keyPress = true;
			// Zero makes the next Update attack immediately instead of waiting a full delay.
			pressTime = 0;
		}
		else {
			keyPress = false;
		}
	}
}
