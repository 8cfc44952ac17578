/*
 * A plain data class of seven settable values, plus seventeen subclasses whose constructors only
 * fill those values with fixed constants. Name and Description are ordinary strings. BianHao, LV,
 * CostXYC, JieJi and QuanZhong are held as ObscuredInt and exposed as int properties, so callers
 * read and write plain ints while the stored form stays encoded in memory. Every property has a
 * public setter, so any holder of an object can change the values a constructor set.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BaseShengQiClass
{
    private string _Name;
    private string _Description;
    /// <summary>
    /// ObscuredInt converts implicitly to and from int, which lets the int properties below assign
    /// and return these fields without explicit casts.
    /// </summary>
    private ObscuredInt _BianHao;
    private ObscuredInt _LV;
    private ObscuredInt _CostXYC;
    private ObscuredInt _JieJi;
    private ObscuredInt _QuanZhong;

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
    /// <summary>
    /// Reading decodes the ObscuredInt to int through the implicit conversion; the parentheses
    /// around the field only group and change nothing.
    /// </summary>
    public int BianHao
    {
        get { return (_BianHao); }
        set { _BianHao = value; }
    }


    public int LV
    {
        get { return (_LV); }
        set { _LV = value; }
    }
    public int CostXYC
    {
        get { return (_CostXYC); }
        set { _CostXYC = value; }
    }
    public int JieJi
    {
        get { return (_JieJi); }
        set { _JieJi = value; }
    }
    public int QuanZhong
    {
        get { return (_QuanZhong); }
        set { _QuanZhong = value; }
    }
}

public class shengQi_BingShuangShengJian_Class : BaseShengQiClass
{
    public shengQi_BingShuangShengJian_Class()
    {
        Name = "冰霜圣剑";
        Description = "内核镶嵌一部分永恒冰凌的冰之圣剑。";
        BianHao = 3;
        // LV starts at 1 in every subclass, and none of these constructors raises it.
        LV = 1;
        CostXYC = 230;
        JieJi = 2;
        // Across the subclasses QuanZhong follows JieJi: every JieJi 1 entry uses 33, every JieJi
        // 2 entry uses 20, and the JieJi 3 entries range from 5 to 18.
        QuanZhong = 20;
    }
}

public class shengQi_BingZhiBiShou_Class : BaseShengQiClass
{
    public shengQi_BingZhiBiShou_Class()
    {
        Name = "冰之匕首";
        Description = "带有冰霜力量的匕首。";
        BianHao = 13;
        LV = 1;
        // The four JieJi 1 subclasses share every number except BianHao and CostXYC, and 120 here
        // is the lowest CostXYC of all seventeen.
        CostXYC = 120;
        JieJi = 1;
        QuanZhong = 33;
    }
}

public class shengQi_DaMoFaMao_Class : BaseShengQiClass
{
    public shengQi_DaMoFaMao_Class()
    {
        Name = "大魔法帽";
        Description = "据说曾是大法师的帽子，但大法师否认了这一点。";
        BianHao = 5;
        LV = 1;
        CostXYC = 270;
        JieJi = 2;
        QuanZhong = 20;
    }
}

public class shengQi_FengShouZhiYe_Class : BaseShengQiClass
{
    public shengQi_FengShouZhiYe_Class()
    {
        Name = "丰收之叶";
        Description = "能带来丰收的神奇叶子。";
        BianHao = 4;
        LV = 1;
        CostXYC = 270;
        JieJi = 2;
        QuanZhong = 20;
    }
}

public class shengQi_GangLianQuanTao_Class : BaseShengQiClass
{
    public shengQi_GangLianQuanTao_Class()
    {
        Name = "钢炼拳套";
        Description = "由大锻造师艾克参照钢铁巨像的巨拳制造而成。";
        BianHao = 9;
        LV = 1;
        CostXYC = 310;
        JieJi = 3;
        QuanZhong = 10;
    }
}

public class shengQi_GuangZhiBiShou_Class : BaseShengQiClass
{
    public shengQi_GuangZhiBiShou_Class()
    {
        Name = "光之匕首";
        Description = "带有圣光力量的匕首。";
        BianHao = 10;
        LV = 1;
        CostXYC = 180;
        JieJi = 1;
        QuanZhong = 33;
    }
}

public class shengQi_GuangZhiShengJian_Class : BaseShengQiClass
{
    public shengQi_GuangZhiShengJian_Class()
    {
        Name = "光之圣剑";
        Description = "传说为神圣欧拉的佩剑，拥有无穷神圣的力量。";
        // The seventeen subclasses together cover BianHao 0 to 16 with no value repeated, so
        // BianHao alone tells them apart.
        BianHao = 0;
        LV = 1;
        CostXYC = 340;
        JieJi = 3;
        QuanZhong = 14;
    }
}

public class shengQi_HongLongZhiXin_Class : BaseShengQiClass
{
    public shengQi_HongLongZhiXin_Class()
    {
        Name = "红龙之心";
        Description = "由传奇生物红龙的心脏制作而成，能源源不断地提升力量！";
        BianHao = 7;
        LV = 1;
        // 700 is the highest CostXYC apart from the 9999 in shengQi_ShengLongXiangLian_Class.
        CostXYC = 700;
        JieJi = 3;
        QuanZhong = 5;
    }
}

public class shengQi_HuangJinQuanZhang_Class : BaseShengQiClass
{
    public shengQi_HuangJinQuanZhang_Class()
    {
        Name = "黄金权杖";
        Description = "传奇炼金师（法师？）梅肯的权杖，能将东西变成黄金。";
        BianHao = 15;
        LV = 1;
        CostXYC = 370;
        JieJi = 3;
        QuanZhong = 18;
    }
}

public class shengQi_HuangJinZhiXin_Class : BaseShengQiClass
{
    public shengQi_HuangJinZhiXin_Class()
    {
        Name = "黄金之心";
        Description = "传奇造物黄金巨人的核心！";
        BianHao = 6;
        LV = 1;
        CostXYC = 270;
        JieJi = 2;
        QuanZhong = 20;
    }
}

public class shengQi_HuoYanShengJian_Class : BaseShengQiClass
{
    public shengQi_HuoYanShengJian_Class()
    {
        Name = "火焰圣剑";
        Description = "附有无尽烈焰的圣剑。";
        BianHao = 2;
        LV = 1;
        CostXYC = 280;
        JieJi = 2;
        QuanZhong = 20;
    }
}

public class shengQi_LiLiangJvJian_Class : BaseShengQiClass
{
    public shengQi_LiLiangJvJian_Class()
    {
        Name = "力量巨剑";
        Description = "弗尔大帝手持这把力量巨剑，带领军队战无不胜，征服了西方大陆。";
        BianHao = 14;
        LV = 1;
        CostXYC = 390;
        JieJi = 3;
        QuanZhong = 9;
    }
}

public class shengQi_MoZHiBiShou_Class : BaseShengQiClass
{
    public shengQi_MoZHiBiShou_Class()
    {
        Name = "魔之匕首";
        Description = "带有魔能力量的匕首。";
        BianHao = 11;
        LV = 1;
        CostXYC = 160;
        JieJi = 1;
        QuanZhong = 33;
    }
}

public class shengQi_MoZhiShengJian_Class : BaseShengQiClass
{
    public shengQi_MoZhiShengJian_Class()
    {
        Name = "魔之圣剑";
        Description = "蕴含无限魔能之圣剑。";
        BianHao = 1;
        LV = 1;
        CostXYC = 310;
        JieJi = 2;
        QuanZhong = 20;
    }
}

public class shengQi_SheQuZhiZhua_Class : BaseShengQiClass
{
    public shengQi_SheQuZhiZhua_Class()
    {
        Name = "摄取之爪";
        Description = "贪食蛙王的爪子，可以摄取抓到的一切。";
        BianHao = 8;
        LV = 1;
        CostXYC = 500;
        JieJi = 3;
        QuanZhong = 13;
    }
}

public class shengQi_ShengLongXiangLian_Class : BaseShengQiClass
{
    public shengQi_ShengLongXiangLian_Class()
    {
        Name = "圣龙项链";
        Description = "用圣空龙龙鳞制成的项链，拥有无穷无尽的能量。";
        BianHao = 16;
        LV = 1;
        // This is the only subclass with CostXYC 9999, JieJi 5 and QuanZhong 0; every other one
        // uses JieJi 1 to 3, a positive QuanZhong and a CostXYC of 700 or less.
        CostXYC = 9999;
        JieJi = 5;
        QuanZhong = 0;
    }
}

public class shengQi_YanZhiBiShou_Class : BaseShengQiClass
{
    public shengQi_YanZhiBiShou_Class()
    {
        Name = "焰之匕首";
        Description = "带有烈焰力量的匕首。";
        BianHao = 12;
        LV = 1;
        CostXYC = 150;
        JieJi = 1;
        QuanZhong = 33;
    }
}
