/*
 * Test component whose handlers write HP and experience numbers into GUIText objects found by path
 * under GameUI.
 */
using UnityEngine;

public class KEventSampleUI : MonoBehaviour
{
	void Start ()
    {
	}

    void OnUpdateHP_UI()
    {
        
    }

    void OnDestroy()
    {
    }
	
	void Update ()
    {
	}

    void OnUpdateHP_TEST(int iCurrentHP)
    {
        // The path is looked up on each call; the object must exist and carry a GUIText.
        GUIText hpText = GameObject.Find("GameUI/HP").GetComponent<GUIText>();
        hpText.text = iCurrentHP.ToString();
    }

    bool OnUpdateExp_TEST(int iCurrentExp, int iMaxExp, ref int iRemainExp)
    {
        GUIText expText = GameObject.Find("GameUI/Exp").GetComponent<GUIText>();
        expText.text = iCurrentExp.ToString();
        
        GUIText expMaxText = GameObject.Find("GameUI/ExpMax").GetComponent<GUIText>();
        expMaxText.text = iMaxExp.ToString();

        // The result goes back through ref: current 30 and max 100 give 70. The method reports
        // true in every case.
        iRemainExp = iMaxExp - iCurrentExp;

        return true;
    }
}
