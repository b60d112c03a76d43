/*
 * Shows the saved star count, the "score" preference, in the Money text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : Singleton<ShopManager>
{
    public Text moneyText;

    public void UpdateMoney()
    {
        moneyText.text = PlayerPrefs.GetInt("score", 0).ToString();
    }
}
