/*
 * Project-wide settings asset, loaded once on first access to instance through
 * MgUnityHelper.CreateFromResources, with an empty in-memory instance if loading throws. Its
 * container holds a brand plus one PrjPlatformSettings per RuntimePlatform. activePlatformSettings
 * picks the entry for the platform MgUnityHelper reports and creates it as a shallow copy of the
 * default when it is missing. The per-platform flags and app store are plain get/set pairs over
 * serialized fields, and GetAssetNameToActivePlatform combines the active platform name and app
 * store into platform-specific asset names.
 */
using System;
using System.Collections.Generic ;
using UnityEngine;
using FullInspector;
using FullInspector.Internal;
using FullSerializer;

/**
 * Asset for storing the game settings
 * Stored in Resources/Settings
 */
public class PrjSettings : ScriptableObject {
	
    /// <summary>
    /// Serialized body of the asset: the brand, the per-platform entries, and the template used to
    /// fill platform entries that do not exist yet.
    /// </summary>
    [Serializable]
    public class PrjSettingsContainer : BaseObject
    {
		[InspectorOrder(1)]
		[InspectorHidePrimary]
		[SerializeField]
		private MageAppBrand _brand = MageAppBrand.MAGE;

		[InspectorOrder(2)]
		[InspectorHidePrimary]
		[SerializeField]
		private Dictionary <RuntimePlatform, PrjPlatformSettings> _platformSettings;

		/// <summary>
		/// Template only: activePlatformSettings copies it into a missing platform entry, and later
		/// edits to it do not reach entries already created.
		/// </summary>
		[SerializeField]
		[InspectorOrder(2.2)]
		[InspectorMargin(16)]
		[InspectorHidePrimary]
		private PrjPlatformSettings _defaultSettings = new PrjPlatformSettings ();

		#region Public members
		
		#region Properties
		/// <summary>
		/// Orders like 1 + 0.1 sort this property just after the field of order 1 in the inspector.
		/// </summary>
		[ShowInInspector]
		[InspectorOrder(1 + 0.1)]
		public MageAppBrand
		brand
		{ 
			get
			{
				return _brand;
			}
			set
			{
				_brand = value;
			}
		}		
		
		/// <summary>
		/// Computed on each read and marked NotSerialized, so the asset stores no platform; the
		/// inspector shows whatever MgUnityHelper reports.
		/// </summary>
		[ShowInInspector]
		[InspectorOrder(1 + 0.2)]
		[NotSerialized()]
		public RuntimePlatform
		activeRuntimePlatform
		{ 
			get
			{
				return MgUnityHelper.GetRuntimePlatform();
			}
		}	
		
		/// <summary>
		/// Enum name of the active platform, used in the names built by
		/// GetAssetNameToActivePlatform.
		/// </summary>
		[NotSerialized()]
		public string
		activeRuntimePlatformStr
		{ 
			get
			{
				return Enum.GetName(typeof(UnityEngine.RuntimePlatform), activeRuntimePlatform);
			}
		}
		
		[ShowInInspector]
		[InspectorOrder(2.1)]
		[InspectorHeader("Platform dependency settings")]
		[InspectorMargin(16)]
		[InspectorDivider()]	
		public PrjPlatformSettings
		activePlatformSettings
		{ 
			// Reading alone can grow the dictionary. The first read for a platform adds an entry
			// copied from _defaultSettings, and from then on that platform keeps its own values. A
			// null dictionary is created on the spot, already holding the current platform's
			// entry.
			get
			{		
				var r = this.activeRuntimePlatform;

				if(this._platformSettings == null)
				{
					this._platformSettings = new Dictionary<RuntimePlatform, PrjPlatformSettings>() {
						{r, _defaultSettings.ShallowCopy()}
					};
				}

				if(!this._platformSettings.ContainsKey(r))
				{
					this._platformSettings.Add(r, _defaultSettings.ShallowCopy());
				}
				
				return this._platformSettings[r]; 
			}
			// Prepares the dictionary the same way as the getter, then stores value under the
			// active platform through SafeSet.
			private set
			{
				var r = this.activeRuntimePlatform;
				
				if(this._platformSettings == null)
				{
					this._platformSettings = new Dictionary<RuntimePlatform, PrjPlatformSettings>() {
						{r, _defaultSettings.ShallowCopy()}
					};
				}

				this._platformSettings.SafeSet(r, value);
			}
		}		
		
