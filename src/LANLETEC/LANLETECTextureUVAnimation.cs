using UnityEngine;
using System.Collections;

namespace LANLETEC
{
    /// <summary>
    /// UV를 이용한 텍스처 이미지 회전...(원래 이미지의 화질을 보존하며 작동할수 있으며 depth 적용이 가능함으로 캔슬버튼 위에 올라가는게 가능함..100%일때 고화질로 유지되며 작은단위로 줄어들면 인접텍들끼리의 섞임으로인해 화질이 약간 굥괴함.....)
    /// </summary>
    public class LANLETECTextureUVAnimation : MonoBehaviour
    {
        public int w = 0;                       //이미지 텍스처의 좌우 분할 셀(Column 카운트)
        public int h = 0;                       //이미지 텍스처의 상,하 분할 셀(Row 카운트)
        private int cw;
        private int ch;

        public float frameRate = 0.0f;         // 프레임 프레이 타임

        public bool animLoop = false;            //반복 재생 여부
        public bool autoDestroy = false;

        private UITexture texture = null;            //텍스처 이미지
        private Vector2 startPos;
        private Vector2 size;
        void Awake()
        {
            texture = this.gameObject.GetComponent<UITexture>();
        }

        /// <summary>
        /// Each enable restarts the animation from the first cell.
        /// </summary>
        void OnEnable()
        {
            Play();
        }

        public void InitData(int x, int y, float rate)
        {
            w = x;
            h = y;
            cw = 0;
            ch = 0;
            frameRate = rate;
        }

        public void Play()
        {
            if (false == gameObject.activeSelf)
                gameObject.SetActive(true);

            StopCoroutine("AnimPlay");
            cw = ch = 0;
            StartCoroutine("AnimPlay");
        }

        public void Play(bool loop)
        {
            animLoop = loop;

            if (false == gameObject.activeSelf)
                gameObject.SetActive(true);

            StopCoroutine("AnimPlay");
            cw = ch = 0;
            StartCoroutine("AnimPlay");
        }
        IEnumerator AnimPlay()
        {
            bool end = false;
            // A looping animation waits until w and h are set, since with no cells it would repeat
            // without yielding; a single play with no cells ends at once.
            while (animLoop == true && (w <= 0 || h <= 0))
                yield return null;
            size.x = 1.0f / w;
            size.y = 1.0f / h;

            while (end == false)
            {
                // Rows start at 1 because UV y counts up from the bottom, so row 1 is the top
                // strip; with h = 4 the first cell's y is 1 - 0.25 = 0.75.
                for (ch = 1; ch <= h; ch++)
                {
                    for (cw = 0; cw < w; cw++)
                    {
                        texture.uvRect = new Rect(cw * size.x, 1.0f - ch * size.y, size.x, size.y);
                        yield return new WaitForSeconds(frameRate);
                    }
                }

                if (animLoop == true)
                {
                    ch = 0; cw = 0;
                }
                else
                {
                    end = true;
                    // A non-looping animation deactivates its object after the last cell; since
                    // the coroutine keeps running this frame, autoDestroy still applies.
                    gameObject.SetActive(false);
                }
            }

            if (true == autoDestroy)
                DestroyObject(gameObject);
        }
    }
}
