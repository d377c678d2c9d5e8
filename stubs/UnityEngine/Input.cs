// Stand-in for the Unity engine: holds only what this game and its host call.
namespace UnityEngine
{
    /// <summary>
    /// The host sets the pointer (in screen units), the left button, the Horizontal axis and Jump;
    /// Down and Up are true in the one frame after the change, Jump for one frame.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static bool mouseHeld;
        public static float horizontal;
        public static bool jump;
        private static bool mouseHeldBefore;

        public static float GetAxis(string axisName) => axisName == "Horizontal" ? horizontal : 0;
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && jump;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetMouseButtonDown(int button) => GetMouseButton(button) && !mouseHeldBefore;
        public static bool GetMouseButtonUp(int button) => button == 0 && !mouseHeld && mouseHeldBefore;

        internal static void endFrame()
        {
            mouseHeldBefore = mouseHeld;
            jump = false;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    /// <summary>
    /// An orthographic camera looking along +z: one screen unit is one world unit, around its x and y.
    /// </summary>
    public class Camera : Component
    {
        public static Camera main => Object.FindObjectOfType<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + position;

        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), Vector3.forward);
    }
}
