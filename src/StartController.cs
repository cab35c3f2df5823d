using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start screen: the balance and the shop.
/// </summary>
public class StartController : MonoBehaviour
{
    public Text textCoin;
    public Text textCrystal;
    public StartBaseLayout shopLayout;

    /// <summary>Shows the current coin and crystal.</summary>
    public void UpdateResource(bool isChanged)
    {
        GameInfo info = StorageManager.GetInstance().GetGameInfo();
        textCoin.text = info.coin.ToString();
        textCrystal.text = info.crystal.ToString();
    }

    public void OnShopClick()
    {
        shopLayout.Open();
    }
}
