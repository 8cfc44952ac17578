/*
 * Drives the soldier roster panel: it builds one row per soldier, fills a detail view for the
 * selected soldier, and applies paid attack and attack-speed upgrades. Start copies the
 * inspector-assigned references into static fields so the static methods can be called from
 * elsewhere, so they depend on Start having run first. Every soldier is addressed by its index in
 * C_Date.Instance.Soldiers, which also indexes the matching row in C_Date.Instance.Soldier_imgs.
 * The selection lives in theSelectSoldierNum, where -1 means nothing is selected. An upgrade
 * changes the soldier's stats, raises its costs and level, then refreshes the row and the detail
 * view.
 */
using UnityEngine;
using UnityEngine.UI;

public class C_pan_Soldier : MonoBehaviour
{
	private void Start()
	{
		this.firstSet();
	}

	private void firstSet()
	{
		// Copies each public inspector field into its static twin; the static methods only read
		// the static copies.
		Content_showSoldier = Content_showSoldier_public;
		Content_showSoldierInfo = Content_showSoldierInfo_public;
		img_aSoldier_perfab = img_aSoldier_perfab_public;
		ScrollView_soldierInfo = ScrollView_soldierInfo_public;
		// The loop bounds match the fixed lengths of info_txts (11) and info_imgs (2).
		for (int i = 0; i < 11; i++)
		{
			info_txts[i] = info_txts_public[i];
		}
		for (int i = 0; i < 2; i++)
		{
			info_imgs[i] = info_imgs_public[i];
		}
		// Starts with no selection, so Update does nothing until a row is clicked.
		theSelectSoldierNum = -1;
	}

	private void Update()
	{
		// While a soldier is selected, the detail text is rebuilt every frame so costs and colours
		// follow gold and resource changes. The list is also kept scrolled to that row: for index
		// 2, y = 280 + 2 * 160 = 600.
		if (theSelectSoldierNum != -1)
		{
			C_pan_Soldier.show_SoldierInfo(theSelectSoldierNum);
			Content_showSoldier.GetComponent<RectTransform>().anchoredPosition = new Vector2(-320f, 280 + theSelectSoldierNum * 160);
		}
	}

	/// <summary>
	/// Builds the row for a soldier that must already be the last entry of
	/// C_Date.Instance.Soldiers, because every call below uses Count - 1 as its index.
	/// </summary>
	public static void addSoldier(BaseSoldierClass who)
	{
		Image image = Instantiate<Image>(img_aSoldier_perfab);
		// One soldier, matched by name, gets a larger portrait raised 14 units; all others use a
		// 130x130 portrait at y 0.
		if (who.Name != "弗尔大帝")
		{
			image.transform.Find("img_pic").GetComponent<Image>().GetComponent<RectTransform>().sizeDelta = new Vector2(130f, 130f);
			image.transform.Find("img_pic").GetComponent<Image>().GetComponent<RectTransform>().localPosition = new Vector2(-233f, 0f);
		}
		else
		{
			image.transform.Find("img_pic").GetComponent<Image>().GetComponent<RectTransform>().sizeDelta = new Vector2(170f, 170f);
			image.transform.Find("img_pic").GetComponent<Image>().GetComponent<RectTransform>().localPosition = new Vector2(-233f, 14f);
		}
		image.transform.Find("img_pic").GetComponent<Image>().overrideSprite = SoldierSprite.whatSoldierSpriteUWant(who.Name);
		image.transform.Find("txt_name").GetComponent<Text>().text = LanguageUtils.GetTranslation("SoliderName/" + who.Name);
		image.transform.SetParent(Content_showSoldier.transform);
		image.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
		// The image must be appended before showSoldierDate, which reads Soldier_imgs at the same
		// index, so both lists stay aligned.
		C_Date.Instance.Soldier_imgs.Add(image);
		C_Server.toAttack(C_Date.Instance.Soldiers.Count - 1);
		C_pan_Soldier.showSoldierDate(C_Date.Instance.Soldiers.Count - 1);
		// Grows the scroll content by 160 per extra soldier: with 3 soldiers the height is 560 + 2
		// * 160 = 880.
		Content_showSoldier.GetComponent<RectTransform>().sizeDelta = new Vector2(640f, 560 + (C_Date.Instance.Soldiers.Count - 1) * 160);
		C_SpellSkill.toCheckSkill_start(C_Date.Instance.Soldiers.Count - 1);
	}

