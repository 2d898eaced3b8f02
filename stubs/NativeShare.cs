// Stand-in for the native share plug-in, not the plug-in: it prints what it was given to share.
using System;

public class NativeShare
{
    static NativeShare instance;

    public static NativeShare Instance { get { return instance ?? (instance = new NativeShare()); } }

    public void ShareScreenshotWithText(string text) { Console.WriteLine("share: screenshot with \"" + text + "\""); }
}
