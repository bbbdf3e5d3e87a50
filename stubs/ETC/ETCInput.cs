// Stand-in for a touch-controls asset: the on-screen joystick axes and buttons, set by the host's input commands.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
    static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    static readonly Dictionary<string, int> pressFrames = new Dictionary<string, int>();

    public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;

    public static void ResetAxis(string axisName) { axes[axisName] = 0f; }

    // The button (the GameObject of that name with an ETCButton) is down during the frame after the press,
    // unless the button is not activated then.
    public static bool GetButtonDown(string buttonName)
    {
        if (!pressFrames.TryGetValue(buttonName, out int frame) || frame != Time.frameCount) return false;
        GameObject go = GameObject.Find(buttonName);
        ETCButton button = go ? go.GetComponent<ETCButton>() : null;
        return button && button.activated;
    }

    // Host and tests: the joystick axis holds this value until changed.
    public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

    // Host and tests: the button goes down for the next frame.
    public static void Press(string buttonName) { pressFrames[buttonName] = Time.frameCount + 1; }

    // Tests: no axis held and no press left over from an earlier run, whose frame numbers start again at 0.
    public static void Reset() { axes.Clear(); pressFrames.Clear(); }
}
