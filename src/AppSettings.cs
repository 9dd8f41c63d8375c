/*
 * Holds the app's settings in one shared ScriptableObject: the store ids of each app key's
 * editions, the running edition, the push service keys and whether app links refresh on resume. A
 * missing asset makes instance throw, and since nothing is cached then, every later read tries the
 * load again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/**
 * Asset for storing the application settings
 * Stored in Resources/Settings
 */
public class AppSettings : ScriptableObject
{
	[Serializable]
	public class AppLinkSettings
	{
		public string appId;
	}

	[Serializable]
	public class AppDomainSettings
	{
		public Dictionary<MageAppType, AppLinkSettings> appLinks;
	}

	[Serializable]
	public class AppInfo
	{
		public MageAppType activeAppType;
	}

	[Serializable]
	public class PNSSettings
	{
		public bool enabled;
		public string appId;
		public string googleProjectNumber;
	}

	public AppInfo appInfo;
	/// <summary>
	/// Keyed by the same app keys that buttons and the host's tap lines use.
	/// </summary>
	public Dictionary<string, AppDomainSettings> appDomain;
	public bool refreshAppLinksInResume;
	public PNSSettings PNS;

	public static AppSettings
	instance
	{
		get
		{
			// Loads Resources/Settings/AppSettings.asset once and caches it for later calls.
			if(_instance == null)
			{
				_instance = MgUnityHelper.CreateFromResources<AppSettings>("Settings/", "AppSettings", ".asset");
			}

			return _instance;
		}
	}

	private static AppSettings _instance;
}
