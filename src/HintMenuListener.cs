using UnityEngine;
using UnityEngine.UI;

public class HintMenuListener : MonoBehaviour
{
    GameObject hintCounter;
    // Use this for initialization

    void Start()
    {
        hintCounter = GameObject.FindWithTag("lbl_HintCount");
    }

    public void BtnOnClick()
    {
#if UNITY_ANDROID || UNITY_IPHONE
        if (name.Equals("btn_Buy"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            if (UserPrefs.totalGems >= 2) // Check if user have sufficent money
            {
                UserPrefs.totalGems -= 2;
                UserPrefs.hints += 3;
                UserPrefs.Save();
                hintCounter.GetComponent<Text>().text = UserPrefs.hints.ToString();
                Close();

            }else{
               SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.mermaid.coins6500");
            }
        }
        else if (name.Equals("btn_Cancel") || name.Equals("btn_No"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            Close();
        }
#endif
    }

    void PurchasePackage(int requiredCoins)
    {
        if (requiredCoins <= 0)
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("android.test.purchased");
        }
        else if (requiredCoins <= 8)
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.mermaid.coins2500gems8");
        }
        else if (requiredCoins <= 0)
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.mermaid.coins6500");
        }
        else if (requiredCoins <= 35)
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.mermaid.gems35");
        }
        else if (requiredCoins <= 45)
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.mermaid.coins7500gems45");
        }
        else if (requiredCoins <= 45)
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.mermaid.vgpseatreasure");
        }
    }


    void Close()
    {
        Destroy(GameObject.FindWithTag("HintMenu"));
    }




}
