/*
 * Base behaviour for UI screens. Awake and Start forward to the OnCreate and OnStart hooks,
 * enabling the object plays a UI sound, and the back key returns to the previous CUIHomeManager
 * state. Most helpers find a descendant with transform.FindChild, using a slash-separated path
 * relative to this object. They act on one component there and return that component or null, so
 * calls can be chained. A missing child or component makes setters do nothing, while getters fall
 * back to white or false.
 */
using System.Text;
using UnityEngine;

namespace LANLETEC
{
    public class UIBaseRoot : MonoBehaviour
    {
        /// <summary>
        /// Sound ID played by OnEnable. When it is null or empty, a fallback sound keyed by the
        /// GameObject name plays instead.
        /// </summary>
        public string activeSoundID;

        protected StringBuilder stringBuilder = new StringBuilder();

        /// <summary>
        /// Awake and Start are private, so subclasses extend the lifecycle only through the virtual
        /// OnCreate and OnStart hooks.
        /// </summary>
        private void Awake()
        {
            OnCreate();
        }

        private void Start()
        {
            OnStart();
        }

        protected virtual void OnCreate()
        {
        }

        protected virtual void OnStart()
        {
        }

        public virtual void InitRoot()
        {
        }

        /// <summary>
        /// By default the back key asks CUIHomeManager to step back one state; screens override
        /// this to handle the key themselves.
        /// </summary>
        public virtual void OnBackKey()
        {
            CUIHomeManager.Ins.BackState();
        }

		/// <summary>
		/// Both invite checks default to false; a screen must override them to allow battle or PVP
		/// invitations.
		/// </summary>
		public virtual bool CanInviteBattle() { return false; }
		public virtual bool CanInvitePVP() { return false; }

        public virtual void ActiveRoot(bool bActive)
        {
            gameObject.SetActive(bActive);
        }

        /// <summary>
        /// Runs on every activation, not only the first, so the sound plays each time the screen is
        /// shown. The fallback passes SoundKind.Win and gameObject.name to KSoundManager.
        /// </summary>
        protected virtual void OnEnable()
        {            
            if(!string.IsNullOrEmpty(activeSoundID)) 
            {
                KSingleton<KSoundManager>.ins.Play(SoundTable.SoundType.UI, activeSoundID);
            }
            else
            {
                KSingleton<KSoundManager>.ins.Play(SoundTable.SoundType.UI, SoundTable.SoundKind.Win, gameObject.name);
            }
        }

        /// <summary>
        /// Callback that can veto enabling a button in SetChildImageButtonEnable.
        /// </summary>
        public delegate bool CalbackImageButtonEnable();

        #region functions

        #region Component
        /// <summary>
        /// Get-or-add: returns the existing component on this GameObject, so repeated calls never
        /// attach a second copy.
        /// </summary>
        public TComponent AddComponent<TComponent>()
            where TComponent : Component
        {
            TComponent component = GetComponent<TComponent>();
            if (component == null)
            {
                component = gameObject.AddComponent<TComponent>();
            }

            return component;
        }

        /// <summary>
        /// Same get-or-add on the descendant at childPath. Returns null for an empty path or when
        /// no such child exists.
        /// </summary>
        public TComponent AddComponent<TComponent>(string childPath)
            where TComponent : Component
        {
            if (string.IsNullOrEmpty(childPath))
            {
                return null;
            }

            Transform thisTrans = base.transform.FindChild(childPath);
            if (thisTrans == null)
            {
                return null;
            }

            TComponent component = thisTrans.GetComponent<TComponent>();
            if (component == null)
            {
                component = thisTrans.gameObject.AddComponent<TComponent>();
            }

            return component;
        }

        /// <summary>
        /// Returns true only when a component was found and queued for destruction. Destroy is
        /// deferred, so the component remains until the end of the frame.
        /// </summary>
        public bool RemoveComponent<TComponent>(string childPath)
            where TComponent : Component
        {
            if (string.IsNullOrEmpty(childPath))
            {
                return false;
            }

            Transform thisTrans = base.transform.FindChild(childPath);
            if (thisTrans == null)
            {
                return false;
            }

            TComponent component = thisTrans.GetComponent<TComponent>();
            if (component == null)
            {
                return false;
            }

            Destroy(component);
            return true;
        }
        #endregion Component

        #region Enable, Active
        /// <summary>
        /// Toggles the component's enabled flag and leaves the GameObject active. The non-generic
        /// overload below instead activates or deactivates the child GameObject itself.
        /// </summary>
        public TComponent SetChildEnable<TComponent>(string childPath, bool enable) 
            where TComponent : MonoBehaviour
        {
            TComponent child = GetComponent<TComponent>(childPath);
            if (child == null)
            {
                return null;
            }
            child.enabled = enable;
            return child;
        }

