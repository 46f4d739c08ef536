/*
 * Drives a patch download screen. Start finds the background, gauge, file name and count widgets
 * under Camera/View/Center, then creates an AssetBundleLoader on a new GameObject. It hands the
 * loader DownLoadGauge as its progress callback and DownLoadEnd as its completion callback. The
 * loader reports progress through DownLoadGauge, and DownLoadEnd loads the Home scene.
 * AutoDownLoadGauge is a coroutine that fills the gauge on a fixed per-frame step.
 */
using UnityEngine;
using LANLETEC;

using System.Collections;
using System.Collections.Generic;

using ProudNet;
using Nettention.Proud;

using ABI;

namespace LANLETEC
{
    /// <summary>
    /// 패치 스트이밍 전용 다운로드 매니져...
    /// </summary>
    public class CUIDownloadManager : MonoBehaviour
    {
        private UITexture backgroundTexture = null;              //백그라운드 이미지

        private UISprite loadGauge = null;                       //로드게이지..
        private UILabel loadfileName = null;               //파일명..
        private UILabel loadCountText = null;              //현제 로드된 카운트 / 로드할 리스트

        private AssetBundleLoader asettbundleLoader = null;               //번들로더..

        //init ::
        //=================================================================================
        // Use this for initialization
        void Start()
        {
            backgroundTexture = transform.Find("Camera/View/Center/Texture0").GetComponent<UITexture>();
            backgroundTexture.gameObject.SetActive(true);
            loadGauge = transform.Find("Camera/View/Center/LoadingGauge").GetComponent<UISprite>();
            loadGauge.fillAmount = 0.0f;                                                                            //0으로 초기화 해줌..
            loadfileName = transform.Find("Camera/View/Center/LoadFileName").GetComponent<UILabel>();
            loadCountText = transform.Find("Camera/View/Center/LoadCount").GetComponent<UILabel>();

            loadfileName.text = "Ready.....";

            //스트리밍 매니져 생성..
            GameObject obj = new GameObject();
            obj.name = "AssetBundleLoader";
            // The callbacks are assigned in the same frame as AddComponent, before the loader's
            // own Start runs on a later frame.
            asettbundleLoader = obj.AddComponent<ABI.AssetBundleLoader>();
            asettbundleLoader.delegetDraw = DownLoadGauge;
            asettbundleLoader.delegatEnd = DownLoadEnd;
        }
        //=================================================================================



        //다운로드 게이지를 그린다.
        public void DownLoadGauge(float progressValue, string fileName, int current, int max)
        {
            loadGauge.fillAmount = progressValue;
            loadfileName.text = fileName;
            // Shows the count as current/max, for example 3/10 for the third of ten files.
            loadCountText.text = string.Format("{0}/{1}", current, max);
        }

        //스크립트 로딩 전용 게이지를 그린다.
        public IEnumerator AutoDownLoadGauge(float progressValue, string fileName)
        {
            loadfileName.text = fileName;
            loadCountText.text = string.Empty;
            float gauge = 0.0f;
            // The gauge grows by 0.1 per frame, so it fills over about ten frames. The loop ends
            // before a value of 1 or more is assigned, so this coroutine never sets the gauge
            // completely full.
            while(gauge < 1.0f)
            {
                loadGauge.fillAmount = gauge;
                gauge += 0.1f;
                yield return null;
            }

            yield break;
        }

        //다운로드가 끝나면 다음 화면으로 넘어가는 코루틴을 실행한다.
        public void DownLoadEnd()
        {
            // Reached through the loader's delegatEnd callback that Start assigned.
            KSingleton<KSceneSystem>.ins.LoadScene("Home");
            return;            
        }
    }
}
