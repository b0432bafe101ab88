// Stand-in for the native side of the Android plug-ins: their answers reach the scene object named
// after the plug-in's manager, as the native plug-ins' messages do.
using UnityEngine;

static class PluginMessage
{
    public static void Send(string manager, string method, string argument)
    {
        var target = GameObject.Find(manager);
        if (target != null) target.SendMessage(method, argument);
    }
}
