/*
 * Wraps two child labels, one for a skill name and one for a description. InitGroup must find them
 * by path before either setter is called.
 */
using UnityEngine;

namespace LANLETEC
{
    public class UISkillInfoGroup : UIBaseRoot
    {
        UILabel skillName;
        UILabel skillDesc;

        public void InitGroup(string namePath, string descPath)
        {
            this.skillName = this.transform.Find(namePath).GetComponent<UILabel>();
            this.skillDesc = this.transform.Find(descPath).GetComponent<UILabel>();
        }

        public void SetSkillName(string name)
        {
            this.skillName.text = name;
        }

        public void SetSkillDesc(string desc)
        {
            this.skillDesc.text = desc;
        }
    }
}
