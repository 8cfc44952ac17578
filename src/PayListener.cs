/*
 * Stores the pending payment order id in ObscuredPrefs and polls the Bmob pay REST endpoint to
 * confirm it. Start finds the Toast object and starts a loop that launches CheckOrder every 10
 * seconds, and a success callback launches one at once. CheckOrder reads the stored id, passes the
 * trimmed body to IAPController.ProcessPurchase when the state is SUCCESS, then clears the id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class PayListener : MonoBehaviour {
	private const string orderName = "OrderId";
	public GameObject toastText;

	// Use this for initialization
	void Start () {
		toastText = GameObject.Find ("Toast");
		StartCoroutine(CheckOrder0());
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Saving the id lets the polling loop confirm the order even if the success callback never
	/// arrives.
	/// </summary>
	void OnPay_OrderId(string orderId)
	{
		toast ("OrderId = "+orderId);
		ObscuredPrefs.SetString (PayListener.orderName, orderId);
	}
	
	void OnPay_Succeed(string s)
	{
		toast ("Pay Succeed = "+s);
		C_Client.show_littleNews ("支付成功！");
		StartCoroutine (CheckOrder());
	}
	
	void OnPay_Fail(string reason)
	{
		toast ("Pay Fail, " + reason);
		C_Client.show_littleNews ("支付失败：" + reason);
	}

	void toast(string s) {
		print (s);
		if (toastText) {
			Text t = toastText.GetComponent<Text>();
			t.text = t.text + s + "\n";
		}
	}

	void OnQuery_Succeed(string state)
	{
		toast ("Query Succeed,state is"+state);
	}
	
	void OnQuery_Fail(string reason)
	{
		toast ("Query Fail, " + reason);
	}

	IEnumerator CheckOrder0() {
		StartCoroutine (CheckOrder ());
		yield return new WaitForSeconds (10);
		// Starts a new coroutine for the next cycle instead of looping inside this one.
		StartCoroutine (CheckOrder0 ());
	}

	IEnumerator CheckOrder()
	{
		String orderId = ObscuredPrefs.GetString (PayListener.orderName);
		// An empty id means no order is pending.
		if (orderId == null || orderId.Length == 0) {
			yield break;
		}

		Dictionary<String, String> JsonDic = new Dictionary<String, String> ();
		JsonDic.Add ("X-Bmob-Application-Id", "YOUR_BMOB_APPLICATION_ID");
		JsonDic.Add ("X-Bmob-REST-API-Key", "YOUR_BMOB_REST_API_KEY");
		JsonDic.Add ("Content-Type", "application/json");
		
		WWW www = new WWW ("https://api.bmob.cn/1/pay/" + orderId, null, JsonDic);

		yield return www;
		if (www.error != null) {
			Debug.LogError(www.error);
			yield break;
		}

		Debug.Log ("CheckOrder result:" + www.text);
		Hashtable res  = (Hashtable)MiniJSON.jsonDecode(www.text);			
		if (res == null || res.Count <= 0) {
			yield break;
		}

		String trade_state = Convert.ToString (res ["trade_state"]);
		String name = Convert.ToString (res ["body"]);

		if (trade_state.Trim ().Equals ("SUCCESS")) {
			IAPController.ProcessPurchase (name.Trim());
		} else {
			C_Client.show_littleNews ("订单未支付！");
		}
		
		// Both paid and unpaid results clear the id, so an unpaid order is checked only once,
		// while network or empty-response failures exit early and leave it for the next poll.
		ObscuredPrefs.SetString (PayListener.orderName, String.Empty);
	}
}
