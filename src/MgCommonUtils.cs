using UnityEngine;

public static class MgCommonUtils
{
	/// <summary>
	/// URL scheme through which the installed app is opened.
	/// </summary>
	public static string
	GetAppLocalUri( string appId )
	{
		return appId + "://";
	}

	/// <summary>
	/// Opens the app's page in the store of the active platform.
	/// </summary>
	public static void
	GetAppInStore( string appId )
	{
		if(MgUnityHelper.GetRuntimePlatform() == RuntimePlatform.Android)
		{
			Application.OpenURL("market://details?id=" + appId);
		}
		else
		{
			Application.OpenURL("itms-apps://itunes.apple.com/app/" + appId);
		}
	}
}
