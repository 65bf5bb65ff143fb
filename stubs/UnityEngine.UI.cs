// Stands in for Unity's UI, scene management and event system: plain components and the host's scenes.
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class RawImage : Component
	{
		public Texture texture;
	}

	public class Image : Component { }

	public class Button : Component
	{
		public bool interactable = true;
		public Action onClick;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get { return Engine.scene; } }

		public GameObject[] GetRootGameObjects()
		{
			return Engine.Roots();
		}
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.Load(sceneBuildIndex);
		}

		// The scene switches at the next frame; the caller's next lines still run in the old one.
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			Engine.loading = new AsyncOperation { scene = sceneBuildIndex };
			return Engine.loading;
		}

		public static Scene GetActiveScene()
		{
			return new Scene();
		}
	}
}

// Named only by a using in the scripts.
namespace UnityEngine.EventSystems
{
	class EventSystem { }
}
