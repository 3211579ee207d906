// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): a scene asked for is loaded
// by the engine stand-in before its next frame.
namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (int sceneBuildIndex) {
			Engine.load (sceneBuildIndex);
		}
	}
}
