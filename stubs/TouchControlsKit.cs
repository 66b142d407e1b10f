// Stand-in for the Touch Controls Kit asset's InputManager (TouchControlsKit): the "Touchpad"
// controller's axes are this frame's moving touches' deltaPosition over the screen width
// (Horizontal) and height (Vertical); 0 with no moving touch or for any other controller.
using UnityEngine;

namespace TouchControlsKit
{
    public static class InputManager
    {
        public static float GetAxis(string controllerName, string axisName)
        {
            if (controllerName != "Touchpad") return 0f;
            float sum = 0f;
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch t = Input.GetTouch(i);
                if (t.phase != TouchPhase.Moved) continue;
                if (axisName == "Horizontal") sum += t.deltaPosition.x / Screen.width;
                else if (axisName == "Vertical") sum += t.deltaPosition.y / Screen.height;
            }
            return sum;
        }
    }
}
