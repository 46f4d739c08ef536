/*
 * Spins a roulette wheel with iTween so that it stops on a chosen prize slot, and each frame
 * highlights whichever slot is under the current angle. Slot i spans UnitAngle*i to
 * UnitAngle*(i+1) of the wheel's z rotation. Spin computes a relative rotation that always ends
 * inside the prize slot. OnSpinComplete clears IsPlaying so another spin can start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIRoulette : MonoBehaviour
{
	/********************************************************************************
	 * 외부 연결 변수들
	 ********************************************************************************/
	public Transform Roulette;
	public bool IsPlaying;

	public iTween.EaseType Style = iTween.EaseType.easeOutExpo;	// 이즈
	public float DurationTime = 5.0f;	// 이즈 실행 시간
	public int BaseWhileCount = 3;	// 돌려질 횟수
	public float MinAnglePercent = 0.15f;	// 돌려질 각도의 최소 %
	public float MaxAnglePercent = 0.85f;	// 돌려질 각도의 최대 %
	public int TotalPosition = 8;	// 룰렛에 등록된 위치
	public int PrizePosition = 1;	// 보상 : 1부터 시작함. 배열은 (PrizePosition - 1) value로 사용

	/********************************************************************************
	 * 내부 변수들
	 ********************************************************************************/
	List<UISprite> mTextureList;
	float mDeltaTime;

	/********************************************************************************
	 * 기능 함수
	 ********************************************************************************/
	public int PrizePositionIndex
	{
		// PrizePosition is 1-based. The index is clamped at 0, so a value of 0 or below maps to
		// the first slot.
		get{ return Mathf.Max(PrizePosition - 1, 0); }
	}

	public float UnitAngle
	{
		get
		{
			return ( (TotalPosition > 0) ? 360.0f / TotalPosition : 0 );
		}
	}

	public float HalfUnitAngle
	{
		get
		{
			return UnitAngle * 0.5f;
		}
	}

	public int CurrentPositionCW
	{
		get
		{
			// eulerAngles.z lies in 0 to 360, so with 8 slots a z of 100 gives (int)(100 / 45) =
			// 2.
			return (int)(Roulette.transform.eulerAngles.z / UnitAngle);
		}
	}

	/********************************************************************************
	 * 유니티 호출 함수
	 ********************************************************************************/
	void Awake()
	{
		mTextureList = new List<UISprite>();
		for(int i = 0; i < TotalPosition; i++)
		{
			// Needs children named Circle/Center/0 through Circle/Center/(TotalPosition-1). Each
			// needs a Focus UISprite and a sibling Text UILabel, which SetFocus uses.
			mTextureList.Add(transform.Find("Circle/Center/" + i + "/Focus").GetComponent<UISprite>());
		}
		PrizePosition = Mathf.Clamp(PrizePosition, 1, TotalPosition);
	}

	void Update()
	{
		mDeltaTime += Time.deltaTime;

		for(int i = 0; i < TotalPosition; i++)
		{
			if(i == CurrentPositionCW)
			{
				SetFocus(i, true);
			}
			else
			{
				SetFocus(i, false);
			}
		}
	}

	void SetFocus(int Index, bool Focus)
	{
		mTextureList [Index].alpha = (Focus ? 1 : 0);
		UILabel FocusText = mTextureList [Index].transform.parent.Find ("Text").GetComponent <UILabel> ();
		if (Focus) {
			FocusText.color = new Color32 (238, 205, 180, 255);
		} else {
			// Unfocused labels alternate: even indexes (odd 1-based positions) get dark red, and
			// odd indexes get the same light colour used for focus.
			FocusText.color = ((Index + 1) % 2 == 1) ? new Color32 (150, 5, 5, 255) : new Color32 (238, 205, 180, 255);
		}
	}

	/********************************************************************************
	 * 함수 : Spin
	 ********************************************************************************/
	public float PrizeAngleCW(int Position)
	{
		// 현대 각도의 한계점을 나누어서 룰렛의 각도를 계산
		float UnitAngle = 360.0f / TotalPosition;	
		float MaxAngle = UnitAngle * Position;
		return MaxAngle;
	}

	public void Spin()
	{
		if(IsPlaying)
		{
			return;
		}
		IsPlaying = true;
		mDeltaTime = 0.0f;

		// 회전각도 설정
		float BaseWhileAngle = 360.0f * BaseWhileCount;	// 룰렛의 기본 회전 : 현재 위치 + N번
		float CurrentAngle = Roulette.transform.eulerAngles.z;
		float PrizeAngle = PrizeAngleCW(PrizePositionIndex);
		// With 8 slots and PrizePosition 3, the prize angle is 90, so TargetAngle is z - 91.
		float TargetAngle = (CurrentAngle - PrizeAngle + -1);

		// 최소 최대 회전값
		float RandomMinMax = Random.Range(MinAnglePercent, MaxAnglePercent);
		float Move = -(UnitAngle * RandomMinMax);
		// The wheel is turned by -Angle, so it ends at z - Angle = PrizeAngle + 1 +
		// UnitAngle*RandomMinMax, modulo 360, whatever angle it started at. With 8 slots, prize 3
		// and a random 0.5, that is 90 + 1 + 22.5 = 113.5, inside slot 2. The full turns only add
		// spin.
		float Angle = BaseWhileAngle + TargetAngle + Move;

        Hashtable tHashTable = new Hashtable();

        tHashTable.Add("amount", new Vector3(0, 0, -Angle));
        tHashTable.Add("time", DurationTime);
        tHashTable.Add("easetype", Style);
        tHashTable.Add("oncomplete", "OnSpinComplete");
        // iTween calls OnSpinComplete on this object when the tween ends. Until then the IsPlaying
        // guard makes further Spin calls return.
        tHashTable.Add("oncompletetarget", gameObject);
        tHashTable.Add("oncompleteparams", Roulette);

        iTween.RotateAdd(Roulette.gameObject, tHashTable);
	}

	void OnSpinComplete(Transform Roulette)
	{
		IsPlaying = false; 
	}
}
