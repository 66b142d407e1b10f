// Stand-in for the Standard Assets' CrossPlatformInputManager (UnitySampleAssets.CrossPlatformInput):
// virtual buttons by name, pressed and released by the game's touch buttons and read back.
using System.Collections.Generic;

namespace UnitySampleAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static HashSet<string> pressed = new HashSet<string>();

        public static void SetButtonDown(string name) => pressed.Add(name);
        public static void SetButtonUp(string name) => pressed.Remove(name);
        public static bool GetButton(string name) => pressed.Contains(name);
    }
}
