/*
 * Holds one soldier's stats and costs, each in a private field: numbers and flags in Obscured
 * types, Name and Description as plain strings. Each property converts to and from int, long,
 * double or bool on every get and set, so callers never touch the Obscured types. The class is
 * Serializable, and GetNotJinHuaSkills can be overridden.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 兵的基类：数值存在 Obscured 字段里，外面只用普通的属性读写。
/// 每个兵的子类在构造函数里设好全部数值。
/// </summary>
[Serializable]
public class BaseSoldierClass
{
    /// <summary>
    /// Name and Description are the only plain fields; everything else is obscured or a skill
    /// reference.
    /// </summary>
    private string _Name;
    private string _Description;
    private ObscuredInt _LV;
    private ObscuredInt _AddATK_LV;
    private ObscuredInt _costAttCD_LV;
    private ObscuredLong _ATK;
    private ObscuredDouble _AttCD;
    private ObscuredLong _AddHowATK;
    //雇佣和两种升级的花费：金币，以及 ziYuan 那种资源
    private ObscuredLong _costGold_GuYong;
    private ObscuredLong _costGold_AddATK;
    private ObscuredLong _costGold_costAttCD;
    private ObscuredLong _costZiYuan_GuYong;
    private ObscuredLong _costZiYuan_AddATK;
    private ObscuredLong _costZiYuan_costAttCD;
    //0面包 1钢铁 2冰霜 3烈焰 4魔能 5神圣 6无
    private ObscuredInt _ziYuan;
    /// <summary>
    /// isBeGuYong and QuanZhong are kept obscured like the numbers, although they are read as a
    /// plain bool and int.
    /// </summary>
    private ObscuredBool _isBeGuYong;
    private ObscuredInt _QuanZhong;
    /// <summary>
    /// TeXing is a single skill kept apart from the Skills slots.
    /// </summary>
    private BaseSkillClass _TeXing;
    //0~2 自带技能，3 进化技能
    private BaseSkillClass[] _Skills = new BaseSkillClass[4];

    public string Name
    {
        get { return _Name; }
        set { _Name = value; }
    }

    public string Description
    {
        get { return _Description; }
        set { _Description = value; }
    }

    public int LV
    {
        // Each get goes through the Obscured type's implicit conversion back to int, and each set
        // stores a new obscured value.
        get { return _LV; }
        set { _LV = value; }
    }

    public int AddATK_LV
    {
        get { return _AddATK_LV; }
        set { _AddATK_LV = value; }
    }

    public int costAttCD_LV
    {
        get { return _costAttCD_LV; }
        set { _costAttCD_LV = value; }
    }

    public long ATK
    {
        get { return _ATK; }
        set { _ATK = value; }
    }

    public double AttCD
    {
        get { return _AttCD; }
        set { _AttCD = value; }
    }

    public long AddHowATK
    {
        get { return _AddHowATK; }
        set { _AddHowATK = value; }
    }

    public long costGold_GuYong
    {
        get { return _costGold_GuYong; }
        set { _costGold_GuYong = value; }
    }

    public long costGold_AddATK
    {
        get { return _costGold_AddATK; }
        set { _costGold_AddATK = value; }
    }

    public long costGold_costAttCD
    {
        get { return _costGold_costAttCD; }
        set { _costGold_costAttCD = value; }
    }

    public long costZiYuan_GuYong
    {
        get { return _costZiYuan_GuYong; }
        set { _costZiYuan_GuYong = value; }
    }

    public long costZiYuan_AddATK
    {
        get { return _costZiYuan_AddATK; }
        set { _costZiYuan_AddATK = value; }
    }

    public long costZiYuan_costAttCD
    {
        get { return _costZiYuan_costAttCD; }
        set { _costZiYuan_costAttCD = value; }
    }

    public int ziYuan
    {
        get { return _ziYuan; }
        set { _ziYuan = value; }
    }

    public bool isBeGuYong
    {
        get { return _isBeGuYong; }
        set { _isBeGuYong = value; }
    }

    public int QuanZhong
    {
        get { return _QuanZhong; }
        set { _QuanZhong = value; }
    }

    public BaseSkillClass TeXing
    {
        get { return _TeXing; }
        set { _TeXing = value; }
    }

    /// <summary>
    /// The field starts as four null slots. The setter swaps in whatever array it is given, so the
    /// slot count follows that array.
    /// </summary>
    public BaseSkillClass[] Skills
    {
        get { return _Skills; }
        set { _Skills = value; }
    }

    /// <summary>
    /// 进化时不能抽到的技能编号；null 表示 27 个都能抽到。
    /// </summary>
    public virtual List<int> GetNotJinHuaSkills()
    {
        return null;
    }
}
