// Stand-in for Unity's UI, scene and VR modules, not the engine: only the members that src/ and
// the example call.
namespace UnityEngine.UI {
    public class Text : Component {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        // Done at the end of the frame.
        public static void LoadScene (string sceneName) => Host.pending = sceneName;
    }
}

namespace UnityEngine.VR {
    public enum VRNode { Head }

    public static class InputTracking {
        // The head's pitch, yaw and roll in degrees, set by the host.
        public static Vector3 head;
        internal static float forward;
        public static Quaternion GetLocalRotation (VRNode node) => Quaternion.Euler(head.x, head.y - forward, head.z);
        public static void Recenter () => forward = head.y;
    }
}
