/*
 * Keeps a static list of every dialog that has been created and not yet destroyed. Each dialog
 * joins in OnCreate and leaves in OnFinalize, which runs from OnDestroy. The static helpers use
 * that list to test whether any dialog exists, to destroy them all, or to run an action on the
 * active ones of a given type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LANLETEC
{
    public class UIDialog : UIBaseRootEx
    {
        public static List<UIDialog> DialogList { get; private set; }

        protected override void OnCreate()
        {
            base.OnCreate();

            if (DialogList == null)
            {
                DialogList = new List<UIDialog>();
            }

            DialogList.Add(this);
        }

        protected override void OnFinalize()
        {
            base.OnFinalize();

            if (DialogList == null)
                return;

            DialogList.Remove(this);
        }

        public static bool Exist()
        {
            if (DialogList != null &&
                DialogList.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Destroy is deferred, so the list does not change while this loop runs; entries leave it
        /// when OnDestroy reaches OnFinalize.
        /// </summary>
        public static void DestroyObjectAll()
        {
            if (DialogList == null)
                return;

            for (int i=0; i<DialogList.Count; ++i)
            {
                Destroy(DialogList[i].gameObject);
            }
        }

        /// <summary>
        /// Runs only on dialogs of type T whose GameObject is active and whose component is
        /// enabled.
        /// </summary>
        public static void Action<T>(Action<T> ActionEvent) 
            where T : UIDialog
        {
            if (DialogList == null)
                return;

            for (int i = 0; i < DialogList.Count; ++i)
            {
                UIDialog dialog = DialogList[i];
                if (dialog == null)
                    continue;
                if (dialog is T == false)
                    continue;
                if (dialog.gameObject.activeSelf == false ||
                    dialog.enabled == false)
                    continue;

                if (ActionEvent != null)
                {
                    ActionEvent((T)dialog);
                }
            }
        }

    }
}
