// Stand-in for the native share plug-in behind iOSShareLink. It prints each post, then reports
// success back as the device does: UnitySendMessage to the object named IAPSuccessCallback.
using UnityEngine;

public static class SharePlugin
{
    public static void Post(int platform, int kind, int value)
    {
        System.Console.WriteLine("share: platform " + platform + ", kind " + kind + ", value " + value);
        GameObject receiver = GameObject.Find("IAPSuccessCallback");
        if (receiver) receiver.SendMessage("ShareSuccess", platform.ToString());
    }
}
