/*
 * Holds the AppSettings asset for the inspector, falling back to AppSettings.instance when none
 * was assigned.
 */
using UnityEngine;
using FullInspector;

public class AppSettingsHolder : BaseBehavior<FullInspector.FullSerializerSerializer>
{
	[InspectorTooltip("Ассет для настройки параметров приложения")]
	public AppSettings appSettings;
	
	protected override void
	Awake()
	{
		base.Awake();		
		if(appSettings == null)
		{
			appSettings = AppSettings.instance;
		}
	}
}
