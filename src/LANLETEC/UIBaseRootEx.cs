/*
 * Extends the screen base with lifecycle hooks and a registry of child items grouped under string
 * keys. OnCreate builds the registry, and Start leads to OnInitialize and then OnLoad(false). The
 * Unity update callbacks forward KTime deltas to the OnUpdate hooks, and OnDestroy calls
 * OnFinalize. AddItem stamps each item with its key so DestroyItem can find its group. The destroy
 * helpers remove items from their lists and can also destroy their GameObjects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;


namespace LANLETEC
{
    public class UIBaseRootEx : UIBaseRoot
    {
        /// <summary>
        /// Created in OnCreate. A subclass that overrides OnCreate must call the base, as UIDialog
        /// does, or every registry method fails on a null dictionary.
        /// </summary>
        public Dictionary<string, List<UIBaseItemEx>> items { get; private set; }
        public string key { get; private set; }
        /// <summary>
        /// Reads activeSelf, so it can be true while a parent keeps the object hidden.
        /// </summary>
        public bool isActive 
        {
            get 
            {
                return gameObject.activeSelf;
            }
            set 
            {
                gameObject.SetActive(value);
            }
        }

        /// <summary>
        /// Removes every non-digit and parses the rest, so "Slot12_3" becomes "123" and then 123. A
        /// name with no digits leaves an empty string, and int.Parse throws FormatException.
        /// </summary>
        public static int GetExtractNoFromUIName(string UIName)
        {
            return int.Parse(Regex.Replace(UIName, @"\D", string.Empty));
        }

        /// <summary>
        /// Walks up the parents, prepending each name, and stops before the first transform
        /// carrying UIRoot. Item under Grid under Panel under a UIRoot gives "Panel/Grid/Item". The
        /// result is empty when the given transform itself has UIRoot, and it includes the scene
        /// root when no UIRoot is found.
        /// </summary>
        public static string GetUIAbsolutePath(Transform ThisUITransform)
        {
            string UIPath = string.Empty;

            for (Transform t = ThisUITransform; t != null; 
                t = t.parent)
            {
                if (t.GetComponent<UIRoot>() != null)
                    break;

                if (string.Empty == UIPath)
                {
                    UIPath = t.name;
                }
                else
                {
                    UIPath = UIPath.Insert
                        (0, string.Format("{0}/", t.name));
                }
            }

            return UIPath;
        }

        protected override void OnStart()
        {
            OnInitialize();
        }

        void OnDestroy()
        {
            OnFinalize();
        }

        public void ResetFontSelectAll()
        {
            KFontSelect[] FontSelects = GetComponentsInChildren<KFontSelect>();
            for (int i = 0; i < FontSelects.Length; ++i)
            {
                FontSelects[i].ResetFontSelect();
            }
        }

        void Update()
        {
            OnUpdate(KTime.deltaTime);
        }

        void FixedUpdate()
        {
            OnFixedUpdate(KTime.fixedDeltaTime);
        }

        void LateUpdate()
        {
            OnLateUpdate(KTime.deltaTime);
        }

        protected override void OnCreate()
        {            
            items = new Dictionary<string, List<UIBaseItemEx>>();            
        }

        protected virtual void OnInitialize()
        {
            OnLoad(false);
        }

        protected virtual void OnFinalize()
        {         
        }

        protected virtual void OnUpdate(float deltaTime)
        {            
        }

        protected virtual void OnFixedUpdate(float fixedDeltaTime)
        {            
        }

        protected virtual void OnLateUpdate(float deltaTime)
        {            
        }

        protected virtual void OnLoad(bool isReload)
        {         
        }

        protected virtual void OnUnload()
        {            
        }

        public virtual void SetIndicator(bool enable)
        {            
        }

        public virtual void DestroySelf()
        {
            Destroy(gameObject);
        }

        public virtual void DestroyImmediateSelf()
        {
            DestroyImmediate(gameObject);
        }

        public virtual void LeaveRoom()
        {
        }

        #region IUIBaseRoot
        /// <summary>
        /// Destroy only takes effect at the end of the frame, so the grid is repositioned later:
        /// one frame waited here plus one in DoGridReposition, after the removed child is gone.
        /// </summary>
        protected IEnumerator DoDestroyItem(UIBaseItemEx item, UIGrid grid)
        {
            if (item != null)
            {
                DestroyItem(item, true);
            }

            yield return null;

            if (grid != null)
            {
                StartCoroutine(DoGridReposition(grid));
            }
        }

        protected IEnumerator DoDestroyItems(string key, UIGrid grid)
        {
            DestroyItems(key, true);

            yield return null;

            if (grid != null)
            {
                StartCoroutine(DoGridReposition(grid));
            }
        }

        protected IEnumerator DoGridReposition(UIGrid grid)
        {
            yield return null;

            if (grid != null)
            {
                grid.Reposition();
            }
        }

        /// <summary>
        /// A key's list is created on first use, and adding an item already in that list does
        /// nothing.
        /// </summary>
        public void AddItem(string key, UIBaseItemEx item)
        {
            if (items.ContainsKey(key) == false)
            {
                items.Add(key, new List<UIBaseItemEx>());
            }

            if (items[key].Contains(item) == false)
            {
                item.key = key;
                items[key].Add(item);
            }
        }

        /// <summary>
        /// An item is removed and destroyed only if its key names an existing group. An item never
        /// added through AddItem has no key and is left untouched, even when destroy is true.
        /// </summary>
        public virtual void DestroyItem(UIBaseItemEx item, bool destroy)
        {
            if (item != null)
            {
                if (string.IsNullOrEmpty(item.key) == false &&
                    items.ContainsKey(item.key) == true)
                {
                    items[item.key].Remove(item);

                    if (destroy == true)
                        item.DestroySelf();
                }
            }
        }

        public virtual bool IsActiveItems(string key)
        {
            if (items.ContainsKey(key) == true &&
                items[key].Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clears the list but keeps the key, so IsActiveItems then returns false for it.
        /// </summary>
        public virtual void DestroyItems(string key, bool destroy)
        {
            if (items.ContainsKey(key) == true)
            {
                if (destroy == true)
                {
                    for (int i=0, count=items[key].Count; 
                        i<count; ++i)
                    {
                        items[key][i].DestroySelf();
                    }
                }
                items[key].Clear();
            }
        }

        public virtual void DestroyImmediateItems(string key, bool destroy)
        {
            if (items.ContainsKey(key) == true)
            {
                if (destroy == true)
                {
                    for (int i = 0, count = items[key].Count;
                        i < count; ++i)
                    {
                        items[key][i].DestroyImmediateSelf();
                    }
                }
                items[key].Clear();
            }
        }

        /// <summary>
        /// Copies the keys first, then removes every group, keys included.
        /// </summary>
        public virtual void DestroyItemsAll(bool destroy)
        {
            List<string> keys = new List<string>(items.Keys);

            for (int i = 0; i < keys.Count; ++i)
            {
                DestroyItems(keys[i], destroy);
            }

            items.Clear();
        }

        /// <summary>
        /// Reloading is OnUnload followed by OnLoad(true), whereas the first load from OnInitialize
        /// passes false.
        /// </summary>
        public void Reload()
        {
            OnUnload();
            OnLoad(true);
        }

        /// <summary>
        /// True when at least one group holds an item.
        /// </summary>
        public bool Exist()
        {
            List<string> keys = new List<string>(items.Keys);
            for (int i = 0; i < keys.Count; ++i)
            {
                if (IsActiveItems(keys[i]) == true)
                    return true;
            }
            return false;
        }
        #endregion IUIBaseRoot
    }
}
