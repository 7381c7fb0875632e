using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades its text or image out over duration seconds of scaled time while its object is active,
/// then hides it. With endRound set, the end of the fade first ends the round, so that GamePlay
/// shows the game-over or completed panel.
/// </summary>
public class FadeOut : MonoBehaviour
{
	public float duration = 2f;
	public bool endRound;
	float elapsed;

	void Update()
	{
		elapsed += Time.deltaTime;
		SetAlpha(1 - elapsed / duration);
		if (elapsed < duration)
			return;
		if (endRound)
			TransitionManager.GameOver();
		Reset();
	}

	/// <summary>
	/// Hides the object, whole, so that its next showing fades from the start.
	/// </summary>
	public void Reset()
	{
		elapsed = 0;
		SetAlpha(1);
		gameObject.SetActive(false);
	}

	void SetAlpha(float alpha)
	{
		Graphic graphic = GetComponent<Graphic>();
		Color color = graphic.color;
		color.a = Mathf.Clamp(alpha, 0, 1);
		graphic.color = color;
	}
}
