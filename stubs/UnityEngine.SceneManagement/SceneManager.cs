// Stand-in for Unity's UnityEngine.SceneManagement: LoadScene runs the host's builder for the
// scene (names match case-insensitively) at the end of the current frame.
using Headless;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Engine.RequestScene(sceneName);
		}
	}
}
