/*
 * Starts a payment through a static Java helper class for one of four coin packs, always with the
 * AliPay payment code. showPay selects a pack by index. BuyConsumable then passes the pack's text,
 * product ID and price string, along with the payment code and listenerName, to the helper's pay
 * method. hidePanel deactivates payPanel only when it is assigned.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class PayController_old : MonoBehaviour
{
    public GameObject payPanel;

    /// <summary>
    /// Payment codes are passed as the strings "0", "1" and "2".
    /// </summary>
    public static string AliPay = 0 + "";
    public static string WeChatPay = 1 + "";
    public static string QQPay = 2 + "";

    Consumer[] consumers;

    private int selectConsumer;

    public string listenerName = "IAPPanel";
    // Use this for initialization
    void Start()
    {
        initConsumer();
    }


    private void initConsumer()
    {
        // Here the name field holds the purchase text and desc holds the product ID. Prices are
        // fixed two-decimal strings such as "6.00".
        consumers = new Consumer[4];
        //第一个礼包
        consumers[0] = new Consumer("购买100幸运草。", IAPController.kProductIDConsumable, "6.00");
        //第二个礼包
        consumers[1] = new Consumer("购买200幸运草。(额外赠送30幸运草)", IAPController.kProductIDConsumable_two, "12.00");
        //第三个礼包
        consumers[2] = new Consumer("购买500幸运草。(额外赠送100幸运草)", IAPController.kProductIDConsumable_three, "30.00");
        //第四个礼包
        consumers[3] = new Consumer("购买1000幸运草。(额外赠送300幸运草)", IAPController.kProductIDConsumable_four, "60.00");
    }
    
    
    public void showPay(int index)
    {
        selectConsumer = index;
        // Every purchase goes through AliPay; this class never passes WeChatPay or QQPay.
        BuyConsumable(AliPay);
    }

    //关闭支付界面包括安卓
    public void hidePanel()
    {
        if (payPanel)
        {
            payPanel.SetActive(false);
        }
    }

    public void AndroidPayCall(string name, string desc, string price, string pay)
    {
        Debug.LogFormat("pay:{0},{1},{2},{3}", name, desc, price, pay);
        AndroidJavaClass ajc = new AndroidJavaClass("cn.bmob.pay.UnityHelper");
        //parameter 1. name; 2. desc; 3. price ; 4. payment code; 5. listener
        ajc.CallStatic("pay", name, desc, price, pay, listenerName);
    }

    public void BuyConsumable(string pay)
    {
        Consumer consumer = consumers[selectConsumer];
        
        if (consumer != null)
        {
            AndroidPayCall(consumer.name, consumer.desc, consumer.price, pay);
        }
    }

    private class Consumer
    {
        public string name;
        public string desc;
        public string price;

        public Consumer(string name, string desc, string price)
        {
            this.name = name;
            this.desc = desc;
            this.price = price;
        }
    }
}