	/// <summary>
	/// Refreshes one row's level, attack and attack interval. ATK uses "N0" grouping, so 1234567
	/// shows as "1,234,567".
	/// </summary>
	public static void showSoldierDate(int wherex)
	{
		Image image = C_Date.Instance.Soldier_imgs[wherex];
		image.transform.Find("txt_lv_num").GetComponent<Text>().text = C_Date.Instance.Soldiers[wherex].LV.ToString();
		image.transform.Find("txt_atk_num").GetComponent<Text>().text = string.Format("{0:N0}", C_Date.Instance.Soldiers[wherex].ATK);
		image.transform.Find("txt_attcd_num").GetComponent<Text>().text = C_Date.Instance.Soldiers[wherex].AttCD.ToString() + LanguageUtils.GetTranslation("秒");
		BaseSoldierClass baseSoldierClass = C_Date.Instance.Soldiers[wherex];
		// The row lists only skills whose unlock level the soldier has reached, in slot order 0 to
		// 3, each name in brackets. Null slots are skipped.
		string text = "";
		if (baseSoldierClass.Skills[0] != null && baseSoldierClass.LV >= baseSoldierClass.Skills[0].UnlockLV)
		{
			text = text + "[" + LanguageUtils.GetTranslation("SkillName/" + baseSoldierClass.Skills[0].SkillName) + "]";
		}
		if (baseSoldierClass.Skills[1] != null && baseSoldierClass.LV >= baseSoldierClass.Skills[1].UnlockLV)
		{
			text = text + "[" + LanguageUtils.GetTranslation("SkillName/" + baseSoldierClass.Skills[1].SkillName) + "]";
		}
		if (baseSoldierClass.Skills[2] != null && baseSoldierClass.LV >= baseSoldierClass.Skills[2].UnlockLV)
		{
			text = text + "[" + LanguageUtils.GetTranslation("SkillName/" + baseSoldierClass.Skills[2].SkillName) + "]";
		}
		if (baseSoldierClass.Skills[3] != null && baseSoldierClass.LV >= baseSoldierClass.Skills[3].UnlockLV)
		{
			text = text + "[" + LanguageUtils.GetTranslation("SkillName/" + baseSoldierClass.Skills[3].SkillName) + "]";
		}
		image.transform.Find("txt_skills").GetComponent<Text>().text = text;
	}

	/// <summary>
	/// Toggles the detail view. With nothing selected, the clicked row becomes the selection. With
	/// something already selected, any click closes the view, whichever row was clicked.
	/// </summary>
	public static void click_soldier(GameObject xGB)
	{
		if (theSelectSoldierNum == -1)
		{
			// The row is identified by its displayed translated name, not by its position in the
			// hierarchy.
			theSelectSoldierNum = C_pan_Soldier.getTheSoldierNum(xGB);
			C_pan_Soldier.show_SoldierInfo(theSelectSoldierNum);
			ScrollView_soldierInfo.gameObject.SetActive(true);
			Content_showSoldier.GetComponent<RectTransform>().anchoredPosition = new Vector2(-320f, 280 + theSelectSoldierNum * 160);
			return;
		}
		ScrollView_soldierInfo.gameObject.SetActive(false);
		theSelectSoldierNum = -1;
	}

	/// <summary>
	/// Closes the detail view and clears the selection, the same as the static
	/// click_TopBtn_HaveToDo_soldier.
	/// </summary>
	public void click_ScrollView_soldierInfo()
	{
		ScrollView_soldierInfo.gameObject.SetActive(false);
		theSelectSoldierNum = -1;
	}

	public static void click_TopBtn_HaveToDo_soldier()
	{
		ScrollView_soldierInfo.gameObject.SetActive(false);
		theSelectSoldierNum = -1;
	}

