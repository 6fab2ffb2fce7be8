/*
 * Builds skill parameters from the skill master rows once, in the SkillDatabase constructor, and
 * serves them by id. Strength is not a stored column. SkillParam.level parses it from the trailing
 * half- or full-width digits of the localized skill name, unless a level was set explicitly.
 */
using System.Collections.Generic;

//-------------------------------
// スキルマスター
// 「skill」(Cskill)の行から作る. スキル名の末尾の数字がスキルの強さ
//-------------------------------
namespace Database
{
    public class SkillParam
    {
        public int id { get; set; }
        public int category1 { get; set; }      // ESkillMajorCategory
        public int category2 { get; set; }      // ギミックならEGimmickType
        public int param1 { get; set; }
        public int param2 { get; set; }
        public int param3 { get; set; }
        public int effectval { get; set; }      // 効果量(一撃スキルは対象の硬さ)
        public int name { get; set; }           // スキル名のメッセージID
        public int world_id { get; set; }       // 0:条件なし
        public int event_id { get; set; }
        public int world_type { get; set; }

        private int level_;
        private bool isSetLevel_ = false;

        // 強さ. 同じスキルを合成した時は足し合わせた値になる
        public int level
        {
            // Without a set level, each read fetches the message again and parses it, so the value
            // follows the current message data.
            get { return isSetLevel_ ? level_ : SkillDatabase.GetSkillPower(Message.Instance.getMessage("skillname", name)); }
            // Setting a level pins it for good; the name is no longer consulted.
            set { level_ = value; isSetLevel_ = true; }
        }

        public SkillParam Clone()
        {
            // This is a shallow copy, so the set-level flag and value travel with it. A clone of a
            // combined skill keeps its summed level.
            return (SkillParam)MemberwiseClone();
        }

        public string GetNameWithoutPower()
        {
            string str = Message.Instance.getMessage("skillname", name);
            // Example: a name ending in " +3" loses the digit first, then the trailing space and
            // plus sign.
            return str.Substring(0, str.Length - SkillDatabase.GetPowerLength(str)).TrimEnd(' ', '+', '＋');
        }

        // 強化矢印の数. 強さ1,2で0本、12で5本
        public int GetArrowNum()
        {
            // Level 3 or 4 gives 1. Level 0 gives 0 because C# integer division truncates toward
            // zero.
            return (level - 1) / 2;
        }
    }

    public class SkillDatabase
    {
        private List<SkillParam> list_ = new List<SkillParam>();

        public SkillDatabase(CskillList master)
        {
            // A missing master leaves the list empty, so every Find returns null.
            if (master == null || master.list == null)
            {
                return;
            }
            foreach (Cskill row in master.list)
            {
                SkillParam param = new SkillParam();
                param.id = row.id;
                param.category1 = row.skillcategory1;
                param.category2 = row.skillcategory2;
                param.param1 = row.parameter1;
                param.param2 = row.parameter2;
                param.param3 = row.parameter3;
                param.effectval = row.effectval;
                param.name = row.skillname;
                // ワールドスキルは parameter1:ワールドID 2:ワールド種別 3:イベントID
                if (row.skillcategory1 == (int)ESkillMajorCategory.World)
                {
                    param.world_id = row.parameter1;
                    param.world_type = row.parameter2;
                    param.event_id = row.parameter3;
                }
                list_.Add(param);
            }
        }

        public SkillParam Find(int id)
        {
            return list_.Find(x => x.id == id);
        }

        // スキル名の末尾の数字(全角も可)を強さとして返す. 無ければ0
        public static int GetSkillPower(string name)
        {
            // Example: a name ending in "１２" has a power length of 2 and gives 12. A name with no
            // trailing digit gives 0.
            int len = GetPowerLength(name);
            if (len == 0)
            {
                return 0;
            }
            int power = 0;
            foreach (char c in name.Substring(name.Length - len))
            {
                // Characters at or above the full-width zero are offset from it, and others from
                // the ASCII zero. GetPowerLength has already limited c to those two digit ranges.
                power = power * 10 + (c >= '０' ? c - '０' : c - '0');
            }
            return power;
        }

        public static int GetPowerLength(string name)
        {
            int len = 0;
            // Walks back from the last character and stops at the first non-digit, so digits
            // inside the name do not count. A null name gives 0.
            while (name != null && len < name.Length)
            {
                char c = name[name.Length - 1 - len];
                if (!((c >= '0' && c <= '9') || (c >= '０' && c <= '９')))
                {
                    break;
                }
                len++;
            }
            return len;
        }
    }
}
