using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the state buttons open or locked by their sprite names, which Transition compares. States
/// from FirstLocked on stay locked until the last wave stores ChampionshipUnlocked.
/// </summary>
public class InfinityUnlocking : MonoBehaviour
{
	const int FirstLocked = 40;
	public GameObject[] buttons;

	public void Reload()
	{
		this.transform.Find("LockedStateInfo").GetComponent<FadeOut>().Reset();
		bool championship = PlayerPrefs.HasKey("ChampionshipUnlocked");
		for (int i = 0; i < buttons.Length; ++i)
		{
			GameObject button = buttons [i];
			bool locked = i + 1 >= FirstLocked && !championship;
			button.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Sprite/" + button.name + (locked ? "Locked" : "Off"));
		}
	}
}
