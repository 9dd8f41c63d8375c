/*
 * Checks AppDomainController and OpenAppLinkButton: installed state, button refreshes after start
 * and resume, the edition GoAppLink picks, and taps that pass the parental gate, the widget lock
 * and canExecute. Installs are URL schemes added to SysUtilsProxy.installedApps, and the expected
 * strings are the lines the stubs print into output.
 */
using System.Collections.Generic;
using Beldero.Utils;
using UnityEngine;
using Xunit;

public class AppLinkTests : SceneTest
{
	[Fact]
	public void AppIsInstalledAnswersFromTheStatusSeededOnAwake()
	{
		Install("com.example.zoolite");

		// Created only after the install, since the test expects the installed state to be read
		// when the controller awakes.
		var controller = AppDomainController.instance;

		Assert.True(controller.AppIsInstalled("zoo"));		// Full missing, its Lite installed
		Assert.False(controller.AppIsInstalled("farm"));
		Assert.False(controller.AppIsInstalled("nope"));
		Assert.False(controller.GoAppLink("nope"));
	}

	[Fact]
	public void RefreshSwitchesButtonsAfterStartAndAfterResume()
	{
		AppSettings.instance.refreshAppLinksInResume = true;
		var button = Button("puzzle");
		// Runs the button's Start before the install, so the expected switch has to come from a
		// later refresh within 400 frames.
		Time.Pass(0);
		Install("com.example.puzzle");

		Time.Pass(8);
		Assert.True(button.localAppLink.activeSelf);
		Assert.False(button.storeAppLink.activeSelf);

		SysUtilsProxy.installedApps.Clear();
		AppDomainController.instance.gameObject.SendMessage("OnApplicationPause", true);
		AppDomainController.instance.gameObject.SendMessage("OnApplicationPause", false);
		Time.Pass(4);
		Assert.False(button.localAppLink.activeSelf);
	}

	[Fact]
	public void ResumeChangesNothingWhenRefreshInResumeIsOff()
	{
		AppSettings.instance.refreshAppLinksInResume = false;
		var button = Button("puzzle");
		// Lets any startup refresh finish before the install, so only the resume below could
		// reveal it.
		Time.Pass(8);
		Install("com.example.puzzle");

		AppDomainController.instance.gameObject.SendMessage("OnApplicationPause", false);
		Time.Pass(4);
		// Restored because AppSettings.instance is cached across tests and SceneTest does not
		// reset it.
		AppSettings.instance.refreshAppLinksInResume = true;

		Assert.False(button.localAppLink.activeSelf);
	}

	[Fact]
	public void GoAppLinkTakesFreemiumThenFullThenLite()
	{
		var appDomain = AppSettings.instance.appDomain;
		appDomain["both"] = new AppSettings.AppDomainSettings { appLinks = new Dictionary<MageAppType, AppSettings.AppLinkSettings> {
			{ MageAppType.Freemium, new AppSettings.AppLinkSettings { appId = "com.example.free" } },
			{ MageAppType.Full, new AppSettings.AppLinkSettings { appId = "com.example.zoo" } } } };
		var controller = AppDomainController.instance;

		// Expected, in order: with nothing installed, Full active gives Full's store page and Lite
		// active gives Lite's; then the installed Lite opens, then Full once it is installed; and
		// "both", though its Full id is installed, gives the Freemium store page.
		AppSettings.instance.appInfo.activeAppType = MageAppType.Full;
		controller.GoAppLink("zoo");
		AppSettings.instance.appInfo.activeAppType = MageAppType.Lite;
		controller.GoAppLink("zoo");
		AppSettings.instance.appInfo.activeAppType = MageAppType.Full;
		Install("com.example.zoolite");
		controller.GoAppLink("zoo");
		Install("com.example.zoo");
		controller.GoAppLink("zoo");
		controller.GoAppLink("both");
		// Removed before the assert, so that a failure still leaves the shared asset as it was
		// loaded.
		appDomain.Remove("both");

		Assert.Equal(new[] {
			"Application.OpenURL: market://details?id=com.example.zoo",
			"Application.OpenURL: market://details?id=com.example.zoolite",
			"SysUtilsProxy.OpenApp: com.example.zoolite://",
			"SysUtilsProxy.OpenApp: com.example.zoo://",
			"Application.OpenURL: market://details?id=com.example.free" }, output.ToString().Trim().Split('\n'));
	}

	[Fact]
	public void TapOpensTheStoreBehindTheGateAndAnInstalledAppAtOnce()
	{
		AppSettings.instance.appInfo.activeAppType = MageAppType.Full;
		var button = Button("zoo");
		Time.Pass(0);

		// With nothing installed and Full active, a gate view is expected, and no store page until
		// it is answered.
		button.gameObject.SendMessage("OnMouseDown");
		var gate = SceneObjects.FirstComponent<ParentalGateView>(false, false);
		Assert.DoesNotContain("OpenURL", output.ToString());
		gate.Answer(gate.rightAnswer);
		Assert.Contains("Application.OpenURL: market://details?id=com.example.zoo", output.ToString());

		Install("com.example.zoolite");
		button.gameObject.SendMessage("OnMouseDown");
		Assert.Null(SceneObjects.FirstComponent<ParentalGateView>(false, false));
		Assert.Contains("SysUtilsProxy.OpenApp: com.example.zoolite://", output.ToString());
		Assert.True(button.localAppLink.activeSelf);
	}

	[Fact]
	public void WrongGateAnswerOpensNothingAndOnlyTheFullEditionHasAGate()
	{
		AppSettings.instance.appInfo.activeAppType = MageAppType.Full;
		var button = Button("farm");
		Time.Pass(0);
		button.gameObject.SendMessage("OnMouseDown");
		var gate = SceneObjects.FirstComponent<ParentalGateView>(false, false);
		// Any answer other than the right one; Answer destroys the view either way, so the gate
		// then tests false.
		gate.Answer(gate.rightAnswer + 1);
		Assert.False(gate);
		Assert.DoesNotContain("OpenURL", output.ToString());

		AppSettings.instance.appInfo.activeAppType = MageAppType.Lite;
		// iPhone makes GetAppInStore build the itms-apps URL; SceneTest sets Android back for the
		// next test.
		Application.platform = RuntimePlatform.IPhonePlayer;
		var liteButton = Button("farm");
		Time.Pass(0);
		liteButton.gameObject.SendMessage("OnMouseDown");
		AppSettings.instance.appInfo.activeAppType = MageAppType.Full;

		Assert.Contains("Application.OpenURL: itms-apps://itunes.apple.com/app/com.example.farmlite", output.ToString());
	}

	[Fact]
	public void LockedWidgetsAndCanExecuteOffStopTheTap()
	{
		var button = Button("farm");
		Time.Pass(0);
		// SceneTest's cleanup destroys AppState's GameObject, so the next test gets a new
		// singleton with this flag off.
		AppState.instance.lockWidgets = true;
		button.gameObject.SendMessage("OnMouseDown");
		Assert.Null(SceneObjects.FirstComponent<ParentalGateView>(false, false));

		// Getting past the lock is not enough while canExecute is off.
		button.ignoreLockWidget = true;
		button.widgetSettings.canExecute = false;
		button.gameObject.SendMessage("OnMouseDown");
		Assert.Null(SceneObjects.FirstComponent<ParentalGateView>(false, false));

		button.widgetSettings.canExecute = true;
		button.gameObject.SendMessage("OnMouseDown");
		Assert.NotNull(SceneObjects.FirstComponent<ParentalGateView>(false, false));
	}
}
