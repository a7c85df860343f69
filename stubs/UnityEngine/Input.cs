// Stand-in for the Unity engine: Input (not Unity's code). The host feeds the mouse; the mouse
// buttons are the only keys the game reads.
namespace UnityEngine
{
    public static class Input
    {
        static readonly bool[] held = new bool[3], wasHeld = new bool[3], heldNext = new bool[3];

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return held[button] && !wasHeld[button]; }
        public static bool GetMouseButtonUp(int button) { return !held[button] && wasHeld[button]; }

        public static bool GetKeyDown(KeyCode key)
        {
            return key >= KeyCode.Mouse0 && key <= KeyCode.Mouse2 && GetMouseButtonDown(key - KeyCode.Mouse0);
        }

        internal static void SetButton(int button, bool down) { heldNext[button] = down; }

        internal static void BeginFrame()
        {
            for (int i = 0; i < held.Length; i++) { wasHeld[i] = held[i]; held[i] = heldNext[i]; }
        }

        internal static void Reset()
        {
            for (int i = 0; i < held.Length; i++) held[i] = wasHeld[i] = heldNext[i] = false;
            mousePosition = Vector3.zero;
        }
    }
}