	/// <summary>
	/// Fills the detail panel for soldier x. It also tells C_JinHua which entry of the fixed roster
	/// table this soldier is, using the name lookup.
	/// </summary>
	private static void show_SoldierInfo(int x)
	{
		BaseSoldierClass baseSoldierClass = C_Date.Instance.Soldiers[x];
		C_JinHua.theSelectSoldier = C_pan_Soldier.getTheSoldierNumInAllSoldier(baseSoldierClass.Name);
		info_txts[0].text = LanguageUtils.GetTranslation("SoliderDesc/" + baseSoldierClass.Description);
		info_txts[1].text = LanguageUtils.GetTranslation("升级攻击力 等级") + " " + baseSoldierClass.AddATK_LV.ToString();
		info_txts[2].text = LanguageUtils.GetTranslation("攻击力") + " + " + baseSoldierClass.AddHowATK.ToString();
		// The "0,0" custom format groups thousands and keeps at least two digits, so 5 shows as
		// "05" and 1234 as "1,234". A cost turns red when the player holds less than it.
		info_txts[3].text = string.Format("{0:0,0}", baseSoldierClass.costGold_AddATK);
		if ((long)C_Date.Instance.Gold < baseSoldierClass.costGold_AddATK)
		{
			info_txts[3].GetComponent<Text>().color = Color.red;
		}
		else
		{
			info_txts[3].GetComponent<Text>().color = Color.black;
		}
		info_txts[5].text = LanguageUtils.GetTranslation("升级攻击速度 等级") + " " + baseSoldierClass.costAttCD_LV.ToString();
		// Shows the attack-interval cut of the next speed upgrade, 1% of AttCD truncated to 4
		// decimals: AttCD 1.5 shows "-0.015".
		info_txts[6].text = LanguageUtils.GetTranslation("攻击间隔") + " -" + C_pan_Soldier.theFourLittleNum((double)baseSoldierClass.AttCD * 0.01).ToString() + LanguageUtils.GetTranslation("秒");
		info_txts[7].text = string.Format("{0:0,0}", baseSoldierClass.costGold_costAttCD);
		if ((long)C_Date.Instance.Gold < baseSoldierClass.costGold_costAttCD)
		{
			info_txts[7].GetComponent<Text>().color = Color.red;
		}
		else
		{
			info_txts[7].GetComponent<Text>().color = Color.black;
		}
		// A ziYuan of 6 or more means no extra resource cost, so both resource icons are hidden
		// and their cost texts are left unchanged.
		if (baseSoldierClass.ziYuan >= 6)
		{
			info_imgs[0].gameObject.SetActive(false);
			info_imgs[1].gameObject.SetActive(false);
		}
		else
		{
			info_imgs[0].GetComponent<Image>().overrideSprite = ZiYuanSprite.ZiYuanSprites[baseSoldierClass.ziYuan];
			info_imgs[1].GetComponent<Image>().overrideSprite = ZiYuanSprite.ZiYuanSprites[baseSoldierClass.ziYuan];
			info_txts[4].text = string.Format("{0:0,0}", baseSoldierClass.costZiYuan_AddATK);
			info_txts[8].text = string.Format("{0:0,0}", baseSoldierClass.costZiYuan_costAttCD);
			info_imgs[0].gameObject.SetActive(true);
			info_imgs[1].gameObject.SetActive(true);
			if ((long)C_Date.Instance.ZiYuans[baseSoldierClass.ziYuan] < baseSoldierClass.costZiYuan_AddATK)
			{
				info_txts[4].GetComponent<Text>().color = Color.red;
			}
			else
			{
				info_txts[4].GetComponent<Text>().color = Color.black;
			}
			if ((long)C_Date.Instance.ZiYuans[baseSoldierClass.ziYuan] < baseSoldierClass.costZiYuan_costAttCD)
			{
				info_txts[8].GetComponent<Text>().color = Color.red;
			}
			else
			{
				info_txts[8].GetComponent<Text>().color = Color.black;
			}
		}
		// Unlike the row summary, the detail text lists every non-null skill. Locked ones get a
		// coloured rich-text note with their unlock level, and entries are separated by a blank
		// line.
		string text = "";
		if (baseSoldierClass.Skills[0] != null)
		{
			text = "[" + LanguageUtils.GetTranslation("SkillName/" + baseSoldierClass.Skills[0].SkillName) + "]";
			if (baseSoldierClass.LV < baseSoldierClass.Skills[0].UnlockLV)
			{
				text = text + "(<color=#A0522D>" + LanguageUtils.GetTranslation("等级") + baseSoldierClass.Skills[0].UnlockLV.ToString() + LanguageUtils.GetTranslation("解锁") + "</color>)";
			}
			text = text + "\n" + LanguageUtils.GetTranslation("SkillDesc/" + baseSoldierClass.Skills[0].SkillDescription);
		}
		if (baseSoldierClass.Skills[1] != null)
		{
			text += "\n\n";
			text = text + "[" + LanguageUtils.GetTranslation("SkillName/" + baseSoldierClass.Skills[1].SkillName) + "]";
			if (baseSoldierClass.LV < baseSoldierClass.Skills[1].UnlockLV)
			{
				text = text + "(<color=#A0522D>" + LanguageUtils.GetTranslation("等级") + baseSoldierClass.Skills[1].UnlockLV.ToString() + LanguageUtils.GetTranslation("解锁") + "</color>)";
			}
			text = text + "\n" + LanguageUtils.GetTranslation("SkillDesc/" + baseSoldierClass.Skills[1].SkillDescription);
		}
		if (baseSoldierClass.Skills[2] != null)
		{
			text += "\n\n";
			text = text + "[" + LanguageUtils.GetTranslation("SkillName/" + baseSoldierClass.Skills[2].SkillName) + "]";
			if (baseSoldierClass.LV < baseSoldierClass.Skills[2].UnlockLV)
			{
				text = text + "(<color=#A0522D>" + LanguageUtils.GetTranslation("等级") + baseSoldierClass.Skills[2].UnlockLV.ToString() + LanguageUtils.GetTranslation("解锁") + "</color>)";
			}
			text = text + "\n" + LanguageUtils.GetTranslation("SkillDesc/" + baseSoldierClass.Skills[2].SkillDescription);
		}
		if (baseSoldierClass.Skills[3] != null)
		{
			text += "\n\n";
			text = text + "[" + LanguageUtils.GetTranslation("SkillName/" + baseSoldierClass.Skills[3].SkillName) + "]";
			if (baseSoldierClass.LV < baseSoldierClass.Skills[3].UnlockLV)
			{
				text = text + "(<color=#A0522D>" + LanguageUtils.GetTranslation("等级") + baseSoldierClass.Skills[3].UnlockLV.ToString() + LanguageUtils.GetTranslation("解锁") + "</color>)";
			}
			text = text + "\n" + LanguageUtils.GetTranslation("SkillDesc/" + baseSoldierClass.Skills[3].SkillDescription);
		}
		info_txts[9].text = text;
	}

