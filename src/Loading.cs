using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene named in sceneName once it is set.
/// </summary>
public class Loading : MonoBehaviour
{
	public string sceneName;

	void Update()
	{
		if (!string.IsNullOrEmpty(sceneName))
		{
			SceneManager.LoadScene(sceneName);
			sceneName = null;
		}
	}
}
