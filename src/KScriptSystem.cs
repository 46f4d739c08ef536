/*
 * Plays dialogue scripts from the script table as an overlay. Play opens the overlay, stops any
 * running script and starts DoPlayScriptTable, which shows one record at a time and waits for
 * OnNext to set isClicked before going on. The overlay is instantiated only once, with its skip
 * and main buttons wired to OnSkip and OnNext. When the records run out, or Skip is pressed,
 * CloseScriptUI destroys the overlay and fires CloseEventHandler. Textures go through LoadAsset
 * and are cached by name.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

using EGO.Script;

public class KScriptSystem : KSingleton<KScriptSystem>
{
	public delegate void OpenEventDelegate();
	public delegate void CloseEventDelegate();
	public OpenEventDelegate OpenEventHandler { get; set;}
	public CloseEventDelegate CloseEventHandler { get; set;}

	/// <summary>
	/// Keyed by texture name, so a portrait used by many records is loaded from the bundle once.
	/// </summary>
	private Dictionary<string, Texture> _useTextures;
	private UnityEngine.Object _scriptUI = null;
	private GameObject _scriptRootObj = null;
	private string _playerClassImage = string.Empty;

	private bool _isClicked = false;
	public bool isClicked
	{
		get { return _isClicked; }
		private set { _isClicked = value; }
	}

	private bool _isPlaying = false;
	public bool isPlaying
	{
		get { return _isPlaying; }
		private set { _isPlaying = value; }
	}

	public GameObject scriptRootObj
	{
		get { return _scriptRootObj; }
	}

	protected override void OnCreate()
	{
		base.OnCreate ();

		this.isIgnoreGlobalTimeScale = true;

		_useTextures = new Dictionary<string, Texture>();
		_scriptUI = ABI.AssetBundleMgr.LoadBundle("UI/KInGame/InGameScript", false, ".txt");
		_playerClassImage = string.Empty;

		_isClicked = false;
		_isPlaying = false;
	}

	/// <summary>
	/// Loads UI/1.Textures/&lt;name&gt; only on a cache miss. A null result is cached too, because
	/// ContainsKey is then true, so a missing texture is not retried.
	/// </summary>
	private Texture LoadAsset(string textureName)
	{
		if (!_useTextures.ContainsKey(textureName))
		{
			Texture tempTexture = (Texture)ABI.AssetBundleMgr.LoadBundle(string.Format("UI/1.Textures/{0}",textureName), false, ".txt");
				_useTextures.Add (textureName, tempTexture);
		}

		return _useTextures[textureName];
	}

	#region Event
	/// <summary>
	/// Invoked by name through the UIButtonMessage on Btn_Main, so renaming it would break the
	/// button; the same holds for OnSkip and Btn_Jump.
	/// </summary>
	private void OnNext()
	{
		isClicked = true;
	}
	
	private void OnSkip()
	{
		Skip();
	}
    #endregion

    #region Play
    /// <summary>
    /// OpenScriptUI must run first, because DoPlayScriptTable looks up its labels and textures
    /// under scriptRootObj. Stopping coroutines cancels a script already playing, and clearing
    /// isClicked keeps an earlier tap from skipping the first line.
    /// </summary>
    public void Play(int scriptGroupID)
    {
        OpenScriptUI();

        StopAllCoroutines();
        isClicked = false;
        StartCoroutine(DoPlayScriptTable(scriptGroupID));
    }

	public void OpenScriptUI()
	{
		if (scriptRootObj == null)
		{
			// Built only when no overlay exists, so repeated Play calls reuse the open one and
			// OpenEventHandler fires only on creation.
			_scriptRootObj = (GameObject)Instantiate(_scriptUI, 
			                                         new Vector3(1000, 1000, 0), 
			                                         Quaternion.identity);

			//값 초기화
		    _scriptRootObj.SetActive (true);
		   
		    _scriptRootObj.transform.Find("View/Anchor_Center/Left_Emoticon" ).gameObject.SetActive (false);
		    _scriptRootObj.transform.Find("View/Anchor_Center/Mid_Emoticon"  ).gameObject.SetActive (false);
		    _scriptRootObj.transform.Find("View/Anchor_Center/Right_Emoticon").gameObject.SetActive (false);
			
			// Event

			UIButtonMessage BM = null;

			BM = _scriptRootObj.transform.FindChild("View/Anchor_TopRight/Btn_Jump").gameObject.AddComponent<UIButtonMessage>(); 
			BM.target = this.gameObject;
			BM.functionName = "OnSkip";

			BM = _scriptRootObj.transform.FindChild("View/Anchor_Center/Btn_Main").gameObject.AddComponent<UIButtonMessage>(); 
			BM.target = this.gameObject;
			BM.functionName = "OnNext";

			if (OpenEventHandler != null)
			{
				OpenEventHandler();
			}
		}

		// Set even when an existing overlay is reused.
		_isPlaying = true;
	}
	
	/// <summary>
	/// When no overlay exists, only isPlaying is cleared and CloseEventHandler does not fire.
	/// </summary>
	public void CloseScriptUI()
	{
		if (_scriptRootObj != null)
		{
			Destroy(_scriptRootObj);
			_scriptRootObj = null;
			if (CloseEventHandler != null)
			{
				CloseEventHandler();
			}
		}

		_isPlaying = false;
	}
	
	/// <summary>
	/// The script coroutine is stopped before the UI is destroyed, so it cannot keep writing to the
	/// destroyed labels and textures.
	/// </summary>
	public void Skip()
	{
		StopAllCoroutines ();
		CloseScriptUI();
	}

	/// <summary>
	/// 실제로 어떤 씬이던지 스크립트가 돌게된다. 
	/// </summary>
    private IEnumerator DoPlayScriptTable(int scriptGroupID)
    {
        // Records are shown in list order. For an empty group the loop never runs, and the UI
        // closes right after the component lookups.
        List<RecScriptTable> RecScriptList = SingletonSD<ScriptTable,int,RecScriptTable>.Ins.GetRecordsByGroupTID (scriptGroupID);
        
        int Position = 0;
        int PositionCount = RecScriptList.Count;
        
        UITexture leftTexture   = scriptRootObj.transform.FindChild ("View/Anchor_Center/Left_NPC")	.GetComponent<UITexture>(); 
        UITexture centerTexture = scriptRootObj.transform.FindChild ("View/Anchor_Center/Mid_NPC")	.GetComponent<UITexture>();
        UITexture rightTexture  = scriptRootObj.transform.FindChild ("View/Anchor_Center/Right_NPC")	.GetComponent<UITexture>();
        UILabel   nameLabel     = scriptRootObj.transform.FindChild ("View/Anchor_Center/NPC_Nm")	.GetComponent<UILabel  >();
        UILabel   textLabel     = scriptRootObj.transform.FindChild ("View/Anchor_Center/NPC_Sc")	.GetComponent<UILabel  >();
        
        // The player's class record supplies the portrait used wherever an image name contains
        // @user.
        RecPcBaseTable recPcBaseTable = SingletonSD<PcBaseTable, int, RecPcBaseTable>.Ins.GetRecord (KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.Class);

        while (Position < PositionCount)
        {
            RecScriptTable RecScript = RecScriptList[Position];

            // 이름
            if (!string.IsNullOrEmpty(RecScript.NPCNm))
            {
                nameLabel.alpha = 1.0f;
                
                // Any name containing @ is replaced whole by the player's nickname, while an empty
                // name hides the label with alpha 0.
                if (RecScript.NPCNm.Contains ("@"))
                {
                    nameLabel.text = KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.NickName;
                }
                else
                {
                    nameLabel.text = RecScript.NPCNm;
                }
            }
            else
            {
                nameLabel.alpha = 0;
            }
            
            
            // The per-slot TYN flags decide whether that portrait's position tween restarts or is
            // stopped at its start.
            ChoiceImage (leftTexture,    RecScript.NPCLeftImg, recPcBaseTable.Img, RecScript.LTYN != 0);
            ChoiceImage (centerTexture,  RecScript.NPCMidImg,  recPcBaseTable.Img, RecScript.CTYN != 0);
            ChoiceImage (rightTexture,   RecScript.NPCRightImg,recPcBaseTable.Img, RecScript.RTYN != 0);

            
            // 스크립트
            if (!string.IsNullOrEmpty(RecScript.Text))
            {
                string scriptText = RecScript.Text;
                // Each * becomes a double quote and each @user becomes the nickname; for example,
                // *Go, @user* with nickname Hero shows "Go, Hero".
                scriptText = scriptText.Replace('*', '"');
                scriptText = scriptText.Replace("@user", KGlobalData.Ins.MyUserData.MyCharInfo.CharDisplayInfo.NickName);

                textLabel.alpha = 1.0f;
                textLabel.text  = scriptText;
            }
            else
            {
                textLabel.alpha = 0;
            }

            // Waits frame by frame until OnNext sets isClicked, then clears it so one tap advances
            // exactly one record.
            while (!isClicked)
            {
                yield return null;
            }

            isClicked = false;
            Position++;
        }

		// 스크립트가 모두 끝나면 자동 종료
		CloseScriptUI ();
	}
	
	public void ChoiceImage(UITexture Target, string TextureName, string ClassTextureName, bool UseTween)
	{
		if (!string.IsNullOrEmpty(TextureName))
		{
			Target.alpha = 1.0f;
			
			bool bNegativeImg = TextureName.Contains ("_#");
			
			if (TextureName.Contains ("@user"))
			{
				Target.mainTexture = LoadAsset (ClassTextureName);
			}
			else
			{
				Target.mainTexture = LoadAsset (TextureName.Replace ("_#", string.Empty));
			}


			if (!bNegativeImg)
			{
				Target.color = new Color32(255, 255, 255, 255);
			}else
			{
				Target.color = new Color32(108, 108, 108, 255);
			}
			
			if (UseTween)
			{
			    PlayTweenPosition(Target.gameObject);
			}
			else
			{
			    StopTweenPosition(Target.gameObject);
			}
		}
		else
		{
		    StopTweenPosition(Target.gameObject);
			
			Target.alpha = 0;
		}
	}

	/// <summary>
	/// Rewinds the tween to its start and leaves it disabled, so the image rests at the tween's
	/// starting position.
	/// </summary>
	private void StopTweenPosition(GameObject TargetObject)
	{
		TweenPosition tween = TargetObject.GetComponent<TweenPosition>();
		if (tween != null)
		{
			tween.ResetToBeginning ();
			tween.enabled = false;
		}
	}
	
	/// <summary>
	/// Rewinds before enabling, so the tween always replays from the beginning instead of resuming
	/// midway.
	/// </summary>
	private void PlayTweenPosition(GameObject TargetObject)
	{
		TweenPosition tween = TargetObject.GetComponent<TweenPosition>();
		if (tween != null)
		{
			tween.ResetToBeginning ();
		    tween.enabled = true;
		}
	}
    #endregion
}
