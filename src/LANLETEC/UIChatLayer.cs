/*
 * Shows chat messages in HUD layers by listening to the global KChatData update event.
 * UIBaseChatLayer subscribes while enabled and sends each message whose view mask has Mini, except
 * Normal chat, to a top-right float text. MiniNotify messages go to a top notify banner that hides
 * itself ten seconds after the latest one. Each frame the layer fades the top-right panel in while
 * RightVisible is set and it has labels, and fades it out otherwise. The game layer turns
 * RightVisible on when enabled, and the home layer is a single lazily created instance switched by
 * the static Show and Hide.
 */
using UnityEngine;
using System.Collections;
using Shared;
using System.Collections.Generic;

namespace LANLETEC
{
    public class UIBaseChatLayer : UIBaseRootEx
    {
        public bool RightVisible { get; protected set; }

        private UIPanel mRightPanel = null;

        private FloatText mRightFloatText = null;
        private SimpleFlowText mNotifyFlowText = null;

        public float DeltaTime { get; private set; }

        /// <summary>
        /// These child paths must exist in the prefab, because OnUpdate uses mRightPanel and
        /// mRightFloatText every frame.
        /// </summary>
        protected override void OnCreate()
        {
            base.OnCreate();

            mRightPanel = GetComponent<UIPanel>("DisplayAnchor_TopRight/FlowText/View");

            mRightFloatText = GetComponent<FloatText>("DisplayAnchor_TopRight/FlowText/FlowView");
            mRightFloatText.Clear();

            mNotifyFlowText = GetComponent<SimpleFlowText>("NotifyView_Anchor_Top/FlowText/FlowView");
            mNotifyFlowText.Init();

            RightVisible = false;
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            // Subscribing here and unsubscribing in OnDisable keeps a disabled layer from
            // receiving chat pushes and avoids adding the handler twice when the layer is
            // re-enabled.
            KGlobalData.Ins.ChatData.OnChatUpdateEvent += OnChatUpdateEvent;

            SetShowNotifyFlowText(false);
        }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);

            // Each label copies the clipping panel's alpha, so the fade below reaches every label
            // as well.
            for (int Num = 0; Num < mRightFloatText.LabelList.Count; ++Num)
                mRightFloatText.LabelList[Num].alpha = mRightFloatText.ClippingPanel.alpha;

            // When hidden, both alphas drop to zero at once instead of fading.
            if (RightVisible == false)
            {
                mRightPanel.alpha = 0.0f;
                mRightFloatText.ClippingPanel.alpha = 0.0f;
                return;
            }

            if (mRightFloatText.LabelList.Count > 0)
            {
                // Lerp with t = deltaTime × 5 closes a fixed share of the remaining gap each
                // frame. At deltaTime 0.02, t is 0.1, so alpha goes 0, 0.1, 0.19 and nears 1
                // without overshooting.
                if (mRightPanel.alpha < 1.0f)
                    mRightPanel.alpha = Mathf.Lerp(mRightPanel.alpha, 1.0f, deltaTime * 5.0f);

                if (mRightFloatText.ClippingPanel.alpha < 1.0f)
                    mRightFloatText.ClippingPanel.alpha = Mathf.Lerp(mRightFloatText.ClippingPanel.alpha, 1.0f, deltaTime * 5.0f);
            }
            else
            {
                if (mRightPanel.alpha > 0.0f)
                    mRightPanel.alpha = Mathf.Lerp(mRightPanel.alpha, 0.0f, deltaTime * 5.0f);

                if (mRightFloatText.ClippingPanel.alpha > 0.0f)
                    mRightFloatText.ClippingPanel.alpha = Mathf.Lerp(mRightFloatText.ClippingPanel.alpha, 0.0f, deltaTime * 5.0f);
            }
        }

        protected void OnDisable()
        {
            KGlobalData.Ins.ChatData.OnChatUpdateEvent -= OnChatUpdateEvent;
        }

        protected void OnChatUpdateEvent(FinalDisplayData Data)
        {
            // FloatText
            List<EDisplayView> ViewKeyList = KEnumBitFlag<EDisplayView>.ParseFlag(Data.View);
            // Normal chat is kept off the top-right text even when its mask includes Mini.
            if (ViewKeyList.Contains(EDisplayView.Mini) == true && Data.ChattingType != E_CHATTING_TYPE.Normal)
                SetFlowText(Data.Msg);

            if (ViewKeyList.Contains(EDisplayView.MiniNotify) == true)
                SetNotifyFlowText(Data.Msg);
        }

        protected virtual void SetFlowText(string Msg)
        {
            if (mRightFloatText != null)
                mRightFloatText.Add(Msg);
        }

        protected virtual void SetNotifyFlowText(string Msg)
        {
            // The anchor is shown before Reset, which starts a coroutine on the flow text under
            // that anchor.
            SetShowNotifyFlowText(true);

            if (mNotifyFlowText != null)
                mNotifyFlowText.Reset(Msg);

            // Stopping by name before starting again restarts the countdown, so the banner stays
            // until ten seconds after the most recent notification.
            StopCoroutine("HideNotifyFlowText");
            StartCoroutine("HideNotifyFlowText", 10f);
        }

        public void SetShowNotifyFlowText( bool Show )
        {
            if (Show)
                SetChildEnable("NotifyView_Anchor_Top", true);
            else
                SetChildEnable("NotifyView_Anchor_Top", false);
        }

        /// <summary>
        /// Adds Time.deltaTime each frame until DurationTime has passed, then hides the banner.
        /// </summary>
        private IEnumerator HideNotifyFlowText(float DurationTime)
        {
            float DeltaTime = 0;
            while (DeltaTime < DurationTime)
            {
                DeltaTime += Time.deltaTime;
                yield return null;
            }

            SetShowNotifyFlowText(false);
        }
    }

    public class UIChatGameLayer : UIBaseChatLayer
    {
        protected override void OnEnable()
        {
            // The base subscription runs first, and RightVisible is then set so OnUpdate fades the
            // top-right text in.
            base.OnEnable();

            // Show Always
            RightVisible = true;
        }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
        }

        protected void Hide()
        {
        }

        protected override void SetFlowText(string Msg)
        {
            base.SetFlowText(Msg);
        }
    }

    public class UIChatHomeLayer : UIBaseChatLayer
    {
        /// <summary>
        /// Holds the single home chat layer. It survives Hide, so a later Show reuses it.
        /// </summary>
        private static GameObject HomeChatLayerObj;

        protected override void OnCreate()
        {
            base.OnCreate();
        }

        protected override void OnUpdate(float deltaTime)
        {
            base.OnUpdate(deltaTime);
        }

        protected override void SetFlowText(string Msg)
        {
            base.SetFlowText(Msg);
        }

        /// <summary>
        /// Instantiates the prefab from the asset bundle on the first call only. The prefab must
        /// carry a UIChatHomeLayer component, which is fetched on every call.
        /// </summary>
        public static void Show()
        {
            if (HomeChatLayerObj == null)
            {
                Object prefab = ABI.AssetBundleMgr.LoadBundle("UI/Chat/ChatLayer", false);
                HomeChatLayerObj = (GameObject)Object.Instantiate(prefab);
            }

            HomeChatLayerObj.GetComponent<UIChatHomeLayer>().RightVisible = true;
        }

        /// <summary>
        /// Only clears RightVisible and leaves the object alive; OnUpdate then sets its top-right
        /// alphas to zero.
        /// </summary>
        public static void Hide()
        {
            if (HomeChatLayerObj != null)
                HomeChatLayerObj.GetComponent<UIChatHomeLayer>().RightVisible = false;
        }
    }
}
