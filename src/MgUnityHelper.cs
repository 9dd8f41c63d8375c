/*
 * Thin helpers over the engine that read the running platform and load a ScriptableObject from
 * Resources.
 */
using System.IO;
using UnityEngine;

public static class MgUnityHelper
{
	public static RuntimePlatform
	GetRuntimePlatform()
	{
		return Application.platform;
	}

	/// <summary>
	/// Loads Resources/subPath/assetName; throws when the asset is missing.
	/// </summary>
	public static T
	CreateFromResources<T>( string subPath, string assetName, string ext ) where T : ScriptableObject
	{
		var asset = Resources.Load<T>(subPath + assetName);
		if(asset == null)
		{
			// ext only names the file in this message, because the load path carries no extension.
			throw new FileNotFoundException("Resources/" + subPath + assetName + ext + " is missing");
		}

		return asset;
	}
}
