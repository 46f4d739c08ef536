/*
 * Test component that counts A key presses as experience and logs the remaining amount, and counts
 * B presses as HP.
 */
using UnityEngine;

public class KEventSamplePlay : MonoBehaviour
{
    int iCurrentExp = 0;
    int iRemainExp  = 0;
    int iCurrentHP  = 0;
    int iMaxExp     = 100;

	void Start ()
    {
	}
	
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            iCurrentExp++;
            // Remaining is recomputed on each press: the first press gives 100 - 1 = 99, and it
            // goes negative after the 100th.
            iRemainExp = iMaxExp - iCurrentExp;
            // Prints the remaining exp.
            Debug.Log(iRemainExp);
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            iCurrentHP++;   
        }
	}
}
