// A stand-in for the Unity engine: keyboard and mouse input, which the player program sets for one frame.
namespace UnityEngine
{
    public enum KeyCode
    {
        F1,
        F2,
        F9,
        R,
        Escape
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
        public static bool visible = true;
    }

    public static class Input
    {
        // Not Unity's: set by the player program, cleared after each frame.
        public static KeyCode? keyDown;
        public static bool mouseButtonDown;
        public static float mouseX, mouseY;

        public static bool GetKeyDown(KeyCode key) => keyDown == key;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
        /// <summary>
        /// An unknown axis gives 0 here, unlike Unity, which throws.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Mouse X" ? mouseX : axisName == "Mouse Y" ? mouseY : 0;

        internal static void Clear()
        {
            keyDown = null;
            mouseButtonDown = false;
            mouseX = mouseY = 0;
        }
    }
}
