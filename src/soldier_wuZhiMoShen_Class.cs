/*
 * Defines one soldier's fixed starting stats and skills, plus a weighted random draw of evolution
 * skills that is saved per soldier as JSON under a key prefix. The calls run in order:
 * GetSoliderJinHuaData loads or builds the data, GetSkillLootData on that data picks a skill, and
 * UpdateLootJinHuaData records the pick and saves it. Picks skip one excluded id and the most
 * recently drawn ids. Each drawn skill's weight drops, and the whole table is rebuilt after a
 * fixed number of draws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class soldier_wuZhiMoShen_Class : BaseSoldierClass
{
    Skill_Wu_Class skill_Wu = new Skill_Wu_Class();
    Skill_WuZhiDao_Class skill_WuZhiDao = new Skill_WuZhiDao_Class();
    Skill_MoZhiDao_Class skill_MoZhiDao = new Skill_MoZhiDao_Class();
    public soldier_wuZhiMoShen_Class()
    {
        Name = "巫之魔神";
        Description = "时之魔神的双生兄弟，掌握巫与魔的奥妙。";
        LV = 1;
        AddATK_LV = 1;
        costAttCD_LV = 1;
        ATK = 2176670000;
        AttCD = 3.6;
        costGold_GuYong = 0;
        costGold_AddATK = 14668337277777;
        costGold_costAttCD = 14668337277777;
        ziYuan = 4;
        costZiYuan_GuYong = 0;
        costZiYuan_AddATK = 3000;
        costZiYuan_costAttCD = 3000;
        isBeGuYong = false;
        TeXing = skill_Wu;
        Skills[0] = skill_WuZhiDao;
        Skills[1] = skill_MoZhiDao;
        AddHowATK = 1088335000;
        QuanZhong = 20;
    }

    /// <summary>
    /// Returning null makes Init exclude no ids, so this soldier gets a loot entry for every id
    /// from 0 to 26.
    /// </summary>
    public override List<int> GetNotJinHuaSkills()
    {
        return null;
    }
}

public class SoliderJinHuaManager : Singleton<SoliderJinHuaManager>
{
    public string SoliderJinHuaDataSavePrefix = "SoliderJinHua_";
    public const int JinHuaSkillCount = 27;
    public const int JinHuaNormalWeight = 10;
    /// <summary>
    /// Draw count at which the table is rebuilt with fresh weights.
    /// </summary>
    public const int JinHuaResetLootCount = 200;
    /// <summary>
    /// Size of the lastSkills window of recent picks that cannot be drawn again.
    /// </summary>
    public const int JinHuaLastSkillNotLootCount = 3;

    public SoliderJinHuaData GetSoliderJinHuaData(int soliderId) {
        // The "{}" default covers soldiers with nothing saved, and the list check below then
        // builds fresh data.
        string dataString=SavePrefsManager.GetString(SoliderJinHuaDataSavePrefix + soliderId, "{}");
        Debug.Log("SoliderJinHuaData=>>>>>>>" + dataString);
        SoliderJinHuaData data = JsonUtility.FromJson<SoliderJinHuaData>(dataString);
        if (data.list == null || data.list.Count == 0)
        {
            // A freshly built table is not saved here; it is written only by UpdateLootJinHuaData
            // or UpdateSkillId.
            InitSoliderJinHuaData(data, soliderId);
        }
        return data;
    }

    public void InitSoliderJinHuaData(SoliderJinHuaData data,int soliderId) {
        var soldier = C_Date.Instance.guYongs[soliderId];
        data.soliderId = soliderId;
        data.Init(JinHuaSkillCount, JinHuaNormalWeight, soldier.GetNotJinHuaSkills());
    }
    public void UpdateLootJinHuaData(SoliderJinHuaData data,SkillLootData skillLoot)
    {
        // The count and weight change before the reset check, so on the 200th draw the reduced
        // weight is thrown away. Init resets lootCount to 0 and every weight to 10.
        data.UpdateLootCount();
        skillLoot.SubtractWeight();

        if (data.lootCount >= JinHuaResetLootCount)
        {
            InitSoliderJinHuaData(data, data.soliderId);
        }

        string dataString = JsonUtility.ToJson(data);
        Debug.Log("SoliderJinHuaData=>>>>>>>" + dataString);
        // Saves the whole object, including the lastSkills entry added by GetSkillLootData.
        SavePrefsManager.SetString(SoliderJinHuaDataSavePrefix + data.soliderId, dataString);
    }

    public void UpdateSkillId(SoliderJinHuaData data, int skillId) {
        data.skillId = skillId;
        string dataString = JsonUtility.ToJson(data);
        Debug.Log("SoliderJinHuaData=>>>>>>>" + dataString);
        SavePrefsManager.SetString(SoliderJinHuaDataSavePrefix + data.soliderId, dataString);
    }
}

[Serializable]
public class SoliderJinHuaData
{
    public int soliderId;
    public int skillId;
    public List<SkillLootData> list;
    public int lootCount = 0;
    //默认最近抽过的技能最大权重在这几回内不抽
    public List<int> lastSkills= new List<int>();
    
    /// <summary>
    /// Rebuilds only list and lootCount; skillId and lastSkills keep their values across a reset.
    /// </summary>
    public void Init(int count, int normalWeight, List<int> notJinhuaSkills)
    {
        //默认初始化
        list = new List<SkillLootData>();
        for (int i = 0; i < count; i++)
        {
            if (notJinhuaSkills == null || !notJinhuaSkills.Contains(i))
            {
                list.Add(new SkillLootData(i, normalWeight));
            }
        }
        lootCount = 0;
    }

    /// <summary>
    /// Uses the same filter as GetSkillLootData. The two must match or the random value will not
    /// fit the weights walked.
    /// </summary>
    public int TotalWeight(int eliminateSkillId)
    {
        //总概率
        int tw = 0;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id != eliminateSkillId)
            {
                //三回合内一定不投上次投的技能
                if (lastSkills == null || !lastSkills.Contains(list[i].id))
                {
                    tw += list[i].weight;
                }
            }
        }
        return tw;
    }

    public SkillLootData GetSkillLootData(int eliminateSkillId)
    {
        // The int overload of Range excludes its upper bound, so rndWeight is below the total.
        // With a total of 0 the loop finds nothing and returns null.
        int rndWeight = UnityEngine.Random.Range(0, TotalWeight(eliminateSkillId));
        int curW = 0;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id != eliminateSkillId)
            {
                //三回合内一定不投上次投的技能
                if (lastSkills == null || !lastSkills.Contains(list[i].id))
                {
                    curW += list[i].weight;
                    // For eligible weights 10, 8 and 10 (total 28), an rndWeight of 15 passes 10,
                    // then reaches 18 > 15 and picks the second entry. Values 0 to 9 pick the
                    // first.
                    if (curW > rndWeight)
                    {
                        // Drops the oldest pick so the window holds at most the three latest.
                        if (lastSkills.Count >= SoliderJinHuaManager.JinHuaLastSkillNotLootCount)
                        {
                            lastSkills.RemoveAt(0);
                        }
                        lastSkills.Add(list[i].id);
                        return list[i];
                    }
                }
            }
        }
        return null;
    }

    public void UpdateLootCount()
    {
        lootCount++;
    }
}

[Serializable]
public class SkillLootData
{
    public int id;
    public int weight;
    public SkillLootData(int id, int weight)
    {
        this.id = id;
        this.weight = weight;
    }

    public void SubtractWeight(int w=2) {
        // Starting from 10 the weight goes 8, 6, 4, 2, then stays at 1, so a skill never becomes
        // undrawable.
        weight = Mathf.Max(1, weight - w);
    }
}
