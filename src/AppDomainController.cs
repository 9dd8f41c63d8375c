/*
 * Keeps a cached installed flag for each app key in AppSettings.instance.appDomain and opens the
 * linked app or its store page. DoAwake seeds every key with false and probes it; Start, and each
 * resume when refreshAppLinksInResume is set, schedule RefreshAppLinks, which reprobes and
 * broadcasts mg_adChangeStateAppLink for flags that changed. CheckAppLink and GoAppLink try links
 * in one order (Freemium, then Full with a Lite fallback, then Lite), and both write the shared
 * cache.
 */
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using UnityEngine;
using FullInspector;

public class AppDomainController : GlobalSingletonBehaviour<AppDomainController>
{
	private Dictionary<string, AppSettings.AppDomainSettings> 	_appDomains;
	private Dictionary<string, bool> 	_appLinkLocal;
	private bool _refreshAppLinksInResume; 
	
	public bool
	AppIsInstalled( string appKey, bool forceCheck = false )
	{		
		// A forced probe updates the cache but broadcasts nothing, unlike RefreshAppLinks.
		if(forceCheck)
		{
			CheckAppLink(appKey);
		}

		// Unknown keys read as not installed.
		if(_appLinkLocal.ContainsKey(appKey))
		{
			return _appLinkLocal[appKey];
		}

		return false;
	}

	public void
	RefreshAppLinks()
	{
		// Loops over a snapshot of the keys because CheckAppLink writes into _appLinkLocal inside
		// the loop.
		foreach(var key in new List<string>(_appLinkLocal.Keys))
		{
			var oldStatus = _appLinkLocal[key];
			CheckAppLink(key);

			if(oldStatus !=  _appLinkLocal[key])
			{
				if(Messenger.eventTable.ContainsKey("mg_adChangeStateAppLink"))
				{
	                Messenger.Broadcast<string, bool> ("mg_adChangeStateAppLink", key, _appLinkLocal[key]);
				}
			}
		}
	}
	
	/// <summary>
	/// Returns true for domains with a Freemium or Full link. A Lite-only domain is opened the same
	/// way but returns false, as do empty or unknown keys.
	/// </summary>
	public bool
	GoAppLink( string appKey )
	{		
		if(string.IsNullOrEmpty(appKey))
		{
			return false;
		}
		
		if(!_appDomains.ContainsKey(appKey))
		{
			return false;
		}

		var appDomain = _appDomains[ appKey ];

		var 				appLinks 		= appDomain.appLinks;
		string 			localUri;
		string 			appId, appIdFull;

		if(appLinks.ContainsKey(MageAppType.Freemium))
		{
			appId		= appLinks[MageAppType.Freemium].appId;
			localUri	= MgCommonUtils.GetAppLocalUri(appId);
			if(SysUtilsProxy.AppIsInstalled(localUri))
			{
				_appLinkLocal[appKey] = true;
				SysUtilsProxy.OpenApp(localUri, true);
			}
			else
			{
				_appLinkLocal[appKey] = false;
				MgCommonUtils.GetAppInStore(appId);
			}
			return true;
		}
		else if(appLinks.ContainsKey(MageAppType.Full))
		{
			appId		= appLinks[MageAppType.Full].appId;
			localUri	= MgCommonUtils.GetAppLocalUri(appId);
			if(SysUtilsProxy.AppIsInstalled(localUri))
			{
				_appLinkLocal[appKey] = true;
				SysUtilsProxy.OpenApp(localUri, true);
			}
			else if(appLinks.ContainsKey(MageAppType.Lite))
			{
				// Full is not installed but Lite is listed, so Lite is tried next while the Full
				// id is kept for the store fallback.
				appIdFull	= appId;
				appId		= appLinks[MageAppType.Lite].appId;
				localUri 	= MgCommonUtils.GetAppLocalUri(appId);
				
				if(SysUtilsProxy.AppIsInstalled(localUri))
				{
					_appLinkLocal[appKey] = true;
					SysUtilsProxy.OpenApp(localUri, true);
				}
				else
				{
					_appLinkLocal[appKey] = false;
					// Example: with Full and Lite links and neither installed, a Full build opens
					// the store for the Full id and any other build opens it for the Lite id.
					if(AppSettings.instance.appInfo.activeAppType == MageAppType.Full)
					{
						MgCommonUtils.GetAppInStore( appIdFull );
					}
					else
					{
						MgCommonUtils.GetAppInStore( appId );
					}
				}
			}
			else
			{
				_appLinkLocal[appKey] = false;
				MgCommonUtils.GetAppInStore( appId );
			}
			return true;
		}
		else if(appLinks.ContainsKey(MageAppType.Lite))
		{
			appId 		= appLinks[MageAppType.Lite].appId;
			localUri 	= MgCommonUtils.GetAppLocalUri(appId);
			if(SysUtilsProxy.AppIsInstalled(localUri))
			{
				_appLinkLocal[appKey] = true;
				SysUtilsProxy.OpenApp(localUri, true);
			}
			else
			{
				_appLinkLocal[appKey] = false;
				MgCommonUtils.GetAppInStore( appId );
			}
		}

		return false;
	}
	
