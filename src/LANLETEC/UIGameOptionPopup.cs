/*
 * In-game options dialog. On initialization it loads the sound manager's current BGM and FX
 * volumes into two sliders and sends later slider changes back to the sound manager. It also wires
 * the Resume and Give-up buttons. While the dialog is enabled during single play it pauses the
 * time scaler, and it resumes it when disabled. Give-up records the given-up play state, sends
 * quest progress, then picks the give-up routine that matches the current game mode.
 */
using UnityEngine;

namespace LANLETEC
{
    public class UIGameOptionPopup : UIDialog
    {
        /// <summary>
        /// Stays false until OnInitialize finishes, so the slider handlers ignore any change events
        /// raised while the sliders are being filled from stored volumes.
        /// </summary>
        bool mStart = false;

        public UISlider bgmSlider { get; private set; }
        public UISlider fxSlider { get; private set; }

        public UIGameOptionPopup()
        {
            
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            UIUtils.AttachBackBoxCollider(gameObject, false, true);

            bgmSlider = transform.FindChild("View/Anchor_Center/Slider_BGM/Volume").GetComponent<UISlider>();
            bgmSlider.value = KSingleton<KSoundManager>.ins.GetVolume(KSound.SoundType.BGM);
            bgmSlider.ForceUpdate();
            // The handler is attached only after the stored value is set. Even if setting the
            // value raises a change, mStart is still false at that point, so nothing is written
            // back.
            EventDelegate.Add(bgmSlider.onChange, OnChangeBGMSlider);

            fxSlider = transform.FindChild("View/Anchor_Center/Slider_FX/Volume").GetComponent<UISlider>();
            fxSlider.value = KSingleton<KSoundManager>.ins.GetVolume(KSound.SoundType.FX);
            fxSlider.ForceUpdate();
            EventDelegate.Add(fxSlider.onChange, OnChangeFXSlider);

            SetChildButtonMessage("View/Anchor_Center/Resume_Btn", "OnClickResume");
            SetChildButtonMessage("View/Anchor_Center/Giveup_Btn", "OnClickGiveup");
			
			mStart = true;
        }
		
		protected override void OnEnable()
		{
			base.OnEnable();

			// Only single play is paused. OnDisable checks the same flag, so every Pause here is
			// matched by a Resume when the dialog is hidden.
			if(KGlobalData.Ins.isSingle)
			{
				Singleton<KTimeScaler>.Ins.Pause();
			}
		}
		
		void OnDisable()
		{
			if(KGlobalData.Ins.isSingle)
			{
				Singleton<KTimeScaler>.Ins.Resume();
			}
		}

        protected void OnClickResume()
        {
            CUIHomeManager.CloseGameOptionPopup();
        }

        protected void OnClickGiveup()
        {
            // 칩 중단 시 배속 풀어준다.
            UnityEngine.Time.timeScale = 1.0f;

            // The given-up state is recorded before the quest calls and the mode-specific give-up
            // routine run.
            Singleton<KGlobalDataX>.Ins.PlayInfo.ePlayState = EPlayState.GiveUp;

            SingletonSD<QuestManager, int, QuestData>.Ins.Send_BatchQuestAim();
            SingletonSD<QuestManager, int, QuestData>.Ins.Process_MultiAND();

            // Modes are tested in this order, and only the first match runs. If no mode flag is
            // set, only the time scale, play state and quest steps take effect.
            if (KGlobalData.Ins.isSingle || KGlobalData.Ins.isParty)
            {
                KIngameUI.Ins.GiveUpQuitGame();
            }
            else if(KGlobalData.Ins.isPVP)
            {
				// In PvP the local character (and its pet, if alive) is killed locally, and the
				// HP/MP bars are refreshed before the give-up is reported with the character's
				// UniqID. If there is no player manager, no character, or the character is already
				// dead, nothing is reported, but the popup still closes.
				if( KSingleton<KPlayerManager>.IsExist )
				{
					KPlayerCharacter player = KSingleton<KPlayerManager>.ins.GetMyCharacter();
					if( player != null )
					{
	                    if(player.isAlive)
	                    {
	                        player.Dead();

	                        if(player.Pet != null)
	                        {
	                            if(player.Pet.isAlive)
	                                player.Pet.Dead();
	                        }

	                        if(KIngameUI.Ins != null)
	                        {
	                            KIngameUI.Ins.UpDateHP(player);
	                            KIngameUI.Ins.UpdateMP(player);
	                        }

	                        KIngameUI.Ins.GiveUpPvP(player.UniqID);
	                    }
					}
				}

                // Only the PvP branch closes the popup in this method.
                CUIHomeManager.CloseGameOptionPopup();
            }
            else if(KGlobalData.Ins.isInfinityTower)
            {
                KIngameUI.Ins.GiveUpInfinityTower();
            }
            else if(KGlobalData.Ins.isRaid)
            {
                KIngameUI.Ins.GiveUpQuitRaid();
            }
            else if (KGlobalData.Ins.isDailyDungeon)
            {
                KIngameUI.Ins.GiveUpQuitDailyDungeon();
            }

        }

        protected void OnChangeBGMSlider()
        {
            if (!mStart)
                return;

            // The volume is stored first and then applied, so the new BGM level takes effect as
            // the slider moves.
            KSingleton<KSoundManager>.ins.SetVolume(KSound.SoundType.BGM, bgmSlider.value);
            KSingleton<KSoundManager>.ins.ApplyVolume(KSound.SoundType.BGM);
        }

        protected void OnChangeFXSlider()
        {
            if (!mStart)
                return;

            // Same store-then-apply order as the BGM handler, for effect sounds.
            KSingleton<KSoundManager>.ins.SetVolume(KSound.SoundType.FX, fxSlider.value);
            KSingleton<KSoundManager>.ins.ApplyVolume(KSound.SoundType.FX);
        }
    }
}
