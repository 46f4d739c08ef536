/*
 * Server selection screen shown during login. On initialization, DisplayUI rebuilds one
 * UISelectServerItem per entry in the global login server list. Each item's Server_Btn is wired
 * back to OnClickSelectItem. Picking a server stores its info globally and starts the
 * ConnectBalanceServer coroutine on the network singleton. Back either reconnects the same way or
 * returns to the title state, depending on the ReselectGameServer flag.
 */
using UnityEngine;

namespace LANLETEC
{
    //===================================================================
    // UI Home Login Select Server
    // 홈 화면 - 로그인 > 서버 선택 화면
    //===================================================================
    public class UISelectServer : UIBaseRootEx
    {
        protected override void OnCreate()
        {
            base.OnCreate();

            SetChildButtonMessage("View/Anchor_Center/Back_Btn", "OnClickBack");
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            DisplayUI();
        }

        void OnClickSelectItem(GameObject ItemObj)
        {
            // The click arrives from the button child, so the item component is looked up on its
            // parents.
            UISelectServerItem SelectedItem = ItemObj.GetComponentInParent<UISelectServerItem>();

            KGlobalData.Ins.SelectedLoginServerInfo = SelectedItem.ServerInfo;

            Debug.Log(string.Format("Click ServerItem : {0} / {1}", KGlobalData.Ins.SelectedLoginServerInfo.ServerIP, KGlobalData.Ins.SelectedLoginServerInfo.ServerPort));

            // Relies on the server info stored on the line above, since the connection coroutine
            // is started by name right after it.
            KSingleton<KServerNetwork>.ins.StartCoroutine("ConnectBalanceServer");
        }

        void OnClickBack()
        {
            if (KSingleton<KServerNetwork>.ins.ReselectGameServer)
            {//서버 캐싱 정보가 바뀌어서 다시 서버 정보 받아와야 할 때 True , 
                KSingleton<KServerNetwork>.ins.StartCoroutine("ConnectBalanceServer");
            }
            else
            {//서버 셀렉트 정보 넘어오기 전 이며 , 이전 화면으로 돌아갈 필요가 없으므로 그대로 타이틀 상태로 돌아감
                CUIHomeManager.Ins.HomeState = HOMESTATE.STATE_TITLE;
            }
        }

        void DisplayUI()
        {
            UIGrid SelectServerGrid = GetComponent<UIGrid>("ScrollView/Grid");

            // Entries from an earlier display under the same key are handed to DoDestroyItems
            // before the new ones are added.
            StartCoroutine(DoDestroyItems("SELECTSERVERITEM", SelectServerGrid));

            for (int i = 0; i < KGlobalData.Ins.LoginServerList.Count; ++i)
            {
                UISelectServerItem Item = UIBaseItemEx.CreateUIItem<UISelectServerItem>("UI/IxroLia/Login/Server_Select_box", this, SelectServerGrid.transform);
                Item.SetItemData(KGlobalData.Ins.LoginServerList[i]);
                // Clicks are routed to this screen's OnClickSelectItem rather than to the item
                // itself.
                Item.SetChildButtonMessage(gameObject, "Server_Btn", "OnClickSelectItem");

                AddItem("SELECTSERVERITEM", Item);
            }
        }
    }

    public class UISelectServerItem : UIBaseItemEx
    {
        public Shared.ServerInfo ServerInfo { get; private set; }

        public void SetItemData(Shared.ServerInfo Info)
        {
            ServerInfo = Info;

            // The load ratio picks one of three gauges. For example, 900/1000 = 0.9 shows red,
            // 600/1000 = 0.6 shows yellow, and exactly 0.8 or 0.5 falls to the next lower colour.
            // With a zero limit, float division gives infinity, which shows red, or NaN for 0/0,
            // which fails both tests and shows green.
            float UserRateOnServer = (float)ServerInfo.Connections / (float)ServerInfo.MaxLimiteConnections;

            // All gauges are hidden first, so exactly one is visible afterwards.
            SetChildEnable("green_gage", false);
            SetChildEnable("yellow_gage", false);
            SetChildEnable("red_gage", false);

            if (UserRateOnServer > 0.8f)
            {
                SetChildEnable("red_gage", true);
            }
            else if (UserRateOnServer > 0.5f)
            {
                SetChildEnable("yellow_gage", true);
            }
            else
            {
                SetChildEnable("green_gage", true);
            }


            SetChildLabel("Server_Btn/Label", string.Format("{0}", ServerInfo.ServerNo));
        }
    }
}
