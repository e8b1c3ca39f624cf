// Stand-in for Unity, written for this project: el texto de la UI y la carga de escenas.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // las escenas que el host registra, por su indice
        public static List<Action> scenes = new List<Action>();

        public static int activeScene { get; private set; } = -1;

        private static int m_next = -1;

        public static void LoadScene(int sceneBuildIndex) => m_next = sceneBuildIndex;

        // descarga la escena actual y construye la pedida
        internal static void Load()
        {
            if (m_next < 0) return;
            activeScene = m_next;
            m_next = -1;
            Host.objects.Clear();
            scenes[activeScene]();
        }
    }
}
