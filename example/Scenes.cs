/*
 * Registers the four scene builders with SceneManager under their names, only once, since the
 * registered flag makes any later call return straight away.
 */
using UnityEngine.SceneManagement;

/// <summary>Registers the scenes in build order.</summary>
public static class Scenes
{
	static bool registered;

	public static void Register()
	{
		if (registered)
			return;
		registered = true;
		SceneManager.AddScene("Level1", Level1.Build);
		SceneManager.AddScene("Level2", Level2.Build);
		SceneManager.AddScene("Level3", Level3.Build);
		SceneManager.AddScene("Challenges", Challenges.Build);
	}
}