        public GameObject SetChildEnable(string childPath, bool enable)
        {
            Transform child = GetComponent<Transform>(childPath);

            if (child == null)
            {
                return null;
            }

            child.gameObject.SetActive(enable);
            return child.gameObject;
        }

        public UIToggle SetChildToggleCheck(string childPath, bool check)
        {
            UIToggle child = GetComponent<UIToggle>(childPath);
            if (child != null)
            {
                child.value = check;
            }
            return child;
        }

        /// <summary>
        /// Returns false both for an unchecked toggle and for a missing one, so the two cases
        /// cannot be told apart here.
        /// </summary>
        public bool IsChildToggleCheck(string childPath)
        {
            UIToggle child = GetComponent<UIToggle>(childPath);
            if (child != null)
            {
                return child.value;
            }
            return false;
        }

        public UIImageButton SetChildImageButtonEnable(string childPath, bool enable)
        {
            UIImageButton child = GetComponent<UIImageButton>(childPath);
            if (child != null)
            {   
                child.isEnabled = enable;
            }
            return child;
        }

        public void SetChildBoxColliderEnable(string ChildPath, bool Enable)
        {
            BoxCollider boxCollider = GetComponent<BoxCollider>(ChildPath);
            if (boxCollider != null)
            {
                boxCollider.enabled = Enable;
            }
        }

        /// <summary>
        /// The callback can only force a button off. Enable true with a callback returning false
        /// gives false, while Enable false stays false whatever the callback says. A null callback
        /// leaves Enable unchanged.
        /// </summary>
        public UIImageButton SetChildImageButtonEnable(string ChildPath, bool Enable, CalbackImageButtonEnable Callback)
        {
            UIImageButton child = null;
            bool bEnable = Enable;
            if (Callback != null)
            {
                if (Callback() == false)
                {
                    bEnable = false;
                }
            }
            child = SetChildImageButtonEnable(ChildPath, bEnable);

            return child;
        }

        /// <summary>
        /// The hover sprite is set to the normal one, and target.spriteName is set directly so the
        /// shown sprite switches to normal now.
        /// </summary>
        public UIImageButton SetImageButtonName(string normal, string press, string disable)
        {
            UIImageButton imageButton = GetComponent<UIImageButton>();
            if (imageButton != null)
            {
                imageButton.normalSprite = normal;
                imageButton.target.spriteName = normal;

                imageButton.hoverSprite = normal;
                imageButton.pressedSprite = press;
                imageButton.disabledSprite = disable;
            }
            return imageButton;
        }

        /// <summary>
        /// Child version of SetImageButtonName with the same sprite assignments.
        /// </summary>
        public UIImageButton SetChildImageButtonName(string childPath, string normal, string press, string disable)
        {
            UIImageButton imageButton = GetComponent<UIImageButton>(childPath);
            if (imageButton != null)
            {
                imageButton.normalSprite = normal;
                imageButton.target.spriteName = normal;

                imageButton.hoverSprite = normal;
                imageButton.pressedSprite = press;
                imageButton.disabledSprite = disable;
            }
            return imageButton;
        }

        /// <summary>
        /// Wires the child's click message to call functionName on this GameObject, adding a
        /// UIButtonMessage if needed.
        /// </summary>
        public UIButtonMessage SetChildButtonMessage(string childPath, string functionName)
        {


            UIButtonMessage child = AddComponent<UIButtonMessage>(childPath);
            child.target = gameObject;
            child.functionName = functionName;

            return child;
        }

        /// <summary>
        /// This overload logs an error and returns null when the child path is empty or not found.
        /// </summary>
        public UIButtonMessage SetChildButtonMessage(string childPath, string functionName, string soundIndex,
                    UIPlaySound.Trigger trigger = UIPlaySound.Trigger.OnClick)
        {
            UIButtonMessage child = AddComponent<UIButtonMessage>(childPath);
            if (child == null)
            {
                Debug.LogError("프리팹 이름 이상하다 : " + childPath);
                return null;
            }

            child.target = gameObject;
            child.functionName = functionName;

            return child;
        }
        

        public UIButtonMessage SetChildLabelColor(string childPath, Color color)
        {
            return null;
        }

		/// <summary>
		/// Sends the click message to targetObject instead of this GameObject.
		/// </summary>
		public UIButtonMessage SetChildButtonMessage(GameObject targetObject, string childPath, string functionName)
		{
			UIButtonMessage child = AddComponent<UIButtonMessage>(childPath);
			child.target = targetObject;
			child.functionName = functionName;
			
			return child;
		}

		/// <summary>
		/// Attaches to this GameObject itself rather than to a child, and targets targetObject.
		/// </summary>
		public UIButtonMessage SetChildButtonMessage(GameObject targetObject, string functionName)
		{
			UIButtonMessage child = AddComponent<UIButtonMessage>();
			child.target = targetObject;
			child.functionName = functionName;
			
			return child;
		}
		