		#endregion
		#endregion
    }

	[Serializable]
	public class PrjPlatformSettings : BaseObject 
	{
		/// <summary>
		/// MemberwiseClone copies field by field. The fields declared here are an enum and bools,
		/// so the copy can change without affecting its source.
		/// </summary>
		public PrjPlatformSettings ShallowCopy() {
			return (PrjPlatformSettings) MemberwiseClone();
		}

		/// <summary>
		/// The app store becomes the last part of the names built by GetAssetNameToActivePlatform,
		/// so changing it changes those names.
		/// </summary>
		[InspectorOrder(1 + 0.1)]
		[ShowInInspector]
		public MageAppStore
		appStore
		{ 
			get
			{
				return _appStore;
			}
			set
			{
				_appStore = value;
			}
		}
		[SerializeField]
		[InspectorOrder(1)]
		[InspectorHidePrimary]
		private MageAppStore _appStore = MageAppStore.Default;

		[InspectorOrder(2)]
		[InspectorHidePrimary]
		[SerializeField]
		private bool _usingUnityAnalytics = false;
		
		[InspectorOrder(3)]
		[InspectorHidePrimary]
		[SerializeField]
		private bool _usingInputMT = true;
		
		[InspectorOrder(4)]
		[InspectorHidePrimary]
		[SerializeField]
		private bool _usingIAP = false;
		
		[InspectorOrder(5)]
		[InspectorHidePrimary]
		[SerializeField]
		private bool _usingPlayMaker = true;
		
		[InspectorOrder(6)]
		[InspectorHidePrimary]
		[SerializeField]
		private bool _usingUni2d = true;
		
		[InspectorOrder(7)]
		[InspectorHidePrimary]
		[SerializeField]
		private bool _usingPush = true;
		
		[InspectorOrder(7.5)]
		[InspectorHidePrimary]
		[SerializeField]
		private bool _usingGalleryScreenshot = false;
		
		[InspectorOrder(8)]
		[InspectorHidePrimary]
		[SerializeField]
		private bool _usingOBB = false;
		
		[InspectorOrder(20)]
		[InspectorHidePrimary]
		[SerializeField]
		private bool _fileLog = false;
		
		[InspectorOrder(21)]
		[InspectorHidePrimary]
		[SerializeField]
		private bool _mageDebug = false;
		
		[InspectorOrder(22)]
		[InspectorHidePrimary]
		[SerializeField]
		private bool _IAPDebug = false;
		
		[InspectorOrder(22)]
		[InspectorHidePrimary]
		[SerializeField]
		private bool _DLCDebug = false;
		
		[InspectorOrder(23)]
		[InspectorHidePrimary]
		[SerializeField]
		private bool _pushDebug = false;
		
		[InspectorOrder(2.1)]
		[InspectorHeader("Unity packages")]
		[InspectorTooltip("MAGE_ANALYTICS - Включение/Отключение Unity Analytics")]
		[InspectorMargin(4)]
		[ShowInInspector]
		public bool
		usingUnityAnalytics
		{ 
			get
			{
				return _usingUnityAnalytics;
			}
			set
			{
				_usingUnityAnalytics = value;
			}
		}
		
		[InspectorOrder(3.1)]
		[InspectorTooltip("MAGE_MT - InputMT для поддержки мультитач в проектах без мультитач")]
		[ShowInInspector]
		[InspectorHeader("Mage packages")]
		[InspectorMargin(8)]
		public bool
		usingInputMT
		{ 
			get
			{
				return _usingInputMT;
			}
			set
			{
				_usingInputMT = value;
			}
		}
		
		[InspectorOrder(4.1)]
		[InspectorName("using IAP")]
		[ShowInInspector]
		[InspectorHeader("3rd party packages")]
		[InspectorMargin(8)]
		public bool
		usingIAP
		{
			get
			{
				return _usingIAP;
			}
			set
			{
				_usingIAP = value;
			}
		}
		
		[InspectorOrder(5.1)]
		[ShowInInspector]
		public bool
		usingPlayMaker
		{ 
			get
			{
				return _usingPlayMaker;
			}
			set
			{
				_usingPlayMaker = value;
			}
		}
		
		[InspectorOrder(6.1)]
		[ShowInInspector]
		public bool
		usingUni2d
		{ 
			get
			{
				return _usingUni2d;
			}
			set
			{
				_usingUni2d = value;
			}
		}

