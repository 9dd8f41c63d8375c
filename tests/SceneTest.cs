using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The tests share the engine's scene, the singletons and Messenger.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Empties the stand-in scene and device before each test and records what is printed.
/// </summary>
public abstract class SceneTest
{
	protected readonly StringWriter output = new StringWriter();

	protected SceneTest()
	{
		foreach(var go in Object.FindObjectsOfType<GameObject>(true))
		{
			Object.Destroy(go);
		}
		Messenger.eventTable.Clear();
		SysUtilsProxy.installedApps.Clear();
		Application.platform = RuntimePlatform.Android;
		Console.SetOut(output);
	}

	protected static void
	Install( string appId )
	{
		SysUtilsProxy.installedApps.Add(MgCommonUtils.GetAppLocalUri(appId));
	}

	protected static OpenAppLinkButton
	Button( string appKey )
	{
		var button = new GameObject(appKey).AddComponent<OpenAppLinkButton>();
		button.appKey = appKey;
		button.localAppLink = new GameObject(appKey + "/local");
		button.storeAppLink = new GameObject(appKey + "/store");
		return button;
	}
}
