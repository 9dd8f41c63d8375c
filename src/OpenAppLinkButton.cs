/*
 * Button that opens the app linked to appKey through AppDomainController and shows localAppLink or
 * storeAppLink to match its install state. The state comes from the cache at start, from
 * mg_adChangeStateAppLink broadcasts when the listener is enabled, and from a forced probe on each
 * handled touch. Every update also decides whether a parental gate guards the link.
 */
using FullInspector;
using UnityEngine;

public class OpenAppLinkButton : ButtonWidget
{
	[InspectorCategory("Action")]
	[InspectorMargin(16)]
	public string 		appKey;
	[InspectorTooltip("Сделать актиным GameObject, когда AppLink локальная(приложение установленно)")]
	[InspectorCategory("Action")]
	public GameObject 	localAppLink;
	[InspectorTooltip("Сделать актиным GameObject, когда AppLink магазтна(приложение не установленно)")]
	[InspectorCategory("Action")]
	public GameObject 	storeAppLink;

	[InspectorTooltip("Если false то позволяет блокировать обработку Touch через AppState.Instance.lockWidgets")]
	[InspectorCategory("Action")]
	[InspectorMargin(16)]
	public bool 		ignoreLockWidget;
	[InspectorCategory("Action")]
	public bool 		addListenerRefreshAppLink 		= true;

	
	private MageAppType _appType;

	private bool _appIsInstalled;
	/// <summary>
	/// The setter turns the parental gate on only when the app is missing and the active app type
	/// is Full. Example: missing under a Lite build gives no gate, missing under Full gives a gate,
	/// and an installed app never gets one.
	/// </summary>
	protected bool AppIsInstalled
	{
		set
		{
			_appIsInstalled = value;
			if(localAppLink != null)
			{
				localAppLink.SetActive(_appIsInstalled);
			}

			if(storeAppLink != null)
			{
				storeAppLink.SetActive(!_appIsInstalled);
			}

			widgetSettings.parentalGate = !_appIsInstalled;					// Добавляем ParentalGate, если приложение не установлено
			widgetSettings.parentalGate = widgetSettings.parentalGate && _appType == MageAppType.Full; 	// Добавляем ParentalGate только для Full версии 
		}
	}

	private void OnRefreshAppLink(string a_appKey, bool isInstalled)
	{
		if(appKey == a_appKey)
		{
			AppIsInstalled = isInstalled;
		}
	}

	protected override void
	DoAwake()
	{
		// The AppIsInstalled setter reads _appType, so it has to be assigned before that property
		// is first set.
		_appType = AppSettings.instance.appInfo.activeAppType;

		if(addListenerRefreshAppLink)
		{
			Messenger.AddListener<string, bool>("mg_adChangeStateAppLink", OnRefreshAppLink);
		}
	}
	
	protected override void
	DoStart()
	{
		AppIsInstalled = AppDomainController.instance.AppIsInstalled(appKey);
	}
	
	protected override bool
	DoBreakTouch()
	{
		if(!ignoreLockWidget && AppState.instance.lockWidgets)	// Установили параметра ignoreLockWidget в false, да ещё и AppState.Instance.lockWidgets  - возвращаем true
			return true;

		if(!widgetSettings.canExecute) 	// Если параметр canExecute в widgetSettings отключен, то выходим возвращаем true
			return true;

		return false;
	}
	
	protected override void
	DoTouch()
	{
		// Forces a fresh probe so the gate decision below uses the current install state.
		AppIsInstalled = AppDomainController.instance.AppIsInstalled(appKey, true);

		if(widgetSettings.parentalGate)	// Если параметр parentalGate в статусе true, то используем ParentalGate
		{
			AppState.instance.parentalGateSvc.CreateUIView((target)=>{
				AppDomainController.instance.GoAppLink(appKey);
			});
		}
		else
		{
			AppDomainController.instance.GoAppLink(appKey);
		}
	}
	
	protected override void
	DoDestroy()
	{
		// Removes the listener only when it was added and the event is still in the table.
		if(addListenerRefreshAppLink && Messenger.eventTable.ContainsKey("mg_adChangeStateAppLink"))
		{
			Messenger.RemoveListener<string, bool>("mg_adChangeStateAppLink", OnRefreshAppLink);
		}
	}
}
