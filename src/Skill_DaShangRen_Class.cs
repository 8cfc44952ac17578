/*
萌萌的 元素术士 大商人
每6秒，随机获得6种资源中的一种，或使一座资源建筑升级。
*/

using System;

[Serializable]
public class Skill_DaShangRen_Class : BaseSkillClass
{
    //默认属性
    public Skill_DaShangRen_Class()
    {
        SkillName = "大商人";
        SkillDescription = "每6秒，随机获得一些资源(每升5攻击力等级，增加制造量)。有10%概率不是获得资源，而是使一座资源建筑等级+1！";
        UnlockLV = 20;
    }

    //每次攻击后调用，传入该士兵类和位置
    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        // Each call arms one timer of 6 × CDMin_CanShu seconds. When it fires, one trade happens
        // and the method calls itself, so a single call keeps trades coming. With ifNewSkill false
        // the cycle never stops. With it true, each tick first checks slot 3; once that slot isn't
        // named 大商人, no further timer is armed.
        Timer.Wait(6 * C_Date.Instance.CDMin_CanShu, new TimerHandle(() =>
        {
            // On this path there is no slot check, so the trade always runs.
            if (!ifNewSkill)
            {
                //按0-5生成 面包 钢铁 冰霜 烈焰 魔能 神圣
                int how = UnityEngine.Random.Range(0, 6);

                // Range(0, 100) yields 0..99. Rolls of 15 and above, 85 in 100, give resources;
                // rolls of 0..14 upgrade a building. Both outcomes use the resource index how,
                // drawn from 0..5.
                if (UnityEngine.Random.Range(0, 100) >= 15)
                {
                    //85%给资源
                    int ze = 0;

                    // The amount is a base of 2 plus one step per five attack levels, times a rate
                    // per resource pair: 100 for bread and steel, 75 for frost and flame, 55 for
                    // magic and holy. With AddATK_LV 12 the base is 2 + 2 = 4, giving 400 bread or
                    // 220 magic.
                    switch (how)
                    {
                        case 0:
                        case 1:
                            ze = (2 + who.AddATK_LV / 5) * 100;
                            break;
                        case 2:
                        case 3:
                            ze = (2 + who.AddATK_LV / 5) * 75;
                            break;
                        case 4:
                        case 5:
                            ze = (2 + who.AddATK_LV / 5) * 55;
                            break;
                    }


                    // The index how follows the resource order from 0 bread to 5 holy, the same
                    // order returnTheZiYuanName uses for the text.
                    C_pan_ZiYuan.changeZiYuan(how, ze);


                    C_Client.show_SkillTxt(where, "大商人:" + returnTheZiYuanName(how) + "+" + ze);
                }
                else
                {
                    //15%给建筑
                    C_pan_ZiYuan.toBuild(how);

                    // The building of index how has already been upgraded through toBuild; this
                    // label only names it for the message.
                    string la = "大商人建造:升级了";

                    switch (how)
                    {
                        case 0:
                            la += "面包坊!";
                            break;
                        case 1:
                            la += "钢铁厂!";
                            break;
                        case 2:
                            la += "冰霜之屋!";
                            break;
                        case 3:
                            la += "烈焰之房!";
                            break;
                        case 4:
                            la += "魔能之居!";
                            break;
                        case 5:
                            la += "圣所!";
                            break;
                        // Since how comes from Range(0, 6), it is always 0..5 here, so this branch
                        // that blanks the text is not reached.
                        default:
                            la = "";
                            break;
                    }

                    C_Client.show_SkillTxt(where, la);
                }
                // The timer is rearmed before the spell-again roll, so the next tick is scheduled
                // whatever the roll gives.
                SkillEffect(who, where, false);

                // The roll passes when 100 + r < 100 × GaiLv_SpellAgain, with r in 0..99. A factor
                // of 1 never passes, 1.2 passes for r 0..19 (one in five), and 2 or more always
                // passes.
                if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                {
                    // The repeat fires 0.1 s later and reuses the same how, so it touches the same
                    // resource or building. It rolls its own 85/15 split, reads AddATK_LV at that
                    // moment, and does not rearm the timer.
                    Timer.Wait(0.1, new TimerHandle(() =>
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");
                        if (UnityEngine.Random.Range(0, 100) >= 15)
                        {
                            //85%给资源
                            int ze = 0;

                            switch (how)
                            {
                                case 0:
                                case 1:
                                    ze = (2 + who.AddATK_LV / 5) * 100;
                                    break;
                                case 2:
                                case 3:
                                    ze = (2 + who.AddATK_LV / 5) * 75;
                                    break;
                                case 4:
                                case 5:
                                    ze = (2 + who.AddATK_LV / 5) * 55;
                                    break;
                            }


                            C_pan_ZiYuan.changeZiYuan(how, ze);


                            C_Client.show_SkillTxt(where, "大商人:" + returnTheZiYuanName(how) + "+" + ze);
                        }
                        else
                        {
                            //15%给建筑
                            C_pan_ZiYuan.toBuild(how);

                            string la = "大商人建造:升级了";

                            switch (how)
                            {
                                case 0:
                                    la += "面包坊!";
                                    break;
                                case 1:
                                    la += "钢铁厂!";
                                    break;
                                case 2:
                                    la += "冰霜之屋!";
                                    break;
                                case 3:
                                    la += "烈焰之房!";
                                    break;
                                case 4:
                                    la += "魔能之居!";
                                    break;
                                case 5:
                                    la += "圣所!";
                                    break;
                                default:
                                    la = "";
                                    break;
                            }

                            C_Client.show_SkillTxt(where, la);
                        }
                    }));
                }
            }
            else
            {
                // On this path, slot 3 is checked on every tick. If it holds a skill not named
                // 大商人, the tick does nothing and no timer is armed, which ends the cycle.
                if (who.Skills[3].SkillName == "大商人")
                {
                    //按0-5生成 面包 钢铁 冰霜 烈焰 魔能 神圣
                    int how = UnityEngine.Random.Range(0, 6);

                    // From here on, the trade, the rearm and the repeat match the unchecked path
                    // step for step.
                    if (UnityEngine.Random.Range(0, 100) >= 15)
                    {
                        //85%给资源
                        int ze = 0;

                        switch (how)
                        {
                            case 0:
                            case 1:
                                ze = (2 + who.AddATK_LV / 5) * 100;
                                break;
                            case 2:
                            case 3:
                                ze = (2 + who.AddATK_LV / 5) * 75;
                                break;
                            case 4:
                            case 5:
                                ze = (2 + who.AddATK_LV / 5) * 55;
                                break;
                        }


                        C_pan_ZiYuan.changeZiYuan(how, ze);


                        C_Client.show_SkillTxt(where, "大商人:" + returnTheZiYuanName(how) + "+" + ze);
                    }
                    else
                    {
                        //15%给建筑
                        C_pan_ZiYuan.toBuild(how);

                        string la = "大商人建造:升级了";

                        switch (how)
                        {
                            case 0:
                                la += "面包坊!";
                                break;
                            case 1:
                                la += "钢铁厂!";
                                break;
                            case 2:
                                la += "冰霜之屋!";
                                break;
                            case 3:
                                la += "烈焰之房!";
                                break;
                            case 4:
                                la += "魔能之居!";
                                break;
                            case 5:
                                la += "圣所!";
                                break;
                            default:
                                la = "";
                                break;
                        }

                        C_Client.show_SkillTxt(where, la);
                    }
                    // The rearm passes true so that every later tick keeps the slot check.
                    SkillEffect(who, where, true);

                    if (100 + UnityEngine.Random.Range(0, 100) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                    {
                        // The repeat does not check slot 3, so it still runs if the slot changes
                        // during the 0.1 s wait. It reuses how and does not rearm the timer.
                        Timer.Wait(0.1, new TimerHandle(() =>
                        {
                            C_Client.show_SkillTxt(where, "再次施法！");
                            // The repeat rolls its split again, so the first trade can give
                            // resources while the repeat upgrades the building of the same index.
                            if (UnityEngine.Random.Range(0, 100) >= 15)
                            {
                                //85%给资源
                                int ze = 0;

                                switch (how)
                                {
                                    case 0:
                                    case 1:
                                        ze = (2 + who.AddATK_LV / 5) * 100;
                                        break;
                                    case 2:
                                    case 3:
                                        ze = (2 + who.AddATK_LV / 5) * 75;
                                        break;
                                    case 4:
                                    case 5:
                                        ze = (2 + who.AddATK_LV / 5) * 55;
                                        break;
                                }


                                C_pan_ZiYuan.changeZiYuan(how, ze);


                                C_Client.show_SkillTxt(where, "大商人:" + returnTheZiYuanName(how) + "+" + ze);
                            }
                            else
                            {
                                //15%给建筑
                                C_pan_ZiYuan.toBuild(how);

                                string la = "大商人建造:升级了";

                                switch (how)
                                {
                                    case 0:
                                        la += "面包坊!";
                                        break;
                                    case 1:
                                        la += "钢铁厂!";
                                        break;
                                    case 2:
                                        la += "冰霜之屋!";
                                        break;
                                    case 3:
                                        la += "烈焰之房!";
                                        break;
                                    case 4:
                                        la += "魔能之居!";
                                        break;
                                    case 5:
                                        la += "圣所!";
                                        break;
                                    default:
                                        la = "";
                                        break;
                                }

                                C_Client.show_SkillTxt(where, la);
                            }
                        }));
                    }
                }
            }
        }));
    }

    ///////生成给资源时的资源名称文本
    private static string returnTheZiYuanName(int x)
    {
        // Maps a resource index to its display name in the same 0..5 order used in SkillEffect;
        // any other index returns an empty string.
        string re = "";
        switch (x)
        {
            case 0:
                re = "面包";
                break;
            case 1:
                re = "钢铁";
                break;
            case 2:
                re = "冰霜";
                break;
            case 3:
                re = "烈焰";
                break;
            case 4:
                re = "魔能";
                break;
            case 5:
                re = "神圣";
                break;
        }

        return re;
    }



}
