/*
 * Creates UI item components that keep a reference to the UIBaseRootEx they belong to. An item
 * goes either on an existing child of that root or on a fresh instance of a prefab. Prefabs are
 * loaded through ABI.AssetBundleMgr.LoadBundle once per path and cached in the static assets
 * dictionary, which every item type shares.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LANLETEC
{
    public class UIBaseItemEx : UIBaseRootEx
    {
        /// <summary>
        /// Keyed by bundle path. Whatever LoadBundle returns is stored, null included, so a path
        /// that once loaded null keeps producing null items.
        /// </summary>
        public static Dictionary<string, UnityEngine.Object> assets { get; private set; }

        public UIBaseRootEx parent { get; private set; }

        public override void DestroySelf()
        {
            base.DestroySelf();
        }

        public override void DestroyImmediateSelf()
        {
            base.DestroyImmediateSelf();
        }

        /// <summary>
        /// Finds the child at path under parent, gets or adds TUIItem there, then records parent on
        /// it.
        /// </summary>
        public static TUIItem CreateUIItemExist<TUIItem>
            (string path, UIBaseRootEx parent)
            where TUIItem : UIBaseItemEx
        {
            TUIItem component = parent.AddComponent<TUIItem>(path);
            component.parent = parent;
            return component;
        }

        public static TUIItem CreateUIItem<TUIItem>
            (UnityEngine.Object ResObj, UIBaseRootEx Parent, Transform Target)
            where TUIItem : UIBaseItemEx
        {
            if (ResObj == null)
            {
                return null;
            }

            GameObject temp = (GameObject)UnityEngine.Object.Instantiate(ResObj);

            if (temp == null)
            {
                return null;
            }

            TUIItem item = temp.GetComponent<TUIItem>();

            if (item == null)
                item = temp.AddComponent<TUIItem>();            

            // The item is renamed to its type name, placed under Target and given a zero local
            // position, unit scale and identity rotation.
            item.name = typeof(TUIItem).Name;
            item.parent = Parent;
            item.transform.parent = Target;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.transform.localRotation = Quaternion.identity;
            return item;
        }

        public static TUIItem CreateUIItem<TUIItem>
            (string path, UIBaseRootEx parent, Transform target)
            where TUIItem : UIBaseItemEx
        {
            if (assets == null)
            {
                assets = new Dictionary<string, UnityEngine.Object>();
            }

            if (assets.ContainsKey(path) == false)
            {
                assets.Add(path, ABI.AssetBundleMgr.LoadBundle(path, false, ".txt"));
            }

            UnityEngine.Object ResObj = assets[path];
            return CreateUIItem<TUIItem>(ResObj, parent, target);
        }

        public void SetParent(UIBaseRootEx Parent)
        {
            parent = Parent;
        }
    }
}
