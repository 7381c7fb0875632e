using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the second weapon's button locked or open by Weapon2Unlocked, with the "Sprite/Main"
/// slices that Transition uses for Weapon2Locked: 3 locked, 4 open.
/// </summary>
public class WeaponUnlocking : MonoBehaviour
{
	public Image weapon2;

	public void CheckUnlock()
	{
		Sprite[] splittedSprites = Resources.LoadAll<Sprite>("Sprite/Main");
		weapon2.sprite = splittedSprites[PlayerPrefs.GetInt("Weapon2Unlocked") == 1 ? 4 : 3];
	}
}
