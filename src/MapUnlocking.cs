using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the jungle map button locked or open by Map2Unlocked, with the "Sprite/Main" slices that
/// Transition uses for JungleLocked: 0 locked, 1 open.
/// </summary>
public class MapUnlocking : MonoBehaviour
{
	public Image jungle;

	public void CheckUnlock()
	{
		Sprite[] splittedSprites = Resources.LoadAll<Sprite>("Sprite/Main");
		jungle.sprite = splittedSprites[PlayerPrefs.GetInt("Map2Unlocked") == 1 ? 1 : 0];
	}
}
