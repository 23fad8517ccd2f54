// Stand-in for the on-screen controls plug-in (ETCInput): named buttons held or released by the host.
using System.Collections.Generic;

public static class ETCInput
{
    static HashSet<string> held = new HashSet<string>();

    public static bool GetButton(string buttonName)
    {
        return held.Contains(buttonName);
    }

    /// <summary>
    /// Host entry (not the plug-in's API): presses or releases a named button.
    /// </summary>
    public static void SetButton(string buttonName, bool pressed)
    {
        if (pressed)
        {
            held.Add(buttonName);
        }
        else
        {
            held.Remove(buttonName);
        }
    }
}
