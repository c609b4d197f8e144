// Stand-in for the CnControls on-screen joystick package: its axes are Input axes that the host sets.
namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName) => UnityEngine.Input.GetAxis(axisName);
    }
}
