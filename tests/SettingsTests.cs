/*
 * Checks settings loading. AppSettingsHolder is expected to take the cached AppSettings, and
 * PrjSettings to give each platform its own block or a copy of the defaults. A missing asset is
 * expected either to throw or to leave PrjSettings empty.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SettingsTests : SceneTest
{
	[Fact]
	public void AppSettingsHolderTakesTheSharedAsset()
	{
		var holder = new GameObject("App").AddComponent<AppSettingsHolder>();

		Assert.Same(AppSettings.instance, holder.appSettings);
		Assert.Equal("com.example.zoolite", holder.appSettings.appDomain["zoo"].appLinks[MageAppType.Lite].appId);
	}

	[Fact]
	public void PlatformBlockComesFromTheFileOrAsACopyOfTheDefaults()
	{
		Assert.Equal("Icons_Android_Default", PrjSettings.GetAssetNameToActivePlatform("Icons"));
		Assert.True(PrjSettings.instance.settings.activePlatformSettings.usingIAP);

		// A change to iPhone's block must not reach Windows, which is expected to get its own copy
		// of the defaults, with usingPush still true.
		Application.platform = RuntimePlatform.IPhonePlayer;
		PrjSettings.instance.settings.activePlatformSettings.usingPush = false;
		Application.platform = RuntimePlatform.WindowsPlayer;

		Assert.False(PrjSettings.instance.settings.activePlatformSettings.usingIAP);
		Assert.True(PrjSettings.instance.settings.activePlatformSettings.usingPush);
	}

	[Fact]
	public void MissingAssetThrowsAndPrjSettingsFallsBackToAnEmptyInstance()
	{
		Assert.Throws<FileNotFoundException>(() => MgUnityHelper.CreateFromResources<AppSettings>("Settings/", "Missing", ".asset"));

		var cache = typeof(PrjSettings).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static);
		var file = Path.Combine(System.AppContext.BaseDirectory, "Resources", "Settings", "PrjSettings.json");
		File.Move(file, file + ".away");
		try
		{
			// Clears the private cache so that instance reloads while the file is away; the
			// finally clears it again so that later tests reload the real file.
			cache.SetValue(null, null);
			Assert.Null(PrjSettings.instance.settings);
		}
		finally
		{
			File.Move(file + ".away", file);
			cache.SetValue(null, null);
		}
	}
}