	/// <summary>
	/// Probes in the same order as GoAppLink without opening anything; a key with none of the three
	/// links keeps its previous flag.
	/// </summary>
	bool 
	CheckAppLink( string appKey )
	{	
		if(string.IsNullOrEmpty(appKey))
		{
			return false;
		}
		
		if(!_appDomains.ContainsKey(appKey))
		{
			return false;
		}
		
		var appDomain = _appDomains[ appKey ];		
		var 				appLinks 		= appDomain.appLinks;
		string 			localUri;
		string 			appId 			= string.Empty;
		
		if(appLinks.ContainsKey(MageAppType.Freemium))
		{
			appId		= appLinks[MageAppType.Freemium].appId;
			localUri	= MgCommonUtils.GetAppLocalUri(appId);
			_appLinkLocal[appKey] = SysUtilsProxy.AppIsInstalled(localUri);
			return true;
		}
		else if(appLinks.ContainsKey(MageAppType.Full))
		{
			appId		= appLinks[MageAppType.Full].appId;
			localUri	= MgCommonUtils.GetAppLocalUri(appId);
			
			if(SysUtilsProxy.AppIsInstalled(localUri))
			{
				_appLinkLocal[appKey] = true;
			}
			else if(appLinks.ContainsKey(MageAppType.Lite))
			{
				appId = appLinks[MageAppType.Lite].appId;
				localUri = MgCommonUtils.GetAppLocalUri(appId);
				_appLinkLocal[appKey] = SysUtilsProxy.AppIsInstalled(localUri);
			}
			else
			{
				_appLinkLocal[appKey] = false;
			}
			return true;
		}
		else if(appLinks.ContainsKey(MageAppType.Lite))
		{
			appId = appLinks[MageAppType.Lite].appId;
			localUri = MgCommonUtils.GetAppLocalUri(appId);
			_appLinkLocal[appKey] = SysUtilsProxy.AppIsInstalled(localUri);
		}
		
		return false;	
	}

	protected override void
	DoAwake()
	{
		base.DoAwake();

		_appDomains = AppSettings.instance.appDomain;
		_appLinkLocal = new Dictionary<string, bool>();

		_refreshAppLinksInResume = AppSettings.instance.refreshAppLinksInResume;

		// The false entry is added first so AppIsInstalled finds one even when CheckAppLink has no
		// link to probe for that key.
		foreach(var key in _appDomains.Keys)
		{
			_appLinkLocal.Add(key, false);
			CheckAppLink(key);
		}
	}

	private void 
	Start()
	{
		MgCoroutineHelper.WaitThenCallback(7, () => {
			RefreshAppLinks();
		});
	}

	private void
	OnApplicationPause(bool pauseStatus)
	{
		// Runs only on resume (pauseStatus false), and only when the setting read in DoAwake
		// allows it.
		if(pauseStatus || !_refreshAppLinksInResume)
		{
			return;
		}

		MgCoroutineHelper.WaitThenCallback(3, () => {
			RefreshAppLinks();
		});		
	}
}
