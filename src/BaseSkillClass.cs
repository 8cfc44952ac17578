/*
 * Holds the name, description, unlock level and flag that each skill subclass sets in its
 * constructor. The skills' effects live in static methods that are passed the soldier and an
 * index.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

[Serializable]
public class BaseSkillClass
{
    private string _SkillName;
    private string _SkillDescription;
    /// <summary>
    /// The ObscuredInt and ObscuredBool backing fields convert implicitly to and from the plain int
    /// and bool the properties expose.
    /// </summary>
    private ObscuredInt _UnlockLV;
    private ObscuredBool _HaveFaDong;

    public string SkillName
    {
        get { return _SkillName; }
        set { _SkillName = value; }
    }

    public string SkillDescription
    {
        get { return _SkillDescription; }
        set { _SkillDescription = value; }
    }

    public int UnlockLV
    {
        get { return _UnlockLV; }
        set { _UnlockLV = value; }
    }

    public bool HaveFaDong
    {
        get { return _HaveFaDong; }
        set { _HaveFaDong = value; }
    }

    public BaseSkillClass()
    {
    }
}