	/// <summary>
	/// Walks the soldiers in order and returns the first whose translated name equals the row's
	/// name text. If none match, it logs an error and falls back to index 0.
	/// </summary>
	private static int getTheSoldierNum(GameObject xGB)
	{
		string text = xGB.transform.Find("txt_name").GetComponent<Text>().text;
		int result = -1;
		for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
		{
			if (text.Equals(LanguageUtils.GetTranslation("SoliderName/" + C_Date.Instance.Soldiers[i].Name)))
			{
				result = i;
				break;
			}
		}
		if (result == -1)
		{
			Debug.LogError("!!!");
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Maps a soldier name to a fixed index from 0 to 41. Any name not in the table yields -1.
	/// </summary>
	private static int getTheSoldierNumInAllSoldier(string tSoldierName)
	{
		int result = -1;
		switch (tSoldierName)
		{
		case "初级士兵":
			result = 0;
			break;
		case "厨子战士":
			result = 1;
			break;
		case "女弓手":
			result = 2;
			break;
		case "女刀客":
			result = 3;
			break;
		case "鹿战士":
			result = 4;
			break;
		case "猴子战士":
			result = 5;
			break;
		case "精怪战士":
			result = 6;
			break;
		case "精怪火术士":
			result = 7;
			break;
		case "皇家侍卫":
			result = 8;
			break;
		case "人马射手":
			result = 9;
			break;
		case "烟雾战士":
			result = 10;
			break;
		case "皇家骑士":
			result = 11;
			break;
		case "小人火剑士":
			result = 12;
			break;
		case "小人冰魂使":
			result = 13;
			break;
		case "小人风战士":
			result = 14;
			break;
		case "小人魔导士":
			result = 15;
			break;
		case "疾忍者":
			result = 16;
			break;
		case "鸦天狗":
			result = 17;
			break;
		case "赤恶鬼":
			result = 18;
			break;
		case "柳剑客":
			result = 19;
			break;
		case "天使战士":
			result = 20;
			break;
		case "丰收天使":
			result = 21;
			break;
		case "熔岩魔像":
			result = 22;
			break;
		case "夜剑客":
			result = 23;
			break;
		case "惩戒天使":
			result = 24;
			break;
		case "大法师":
			result = 25;
			break;
		case "传说剑卫":
			result = 26;
			break;
		case "冰霜女皇":
			result = 27;
			break;
		case "圣天使":
			result = 28;
			break;
		case "冰之女儿":
			result = 29;
			break;
		case "八岐大蛇":
			result = 30;
			break;
		case "时之魔神":
			result = 31;
			break;
		case "远古龙鲨":
			result = 32;
			break;
		case "万之恶魔":
			result = 33;
			break;
		case "神鸡":
			result = 34;
			break;
		case "蓝幼龙":
			result = 35;
			break;
		case "白龙驹":
			result = 36;
			break;
		case "弗尔大帝":
			result = 37;
			break;
		case "远古火鸟":
			result = 38;
			break;
		case "猫商人":
			result = 39;
			break;
		case "解封魔女":
			result = 40;
			break;
		case "巫之魔神":
			result = 41;
			break;
		}
		return result;
	}

	/// <summary>
	/// Raises the overall level by one and lets C_SpellSkill react. It is called by both upgrade
	/// paths, so LV counts attack and speed upgrades together.
	/// </summary>
	private static void LvUP(int x)
	{
		BaseSoldierClass baseSoldierClass = C_Date.Instance.Soldiers[x];
		baseSoldierClass.LV++;
		C_SpellSkill.toCheckSkill_LvUp(x);
		C_SpellSkill.toCheckSkill_LvUp_common(x);
		// Level 50 doubles both ATK and its per-upgrade gain: ATK 100 with gain 10 becomes 200
		// with gain 20.
		if (baseSoldierClass.LV == 50)
		{
			baseSoldierClass.ATK += baseSoldierClass.ATK;
			baseSoldierClass.AddHowATK += baseSoldierClass.AddHowATK;
		}
		// Level 75 cuts the interval by 20%, truncated to 4 decimals and floored at 0.02: AttCD
		// 1.0 becomes 0.8. Level 100 applies both bonuses again.
		if (baseSoldierClass.LV == 75)
		{
			baseSoldierClass.AttCD -= C_pan_Soldier.theFourLittleNum((double)baseSoldierClass.AttCD * 0.2);
			if (baseSoldierClass.AttCD < 0.02)
			{
				baseSoldierClass.AttCD = 0.02;
			}
		}
		if (baseSoldierClass.LV == 100)
		{
			baseSoldierClass.ATK += baseSoldierClass.ATK;
			baseSoldierClass.AddHowATK += baseSoldierClass.AddHowATK;
			baseSoldierClass.AttCD -= C_pan_Soldier.theFourLittleNum((double)baseSoldierClass.AttCD * 0.2);
			if (baseSoldierClass.AttCD < 0.02)
			{
				baseSoldierClass.AttCD = 0.02;
			}
		}
	}

	/// <summary>
	/// Repeats the paid attack upgrade up to Soldier_ShengJiBeiShu times, stopping at the first
	/// attempt that fails, so partial batches are possible.
	/// </summary>
	public void click_upATK()
	{
		for (int i = 0; i < C_Date.Instance.Soldier_ShengJiBeiShu; i++)
		{
			if (!this.click_upATK_two())
			{
				return;
			}
		}
	}

	/// <summary>
	/// Returns true only when one attack upgrade was paid for and applied. The ATK cap check comes
	/// before the cost check.
	/// </summary>
	public bool click_upATK_two()
	{
		if (theSelectSoldierNum == -1)
		{
			return false;
		}
		BaseSoldierClass baseSoldierClass = C_Date.Instance.Soldiers[theSelectSoldierNum];
		if (baseSoldierClass.ATK >= 9000000000000000000L)
		{
			C_Client.show_littleNews("攻击力已达极限，不能再升级！");
			return false;
		}
		// When funds are short, the message names each missing currency: gold, then the resource
		// from returnTheZiYuanName. Nothing is deducted in that case.
		if ((long)C_Date.Instance.Gold < baseSoldierClass.costGold_AddATK || (long)C_Date.Instance.ZiYuans[baseSoldierClass.ziYuan] < baseSoldierClass.costZiYuan_AddATK)
		{
			string text = "";
			if ((long)C_Date.Instance.Gold < baseSoldierClass.costGold_AddATK)
			{
				text += "金币 ";
			}
			if ((long)C_Date.Instance.ZiYuans[baseSoldierClass.ziYuan] < baseSoldierClass.costZiYuan_AddATK)
			{
				text += C_pan_Soldier.returnTheZiYuanName(baseSoldierClass.ziYuan);
			}
			text += "不足。";
			C_Client.show_littleNews(text);
			return false;
		}
		C_Client.cost_Gold(baseSoldierClass.costGold_AddATK);
		// Resource stock is only deducted for ziYuan 0 to 5, matching the hidden cost display for
		// higher values.
		if (baseSoldierClass.ziYuan < 6)
		{
			C_pan_ZiYuan.changeZiYuan(baseSoldierClass.ziYuan, -1L * baseSoldierClass.costZiYuan_AddATK);
		}
		C_pan_Soldier.upATK(theSelectSoldierNum);
		C_pan_Soldier.show_SoldierInfo(theSelectSoldierNum);
		return true;
	}

	/// <summary>
	/// Entry point that applies an attack upgrade without checking or charging any cost.
	/// </summary>
	public static void to_upATK(int x)
	{
		C_pan_Soldier.upATK(x);
	}

	/// <summary>
	/// Applies one attack upgrade. The sum must stay below 9e18 and above 0, and a long that
	/// overflows wraps negative, so the positive check also catches overflow and pins ATK to the
	/// cap.
	/// </summary>
	private static void upATK(int x)
	{
		BaseSoldierClass baseSoldierClass = C_Date.Instance.Soldiers[x];
		if (baseSoldierClass.ATK + baseSoldierClass.AddHowATK < 9000000000000000000L && baseSoldierClass.ATK + baseSoldierClass.AddHowATK > 0L)
		{
			baseSoldierClass.ATK += baseSoldierClass.AddHowATK;
		}
		else
		{
			baseSoldierClass.ATK = 9000000000000000000L;
		}
		baseSoldierClass.AddATK_LV++;
		C_pan_Soldier.UpLvAddCost(x);
		if (baseSoldierClass.ziYuan < 6)
		{
			// Each resource cost grows by 6.5%, truncated, but by at least 1: 100 becomes 106, and
			// 10 becomes 11 because 0.65 truncates to 0.
			long addCostZiYuan_AddATK = (long)(baseSoldierClass.costZiYuan_AddATK * 0.065);
			if (addCostZiYuan_AddATK <= 0L)
			{
				addCostZiYuan_AddATK = 1L;
			}
			long addCostZiYuan_costAttCD = (long)(baseSoldierClass.costZiYuan_costAttCD * 0.065);
			if (addCostZiYuan_costAttCD <= 0L)
			{
				addCostZiYuan_costAttCD = 1L;
			}
			baseSoldierClass.costZiYuan_AddATK += addCostZiYuan_AddATK;
			baseSoldierClass.costZiYuan_costAttCD += addCostZiYuan_costAttCD;
		}
		C_SpellSkill.toCheckSkill_ATKLvUp(x);
		C_SpellSkill.toCheckSkill_ATKLvUp_common(x);
		C_pan_Soldier.LvUP(x);
		// Every fifth attack upgrade raises the gain by half, truncated: 10 becomes 15. For a gain
		// of 1 the half truncates to 0, and the follow-up check, made on the updated value, adds 1
		// instead, giving 2.
		if (baseSoldierClass.AddATK_LV % 5 == 0)
		{
			baseSoldierClass.AddHowATK += (long)(baseSoldierClass.AddHowATK * 0.5);
			if ((long)(baseSoldierClass.AddHowATK * 0.5) <= 0L)
			{
				baseSoldierClass.AddHowATK += 1L;
			}
		}
		C_pan_Soldier.showSoldierDate(x);
	}

	/// <summary>
	/// Repeats the paid speed upgrade up to Soldier_ShengJiBeiShu times, stopping at the first
	/// failure.
	/// </summary>
	public void click_Up_costAttCD()
	{
		for (int i = 0; i < C_Date.Instance.Soldier_ShengJiBeiShu; i++)
		{
			if (!this.click_Up_costAttCD_two())
			{
				return;
			}
		}
	}

	public bool click_Up_costAttCD_two()
	{
		if (theSelectSoldierNum == -1)
		{
			return false;
		}
		BaseSoldierClass baseSoldierClass = C_Date.Instance.Soldiers[theSelectSoldierNum];
		// Refuses once the interval is at its 0.02 floor, which upAttCD and LvUP never go below.
		if (baseSoldierClass.AttCD <= 0.02)
		{
			C_Client.show_littleNews("攻击速度已达极限，不能再升级！");
			return false;
		}
		if ((long)C_Date.Instance.Gold < baseSoldierClass.costGold_costAttCD || (long)C_Date.Instance.ZiYuans[baseSoldierClass.ziYuan] < baseSoldierClass.costZiYuan_costAttCD)
		{
			string text = "";
			if ((long)C_Date.Instance.Gold < baseSoldierClass.costGold_costAttCD)
			{
				text += "金币 ";
			}
			if ((long)C_Date.Instance.ZiYuans[baseSoldierClass.ziYuan] < baseSoldierClass.costZiYuan_costAttCD)
			{
				text += C_pan_Soldier.returnTheZiYuanName(baseSoldierClass.ziYuan);
			}
			text += "不足。";
			C_Client.show_littleNews(text);
			return false;
		}
		C_Client.cost_Gold(baseSoldierClass.costGold_costAttCD);
		if (baseSoldierClass.ziYuan < 6)
		{
			C_pan_ZiYuan.changeZiYuan(baseSoldierClass.ziYuan, -1L * baseSoldierClass.costZiYuan_costAttCD);
		}
		C_pan_Soldier.upAttCD(theSelectSoldierNum);
		C_pan_Soldier.show_SoldierInfo(theSelectSoldierNum);
		return true;
	}

	public static void to_upAttCD(int x)
	{
		C_pan_Soldier.upAttCD(x);
	}

	/// <summary>
	/// Each speed upgrade removes 1% of the current interval, truncated to 4 decimals. The steps
	/// therefore shrink: 1.5 becomes 1.485, then 1.4702.
	/// </summary>
	private static void upAttCD(int x)
	{
		BaseSoldierClass baseSoldierClass = C_Date.Instance.Soldiers[x];
		baseSoldierClass.AttCD -= C_pan_Soldier.theFourLittleNum((double)baseSoldierClass.AttCD * 0.01);
		if (baseSoldierClass.AttCD < 0.02)
		{
			baseSoldierClass.AttCD = 0.02;
		}
		baseSoldierClass.costAttCD_LV++;
		C_pan_Soldier.UpLvAddCost(x);
		if (baseSoldierClass.ziYuan < 6)
		{
			long addCostZiYuan_AddATK = (long)(baseSoldierClass.costZiYuan_AddATK * 0.065);
			if (addCostZiYuan_AddATK <= 0L)
			{
				addCostZiYuan_AddATK = 1L;
			}
			long addCostZiYuan_costAttCD = (long)(baseSoldierClass.costZiYuan_costAttCD * 0.065);
			if (addCostZiYuan_costAttCD <= 0L)
			{
				addCostZiYuan_costAttCD = 1L;
			}
			baseSoldierClass.costZiYuan_AddATK += addCostZiYuan_AddATK;
			baseSoldierClass.costZiYuan_costAttCD += addCostZiYuan_costAttCD;
		}
		C_SpellSkill.toCheckSkill_AttCDLvUp(x);
		C_SpellSkill.toCheckSkill_AttCDLvUp_common(x);
		C_pan_Soldier.LvUP(x);
		C_pan_Soldier.showSoldierDate(x);
	}

	/// <summary>
	/// Truncates toward zero at 4 decimal places by scaling to an int: 0.123456 becomes 1234, then
	/// 0.1234.
	/// </summary>
	private static double theFourLittleNum(double anum)
	{
		int num = (int)(anum * 10000.0);
		return num * 0.0001;
	}

	/// <summary>
	/// Both gold costs grow by 15%, truncated, after either kind of upgrade: 100 becomes 115. A sum
	/// at or above 9e18, or one that wrapped negative, pins the cost to 9e18.
	/// </summary>
	private static void UpLvAddCost(int x)
	{
		BaseSoldierClass baseSoldierClass = C_Date.Instance.Soldiers[x];
		long addCostGold_AddATK = (long)(baseSoldierClass.costGold_AddATK * 0.15);
		if (baseSoldierClass.costGold_AddATK + addCostGold_AddATK < 9000000000000000000L && baseSoldierClass.costGold_AddATK + addCostGold_AddATK >= 0L)
		{
			baseSoldierClass.costGold_AddATK += addCostGold_AddATK;
		}
		else
		{
			baseSoldierClass.costGold_AddATK = 9000000000000000000L;
		}
		long addCostGold_costAttCD = (long)(baseSoldierClass.costGold_costAttCD * 0.15);
		if (baseSoldierClass.costGold_costAttCD + addCostGold_costAttCD < 9000000000000000000L && baseSoldierClass.costGold_costAttCD + addCostGold_costAttCD >= 0L)
		{
			baseSoldierClass.costGold_costAttCD += addCostGold_costAttCD;
			return;
		}
		baseSoldierClass.costGold_costAttCD = 9000000000000000000L;
	}

	/// <summary>
	/// Gives the display name of resource 0 to 5 for shortage messages. Any other value yields an
	/// empty string.
	/// </summary>
	private static string returnTheZiYuanName(int x)
	{
		string result = "";
		switch (x)
		{
		case 0:
			result = "面包";
			break;
		case 1:
			result = "钢铁";
			break;
		case 2:
			result = "冰霜";
			break;
		case 3:
			result = "烈焰";
			break;
		case 4:
			result = "魔能";
			break;
		case 5:
			result = "神圣";
			break;
		}
		return result;
	}

	/// <summary>
	/// Adds an arbitrary amount to ATK with the same cap rule as upATK: any sum not strictly
	/// between 0 and 9e18 sets ATK to the cap. It refreshes only the row, not the detail panel.
	/// </summary>
	public static void public_addATK(int who, long addHow)
	{
		BaseSoldierClass baseSoldierClass = C_Date.Instance.Soldiers[who];
		if (baseSoldierClass.ATK + addHow < 9000000000000000000L && baseSoldierClass.ATK + addHow > 0L)
		{
			baseSoldierClass.ATK += addHow;
		}
		else
		{
			baseSoldierClass.ATK = 9000000000000000000L;
		}
		C_pan_Soldier.showSoldierDate(who);
	}

	/// <summary>
	/// Each public field below is assigned in the inspector and copied into its static counterpart
	/// in firstSet.
	/// </summary>
	public GameObject Content_showSoldier_public;

	private static GameObject Content_showSoldier;

	public GameObject Content_showSoldierInfo_public;

	private static GameObject Content_showSoldierInfo;

	public Image img_aSoldier_perfab_public;

	private static Image img_aSoldier_perfab;

	public GameObject ScrollView_soldierInfo_public;

	private static GameObject ScrollView_soldierInfo;

	/// <summary>
	/// Detail-panel texts by slot. Slots 0 to 3 and 5 to 7 show description, upgrade labels and
	/// gold costs, 4 and 8 show resource costs, and 9 shows the skill list.
	/// </summary>
	private static Text[] info_txts = new Text[11];

	public Text[] info_txts_public = new Text[11];

	/// <summary>
	/// The two resource-cost icons, one beside each upgrade's resource price.
	/// </summary>
	private static Image[] info_imgs = new Image[2];

	public Image[] info_imgs_public = new Image[2];

	/// <summary>
	/// Index into C_Date.Instance.Soldiers of the soldier shown in the detail view, or -1 when the
	/// view is closed.
	/// </summary>
	public static int theSelectSoldierNum = -1;
}
