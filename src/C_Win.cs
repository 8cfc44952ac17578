/*
 * Plays the victory sequence. Start either shatters the boss into an 8×8 grid of pieces, flies
 * them off and reaches the end panel after about 4.1 seconds, or goes straight to the end panel.
 * The path depends on C_Date.Instance.haveShangChuanPaiHang. On the first path, showGameEnd also
 * sends three leaderboard records and saves. A separate dialogue chain alternates speech bubbles
 * between two images and then opens the same end panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;

/// <summary>
/// End screen after the boss falls: shatters the boss into 64 pieces, then shows play time and a
/// score derived from it, reporting leaderboards only while C_Date.Instance.haveShangChuanPaiHang is 0.
/// </summary>
public class C_Win : MonoBehaviour
{
	public Canvas canvas_main_public;
	public Image img_background;
	public Image img_background_perfab;//VS update:游戏结束界面背景
	public Image theBreakBoss_image_perfab;
	public Sprite[] theBreakBoss_sprite = new Sprite[64];	//碎片图片列表
	public Text txt_DeFen;
	public Text txt_GameTime;
	public Image img_long1;
	public Image img_long2;
	public Image img_shuoHua_perfab;
	private List<Image> theBreakBoss = new List<Image>();	//存碎片UI的列表

	public static bool isReStartGame = false;
	
	private long GameDeFen;
	private long ZuiQiangSoldier;
	private long armyDPS;
	void Start()
	{
		if((int)C_Date.Instance.haveShangChuanPaiHang == 0){
			// The pieces must exist before the 2-second wait, because all_theBreakBossFly reads
			// them by index from theBreakBoss.
			firstSet();

			//等2秒播放碎片爆炸移动
			Timer.Wait(2, () =>{  
			all_theBreakBossFly();
			});
		}else{
			showGameEnd();
		}
	}

	private void firstSet(){
		for(int i=0; i<64; i++){
			Image aNew = Instantiate(theBreakBoss_image_perfab);
			aNew.transform.SetParent(img_background.transform);
			aNew.GetComponent<Image>().overrideSprite = theBreakBoss_sprite[i];
			
			RectTransform aNew_RT = aNew.GetComponent<RectTransform>();
			// Column is i % 8 and row is i / 8. For example, i=10 gives column 2, row 1, so x =
			// -189+108 = -81 and y = -539.875+56.25 = -483.625.
			float x = -189 + i % 8 * 54;
			float y = -539.875f + i / 8 * 56.25f;
			aNew_RT.localScale = new Vector2(1,1);
			aNew_RT.anchoredPosition = new Vector2(x,y);

			// Random.Range on ints excludes the upper bound, so the scale lands in 0.6–1.4 in
			// steps of 0.1.
			float SizeAnew = (float)(Random.Range(6,15) * 0.1);
			aNew_RT.DOScale(new Vector3(SizeAnew, SizeAnew, 1), 2.5f);//随机缩小
			theBreakBoss.Add(aNew);
		}
	}
	//用于帝陨龙死亡时，将碎片飞行动画
	private void all_theBreakBossFly(){
		for(int i=0; i< 64; i++){
			theBreakBossFly(i);

		}	
		//等碎片飞完播放结束画面
		Timer.Wait(2.1f, () =>{  
			showGameEnd();
		});
	}

	//让碎片飞起来移动的方法
	private void theBreakBossFly(int x){
		float posX = theBreakBoss[x].gameObject.transform.localPosition.x;
		float posY = theBreakBoss[x].gameObject.transform.localPosition.y;
		RectTransform aNew_RT = theBreakBoss[x].GetComponent<RectTransform>();
		// This equals posX + (2c−8)·300 for column c. Column 0 moves 2400 left, column 4 moves 0,
		// and column 7 moves 1800 right.
		float aNewX = posX-(8-x%8)*300+x%8*300;
		// Row r moves by −((4−r)·800−400). Row 0 drops 2800, row 3 drops 400, row 4 rises 400, and
		// row 7 rises 2800.
		float aNewY = posY+(-1)*((4-x/8)*800-400);
		aNew_RT.DOLocalMove(new Vector3(aNewX,aNewY), 1.0F);

		//动画播完，从游戏table上删除
		Destroy(theBreakBoss[x].gameObject, 2);
	}
	
	//游戏结束画面
	private void showGameEnd(){
		//加载游戏结束界面上的值

		if((int)C_Date.Instance.haveShangChuanPaiHang == 0){
			getPHB();

			//先进行一次存档，排行榜后面的得分非常容易出错
			C_SaveLoad.toSaveGame();
		}
		txt_GameTime.text = C_Date.Instance.GameTime.ToString();
		// This uses the same formula as getPHB, so the displayed score matches the uploaded one.
		// For example, GameTime 3600 gives 876000.
		GameDeFen = (long)(3153600000.0/(int)C_Date.Instance.GameTime);
		txt_DeFen.text = GameDeFen.ToString();
		img_background_perfab.gameObject.SetActive(true);
	}

	//上传排行榜
	private void getPHB()
	{
		GameDeFen = (long)(3153600000.0/(int)C_Date.Instance.GameTime);	
		
		NakamaManager.Instance.WriteLeaderboardRecordAsync("com.miraLin.daboss.PHBScore",GameDeFen); //分数总排行
		
		for( int i = 0 ; i < C_Date.Instance.Soldiers.Count ; i++ ){
			long SoldierD = (long)(C_Date.Instance.Soldiers[i].ATK / C_Date.Instance.Soldiers[i].AttCD);
			//防止超出
			if(SoldierD > 9000000000000000000 || SoldierD < 0){
				SoldierD = 9000000000000000000;
			}

			armyDPS += SoldierD;
			//防止超出
			if(armyDPS > 9200000000000000000 || armyDPS < 0){
				armyDPS = 9200000000000000000;
			}
			// ZuiQiangSoldier and armyDPS start at 0 and are not reset, so the totals assume
			// getPHB runs once per scene.
			if( ZuiQiangSoldier < SoldierD ){
				ZuiQiangSoldier = SoldierD;
			}
		}
		NakamaManager.Instance.WriteLeaderboardRecordAsync("com.miraLin.daboss.PHBsoldier",ZuiQiangSoldier); //最大ATK
		NakamaManager.Instance.WriteLeaderboardRecordAsync("com.miraLin.daboss.PHBarmy",armyDPS);//sum:atk/cd
	}
	
	//游戏结束画面点击继续
	public void reStartGame(){
		C_Date.Instance.TongGuanCiShu++;
		isReStartGame = true;
		// The static flag set above is the only value carried across this reload, apart from
		// C_Date.Instance.
		Application.LoadLevel("Scene_Main");
		
	}

	//播放结束剧情
	private void play_jvQing(){
		img_long1.gameObject.SetActive(true);
		img_long2.gameObject.SetActive(true);
		
		RectTransform RT_long1 = img_long1.GetComponent<RectTransform>();
		RectTransform RT_long2 = img_long2.GetComponent<RectTransform>();
		//等1秒，移动龙
		Timer.Wait(1, () => 
		{
			RT_long1.DOLocalMove(new Vector3(-156,213,0), 4);
			RT_long2.DOLocalMove(new Vector3(179,-100,0), 4);
			toShuoHua_jvQing(4, 0);            
		});
	}
	
	//每段对白
	private void toShuoHua_jvQing(float waitTime, int x){
		Timer.Wait(waitTime, () => 
		{
			string sayWhat = string.Empty;
			
			switch(x){
			case 0:
				sayWhat = "..帝陨龙被打倒了";
				toShuoHua_jvQing_longOne(sayWhat);
				break;
			case 1:
				sayWhat = "那个蠢货，他太仁慈了";
				toShuoHua_jvQing_longTwo(sayWhat);
				break;
			case 2:
				sayWhat = "他竟然是被他自己“创造”的生物打倒的";
				toShuoHua_jvQing_longOne(sayWhat);
				break;
			case 3:
				sayWhat = "他太爱他的“儿女”们了";
				toShuoHua_jvQing_longTwo(sayWhat);
				break;
			case 4:
				sayWhat = "真是愚蠢。我们对他的“儿女”们，没那么爱吧？";
				toShuoHua_jvQing_longOne(sayWhat);
				break;
			case 5:
				sayWhat = "那当然。";
				toShuoHua_jvQing_longTwo(sayWhat);
				break;
			case 6:
				sayWhat = "嘿嘿嘿...帝陨龙的“儿女”们，我来了，你们准备好了吗？";
				toShuoHua_jvQing_longOne(sayWhat);
				break;
			default:
				break;
			}
			
			//那每句台词的字数计算等待时间
			float zheGeShiJian = 3 + sayWhat.Length * 0.15f;
			if(x < 6){
				toShuoHua_jvQing(zheGeShiJian, x + 1);
			}else if(x == 6){
				Timer.Wait(waitTime, () => 
				{
					img_long1.gameObject.SetActive(false);
					img_long2.gameObject.SetActive(false);
					showGameEnd();
				});
			}
			
		});
	}
	
	//说左边的龙说台词
	private void toShuoHua_jvQing_longOne(string sayWhat){
		shuoHua_jvQing(0, 378, sayWhat);
	}
	//台词是右边的龙说的
	private void toShuoHua_jvQing_longTwo(string sayWhat){
		shuoHua_jvQing(0, -300, sayWhat);
	}
	
	//创建自己的打招呼方法
	private void shuoHua_jvQing(float wherex, float wherey, string sayWhat){
		
		//在场景中创建UI
		Image a_news = SimplePool.Spawn( img_shuoHua_perfab.gameObject ).GetComponent<Image> ();
		a_news.transform.SetParent(img_background.transform);
		a_news.transform.Find ("Text").GetComponent<Text> ().text = sayWhat;
		RectTransform RTa_news = a_news.GetComponent<RectTransform> ();
		RTa_news.localScale = new Vector2(1,1);
		RTa_news.anchoredPosition = new Vector2(wherex,wherey);
		RectTransform RTa_news_text = a_news.transform.Find ("Text").GetComponent<RectTransform> ();		
		StartCoroutine( newsTiao(RTa_news,RTa_news_text ));
		
		//对话要播放的时间
		float zheGeShiJian = 3 + sayWhat.Length * 0.15f;
		DG.Tweening.DOTween.Sequence().AppendInterval(zheGeShiJian).AppendCallback(() => {
			SimplePool.Despawn(a_news.gameObject);
		});
	}
	
	//带对话框有轻微抖动的携程
	IEnumerator newsTiao(RectTransform rt_img, RectTransform rt_text){
		// The coroutine restarts itself every 0.1 seconds and nudges both rects by −1, 0 or +1. It
		// stops only when a reference becomes null, not when the bubble is despawned.
		if(rt_img != null && rt_text != null){
			rt_img.DOLocalMove (new Vector3 (rt_img.anchoredPosition.x + Random.Range (-1, 2), 
		                               rt_img.anchoredPosition.y + Random.Range (-1, 2), 0), 0.1f);
			rt_text.DOLocalMove (new Vector3 (rt_text.anchoredPosition.x + Random.Range (-1, 2), 
		                                rt_text.anchoredPosition.y + Random.Range (-1, 2), 0), 0.1f);
			yield return new WaitForSeconds (0.1f);
			StartCoroutine (newsTiao (rt_img, rt_text));
		}
		
	}
}
