/*
 * Starts a native Android payment for one of four coin packs when the IAPController's isIappay
 * flag is set. Start gets the IAPController on the same GameObject, captures the current Android
 * activity, builds the pack table and then adjusts the buy buttons. showPay records the selected
 * index, and BuyConsumable sends that pack to the activity's Pay method together with the user ID
 * and listenerName.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class PayController : MonoBehaviour
{
    
    public Button[] buttons;

    Consumer[] consumers;

    private int selectConsumer;

    public string listenerName = "IAPPanel";

    private AndroidJavaObject currentActivity;

    private IAPController newIap;
    
    // Use this for initialization
    void Start()
    {
        newIap = this.GetComponent<IAPController>();
        if (Application.platform == RuntimePlatform.Android)
        {
            bool isChina = newIap.isIappay;
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        initConsumer();
        initButtons();
    }

    public void initButtons()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            Button btn = buttons[i];
            // In native-pay mode each button's IAPButton is disabled; in any other case every
            // onClick listener on the button is removed.
            if (Application.platform == RuntimePlatform.Android && newIap.isIappay)
            {
                IAPButton iap = btn.GetComponent<IAPButton>();
                if (iap)
                {
                    iap.enabled = false;
                }
            }
            else
            {
                btn.onClick.RemoveAllListeners();
            }
        }
    }

    private void initConsumer()
    {
        // Array indexes 0–3 match the indexes IAPController passes to showPay, but ids start at 1,
        // so index 0 sends id 1. The prices equal the amounts ProcessPurchase adds to
        // XYC_ChongZhiDuoShao.
        consumers = new Consumer[4];
        //第一个礼包
        consumers[0] = new Consumer(1, "购买100幸运草。", IAPController.kProductIDConsumable, 6);
        //第二个礼包
        consumers[1] = new Consumer(2, "购买200幸运草。(额外赠送30幸运草)", IAPController.kProductIDConsumable_two, 12);
        //第三个礼包
        consumers[2] = new Consumer(3, "购买500幸运草。(额外赠送100幸运草)", IAPController.kProductIDConsumable_three, 30);
        //第四个礼包
        consumers[3] = new Consumer(4, "购买1000幸运草。(额外赠送300幸运草)", IAPController.kProductIDConsumable_four, 60);
    }


    public void showPay(int index)
    {
        // Off Android, or when isIappay is false, this does nothing.
        if (Application.platform == RuntimePlatform.Android && newIap.isIappay )
        {
            selectConsumer = index;
            BuyConsumable();
        }
        
    }


    public void AndroidPayCall(int id, string productId, string name, double price)
    {
        Debug.LogFormat("pay:{0},{1},{2},{3}", id, name, productId, price);
        //UI当前所在activity
        currentActivity.Call("Pay", Singleton<LoginManager>.Instance.GetUserID(), id, productId, name, price, listenerName);
    }

    public void BuyConsumable()
    {
        // selectConsumer must be between 0 and 3, or the array access throws
        // IndexOutOfRangeException.
        Consumer consumer = consumers[selectConsumer];
        
        if (consumer != null)
        {
            AndroidPayCall(consumer.id, consumer.productId, consumer.name, consumer.price);
        }
    }

    private class Consumer
    {
        public int id;

        public string name;
        public string productId;
        public double price;

        public Consumer(int id, string name, string productId, double price)
        {
            this.id = id;
            this.name = name;
            this.productId = productId;
            this.price = price;
        }
    }
}