		public UIButtonMessage SetChildButtonMessage(GameObject targetObject, string childPath, string functionName, string soundIndex,
		                                                    UIPlaySound.Trigger trigger = UIPlaySound.Trigger.OnClick)
		{
            UIButtonMessage child = AddComponent<UIButtonMessage>(childPath);
            child.target = targetObject;
            child.functionName = functionName;
            
            return child;
		}
        
        #endregion Enable, Active

        #region UISprite, UIButton, UILabel
        /// <summary>
        /// An empty childPath means this object's own UITexture. The texture is loaded from
        /// "UI/1.Textures/" plus textureName, so "Banner" gives "UI/1.Textures/Banner". If the
        /// loaded asset is not a Texture2D, the cast yields null and the texture is cleared.
        /// </summary>
        public UITexture SetChildTexture(string childPath, string textureName)
        {
            UITexture child = string.IsNullOrEmpty(childPath) ?
                GetComponent<UITexture>() : GetComponent<UITexture>(childPath);
            if(child != null)
            {
                child.mainTexture = ABI.AssetBundleMgr.LoadBundle
                    (string.Format("UI/1.Textures/{0}", textureName), false, ".txt") as Texture2D;
            }
            return child;
        }           
        /// <summary>
        /// Same lookup rule, but assigns an already loaded texture.
        /// </summary>
        public UITexture SetChildTexture(string childPath, Texture2D Tex)
        {
            UITexture child = string.IsNullOrEmpty(childPath) ?
                GetComponent<UITexture>() : GetComponent<UITexture>(childPath);
            if (child != null)
            {
                child.mainTexture = Tex;
            }
            return child;
        }

        public UISprite SetChildSpriteName(string childPath, string spriteName)
        {
            UISprite child = GetComponent<UISprite>(childPath);
            if (child != null)
            {
                child.spriteName = spriteName;
            }
            return child;
        }

        public UISprite SetChildSpriteSize(string childPath, int width, int height)
        {
            UISprite child = GetComponent<UISprite>(childPath);
            if (child != null)
            {
                child.width = width;
                child.height = height;
            }
            return child;
        }

        public UISprite SetChildSpriteColor(string childPath, Color colorDiffuse)
        {
            UISprite child = GetComponent<UISprite>(childPath);
            if (child != null)
            {
                child.color = colorDiffuse;
            }
            return child;
        }

        /// <summary>
        /// Returns Color.white when the child or its sprite is missing.
        /// </summary>
        public Color GetChildSpriteColor(string childPath)
        {
            Color color = Color.white;
            UISprite child = GetComponent<UISprite>(childPath);
            if (child != null)
            {
                color = child.color;
            }

            return color;
        }
        
        public UILabel SetChildLabel(string childPath, string text)
        {
            UILabel child = GetComponent<UILabel>(childPath);
            if (child != null)
            {
                child.text = text;
            }
            return child;
        }

        public UILabel GetChildLabel(string childPath)
        {
            UILabel child = GetComponent<UILabel>(childPath);
            return child;
        }


        /// <summary>
        /// Shows or hides a child directly by path; a missing child is ignored.
        /// </summary>
        public void SetActive(string childGameObj, bool bActive)
        {
            Transform ChildTrans = base.transform.FindChild(childGameObj);
            if (ChildTrans != null)
            {
                ChildTrans.gameObject.SetActive(bActive);
            }
        }
        
        public UIWidget SetChildWidgetAlpha(string childPath, float alpha)
        {
            UIWidget child = GetComponent<UIWidget>(childPath);
            if (child != null)
            {
                child.alpha = alpha;
            }

            return child;
        }
        #endregion UISprite, UIButton, UILabel

        #region Common
        /// <summary>
        /// Core lookup for most helpers: finds a descendant by path relative to this transform and
        /// returns its TComponent, or null when either is missing. Passing Transform as TComponent
        /// gives a plain existence check, as IsExist does.
        /// </summary>
        public TComponent GetComponent<TComponent>(string childPath)
            where TComponent : Component
        {
            Transform child = base.transform.FindChild(childPath);
            if (child == null)
            {
                return null;
            }

            TComponent child2 = child.GetComponent<TComponent>();
            return child2;
        }

        public bool IsExist(string childPath)
        {
            Transform child = GetComponent<Transform>(childPath);

            if (child == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same effect as SetChildToggleCheck, but without returning the toggle.
        /// </summary>
        public void SelectChildToggle(string childPath, bool bValue)
        {
            UIToggle child = GetComponent<UIToggle>(childPath);
            if (child != null)
            {
                child.value = bValue;
            }
        }
        #endregion Common

        #endregion functions
    }
}
