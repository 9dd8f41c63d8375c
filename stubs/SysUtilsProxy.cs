// Stand-in for the device's native side: the apps installed on the stand-in device, by URL scheme,
// which the host fills; OpenApp prints what it opens.
using System;
using System.Collections.Generic;

public static class SysUtilsProxy
{
	public static HashSet<string> installedApps = new HashSet<string>();

	public static bool AppIsInstalled(string uri) { return installedApps.Contains(uri); }

	public static void OpenApp(string uri, bool flag) { Console.WriteLine("SysUtilsProxy.OpenApp: " + uri); }
}
