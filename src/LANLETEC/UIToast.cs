/*
 * Runs one pop-up notice through a fade-in, hold and fade-out cycle, driven each frame by OnUpdate
 * through the EUIToastState value. Show loads the chosen style prefab and places it under the
 * toast anchor, then stores the timings and sizes the background to the text. It then either
 * starts the fade-in at once or hands off to SmoothNextToast. All toasts share the static
 * CurrentMessage field, so a new toast can fade the one on screen out and wait until it is
 * destroyed before it appears.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

namespace LANLETEC
{
	public class UIToast : UIBaseRootEx
	{
		public UIToast() { }

		public static UIToast CurrentMessage = null;

		public EUIToastState UIToastState { get; private set; }
		public float DurationTime { get; private set; }
		public float DurationDeltaTime { get; private set; }
		public float FadeinTime { get; private set; }
		public float FadeinDeltaTime { get; private set; }
		public float FadeoutTime { get; private set; }
		public float FadeoutDeltaTime { get; private set; }

		protected override void	OnCreate()
		{
			base.OnCreate();

			this.UIToastState = EUIToastState.None;

			this.DurationTime = 0.0f;
			this.DurationDeltaTime = 0.0f;
			this.FadeinTime = 0.0f;
			this.FadeinDeltaTime = 0.0f;
			this.FadeoutTime = 0.0f;
			this.FadeoutDeltaTime = 0.0f;

			// Starts invisible, so nothing shows until the state is moved to Fadein.
			SetAlpha(0.0f);
		}

		protected override void	OnInitialize()
		{
			base.OnInitialize();

			CurrentMessage = this;
		}

		protected override void	OnFinalize()
		{
			base.OnFinalize();

			// Clears the shared field only if it still points here, so a newer toast registered
			// meanwhile is kept.
			if (CurrentMessage == this)
				CurrentMessage = null;
		}

		protected override void	OnUpdate(float deltaTime)
		{
			base.OnUpdate(deltaTime);

			// The None state does nothing, so a toast waiting in SmoothNextToast stays hidden.
			if (UIToastState == EUIToastState.Fadein)
			{
				this.FadeinDeltaTime += Time.deltaTime;

				// With FadeinTime 0.5 and 0.25 s elapsed, alpha is 0.5.
				SetAlpha(Mathf.Clamp01(this.FadeinDeltaTime / this.FadeinTime));

				if (FadeinDeltaTime >= this.FadeinTime)
				{
					this.FadeinDeltaTime = this.FadeinTime;

					UIToastState = EUIToastState.Duration;
				}
			}
			else if (UIToastState == EUIToastState.Duration)
			{
				this.DurationDeltaTime += Time.deltaTime;

				if (this.DurationDeltaTime >= this.DurationTime)
				{
					this.DurationDeltaTime = this.DurationTime;

					UIToastState = EUIToastState.Fadeout;
				}
			}
			else if (UIToastState == EUIToastState.Fadeout)
			{
				this.FadeoutDeltaTime += Time.deltaTime;

				SetAlpha(1.0f - Mathf.Clamp01(this.FadeoutDeltaTime / this.FadeoutTime));

				if (this.FadeoutDeltaTime >= this.FadeoutTime)
				{
					this.FadeoutDeltaTime = this.FadeoutTime;

					// After Destroy the object compares equal to null, which releases any
					// SmoothNextToast waiting on it.
					GameObject.Destroy(this.gameObject);
				}
			}
		}

		public void SetMsg(string Msg, int Margin)
		{
			var tText = SetChildLabel("Text", Msg);

			var tBackground = GetComponent<UISprite>("Background");

			// Text of 200 by 30 with Margin 40 gives a 240 by 70 background, so Offset is 35.
			tBackground.width = tText.width + Margin;
			tBackground.height = tText.height + Margin;

			float Offset = tBackground.height * 0.5f;

			tBackground = GetComponent<UISprite>("Background/Sprite");

			tBackground.transform.localPosition = new Vector3(0.0f, Offset, 0.0f);
		}

		public void SetAlpha(float Alpha)
		{
			if (Alpha > 1.0f) Alpha = 1.0f;
			if (Alpha < 0.0f) Alpha = 0.0f;

			SetChildWidgetAlpha("Background", Alpha);
			SetChildWidgetAlpha("Text", Alpha);
		}

		/// <summary>
		/// Forcing Fadeout cuts short the old toast's remaining hold time. The loop then waits one
		/// frame at a time until Unity's destroyed-object null check reports it gone.
		/// </summary>
		public static IEnumerator SmoothNextToast(UIToast OldToast, UIToast NewToast)
		{
			if (OldToast != null)
			{
				// Fade-out continues from the current alpha; a toast still in None stays hidden.
				if (OldToast.UIToastState == EUIToastState.Fadein)
					OldToast.FadeoutDeltaTime = OldToast.FadeoutTime * (1.0f - Mathf.Clamp01(OldToast.FadeinDeltaTime / OldToast.FadeinTime));
				else if (OldToast.UIToastState == EUIToastState.None)
					OldToast.FadeoutDeltaTime = OldToast.FadeoutTime;

				OldToast.UIToastState = EUIToastState.Fadeout;
			}

			while (OldToast != null)
				yield return null;

			// Only a toast still in None is started, so one already running is not restarted.
			if (NewToast != null && NewToast.UIToastState == EUIToastState.None)
				NewToast.UIToastState = EUIToastState.Fadein;
		}

		static public UIToast Show(string Msg)
		{
			// The defaults are a 2 s hold, a 0.5 s fade-in, a 0.25 s fade-out, a position 60 units
			// above the anchor and a margin of 40.
			return Show(Msg, 2.0f, "DefaultToast", 0.5f, 0.25f, new Vector3(0.0f, 60.0f, 0.0f), 40);
		}

		static public UIToast Show(string Msg, string PrefabName)
		{
			return Show(Msg, 2.0f, PrefabName, 0.5f, 0.25f, new Vector3(0.0f, 60.0f, 0.0f), 40);
		}

		static public UIToast Show(string Msg, float DurationTime, string PrefabName, float FadeinTime, float FadeoutTime, Vector3 LocalPosition, int Margin)
		{
			var asset = ABI.AssetBundleMgr.LoadBundle("UI/Toast/" + PrefabName, false, ".txt");
			var toast = GameObject.Instantiate(asset) as GameObject;

			toast.transform.parent = KSystemUI.ins.ToastAnchor;

			toast.transform.localPosition = LocalPosition;
			toast.transform.localScale = Vector3.one;
			toast.transform.localRotation = Quaternion.identity;

			var tToast = toast.GetComponent<UIToast>();

			if(tToast == null)
				tToast = toast.AddComponent<UIToast>();

			tToast.FadeinTime = FadeinTime;
			tToast.DurationTime = DurationTime;
			tToast.FadeoutTime = FadeoutTime;

			tToast.SetMsg(Msg, Margin);

			// The coroutine runs on the new toast, so destroying that toast also stops the
			// hand-off.
			if (CurrentMessage != null)
				tToast.StartCoroutine(SmoothNextToast(CurrentMessage, tToast));
			else
				tToast.UIToastState = EUIToastState.Fadein;

			return tToast;
		}
	}
}
