using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the stored TotalCash in its panel's coin text.
/// </summary>
public class CoinReload : MonoBehaviour
{
	public Text coins;

	public void Reload()
	{
		coins.text = PlayerPrefs.GetInt("TotalCash").ToString();
	}
}