		[InspectorOrder(7.1)]
		[ShowInInspector]
		public bool
		usingPush
		{ 
			get
			{
				return _usingPush;
			}
			set
			{
				_usingPush = value;
			}
		}
		
		[InspectorOrder(7.51)]
		[ShowInInspector]
		public bool
		usingGalleryScreenshot
		{ 
			get
			{
				return _usingGalleryScreenshot;
			}
			set
			{
				_usingGalleryScreenshot = value;
			}
		}
		
		[InspectorOrder(8.1)]
		[InspectorName("using OBB")]
		[ShowInInspector]
		public bool
		usingOBB
		{ 
			get
			{
				return _usingOBB;
			}
			set
			{
				_usingOBB = value;
			}
		}
		
		[InspectorOrder(20.1)]
		[InspectorHeader("Debug settings")]
		[InspectorTooltip("MAGE_FILE_LOG - запись сообщений unity console в файл Application.persistentDataPath/AppLogs.txt")]
		[InspectorMargin(8)]
		[ShowInInspector]
		public bool
		fileLog
		{ 
			get
			{
				return _fileLog;
			}
			set
			{
				_fileLog = value;
			}
		}		

		
		[InspectorOrder(21.1)]
		[InspectorTooltip("MAGE_DEBUG - расширенный вывод сообщений в консоль")]
		[ShowInInspector]
		public bool
		mageDebug
		{ 
			get
			{
				return _mageDebug;
			}
			set
			{
				_mageDebug = value;
			}
		}
		
		
		[InspectorOrder(22.1)]
		[InspectorName("IAP Debug")]
		[InspectorTooltip("MAGE_IAP_DEBUG - тестовый режим для проверки IAP")]
		[ShowInInspector]
		public bool
		IAPDebug
		{ 
			get
			{
				return _IAPDebug;
			}
			set
			{
				_IAPDebug = value;
			}
		}
		
		[InspectorOrder(22.1)]
		[InspectorName("DLC Debug")]
		[InspectorTooltip("MAGE_DLC_DEBUG - тестовый режим для проверки DLC")]
		[ShowInInspector]
		public bool
		DLCDebug
		{ 
			get
			{
				return _DLCDebug;
			}
			set
			{
				_DLCDebug = value;
			}
		}
		
		[InspectorOrder(23.1)]
		[InspectorTooltip("MAGE_PUSH_DEBUG - тестовый режим для проверки push notification")]
		[ShowInInspector]
		public bool
		pushDebug
		{ 
			get
			{
				return _pushDebug;
			}
			set
			{
				_pushDebug = value;
			}
		}
	}

	#region Public members
	
	#region Properties
	#endregion Properties
	
	#region Static properties
	/// <summary>
	/// Loads lazily and caches the result in _instance. Any exception from the load yields a blank
	/// instance created with CreateInstance, which is cached too. If the load returns null without
	/// throwing, null is returned and the next read tries again.
	/// </summary>
	public static PrjSettings
	instance
	{
		get
		{
			try
			{
				if(_instance == null)
				{
					_instance = MgUnityHelper.CreateFromResources<PrjSettings>(subPath, assetName, ".asset");
				}
			}
			catch
			{
				_instance = ScriptableObject.CreateInstance<PrjSettings>();
			}

			return _instance;
		}
	}
	#endregion Static properties
	
	#region Static methods
    /// <summary>
    /// Example: assetName "Config" on RuntimePlatform.Android with app store Default gives
    /// "Config_Android_Default". Reading activePlatformSettings here may add an entry for the
    /// current platform.
    /// </summary>
    public static string
	GetAssetNameToActivePlatform(string assetName)
	{
		var v = PrjSettings.instance.settings;
		return assetName + "_" + v.activeRuntimePlatformStr + "_" + v.activePlatformSettings.appStore ;
	}	
	#endregion Static methods
	#endregion Public members
        
    #region Private members
	
	#region Variables

	/// <summary>
	/// Resource name and folder passed to CreateFromResources together with the ".asset" extension.
	/// </summary>
	private const string	assetName			= "PrjSettings";	
	private const string	subPath				= "Settings/";
	private static PrjSettings _instance;
	
	#endregion Variables
	
	[InspectorOrder(2)]
	[Header("Параметры настройки проетка")]
	public PrjSettingsContainer settings;
	#endregion Private members
}
