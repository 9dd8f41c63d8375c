// The host's part: builds the objects a scene would hold, then turns typed lines into the engine's events.
using System;
using System.Collections.Generic;
using System.Globalization;
using Beldero.Utils;
using UnityEngine;
using Object = UnityEngine.Object;

// Three scenes in the build, the count LogoTapTests also sets before it expects loads of build
// index 2.
Application.levelCount = 3;

// AddComponent runs Awake at once, while Start waits for the first frame that Time.Pass runs.
var app = new GameObject("App");
app.AddComponent<AppSettingsHolder>();
app.AddComponent<AppPushController>();
var logo = new GameObject("Logo");
logo.AddComponent<BoxCollider>();
logo.AddComponent<LogoTap>();
new GameObject("SceneFader").AddComponent<SceneFader>();

var buttons = new Dictionary<string, OpenAppLinkButton>();
// Reading instance loads the settings file and throws when it is missing, outside the try below,
// so the program stops here.
foreach(var key in AppSettings.instance.appDomain.Keys)
{
	// One button per app key, stored under that same key so that tap KEY finds it.
	var button = new GameObject(key).AddComponent<OpenAppLinkButton>();
	button.appKey = key;
	button.localAppLink = new GameObject(key + "/local");
	button.storeAppLink = new GameObject(key + "/store");
	buttons.Add(key, button);
}

Messenger.AddListener<string, Dictionary<string, object>, bool>(AppState.EventTypes.pnsNotification, (message, data, isActive) =>
	Console.WriteLine("pns: " + message + " data: " + string.Join(", ", data) + " isActive: " + isActive));

// Even zero seconds runs one frame, so every Start above has run before the first line is read.
Time.Pass(0);
Console.WriteLine("lines: install ID, remove ID, wait SECONDS, pause, resume, tap KEY|logo, answer N, push TEXT, end, asset NAME");
string line;
while((line = Console.ReadLine()) != null)
{
	// Splits only once: "push hi there" gives the word push and the argument "hi there".
	var words = line.Trim().Split(' ', 2);
	var arg = words.Length > 1 ? words[1] : "";
	try
	{
		switch(words[0])
		{
			case "install": SysUtilsProxy.installedApps.Add(MgCommonUtils.GetAppLocalUri(arg)); break;
			case "remove": SysUtilsProxy.installedApps.Remove(MgCommonUtils.GetAppLocalUri(arg)); break;
			// With the invariant culture, "0.5" parses the same in any locale; that is 25 frames
			// of 0.02 seconds.
			case "wait": Time.Pass(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			case "pause":
			case "resume":
				foreach(var go in Object.FindObjectsOfType<GameObject>())
					go.SendMessage("OnApplicationPause", words[0] == "pause");
				break;
			// An unknown key throws KeyNotFoundException, which the catch below prints.
			case "tap": (arg == "logo" ? logo : buttons[arg].gameObject).SendMessage("OnMouseDown"); break;
			case "answer": SceneObjects.FirstComponent<ParentalGateView>(false, true)?.Answer(int.Parse(arg)); break;
			case "push": OneSignal.Deliver(arg, new Dictionary<string, object> { { "sender", "example" } }, true); break;
			case "end": Messenger.Broadcast(ScenarioStages.Stage_End.EventName); break;
			case "asset": Console.WriteLine(PrjSettings.GetAssetNameToActivePlatform(arg)); break;
			default: Console.WriteLine("unknown line: " + line); break;
		}
	}
	catch(Exception e)
	{
		Console.WriteLine("error: " + e.Message);
	}

	// After each line, shows which link object of each button is active and whether its gate flag
	// is set.
	foreach(var button in buttons.Values)
		Console.WriteLine("  " + button.appKey + ": " + (button.localAppLink.activeSelf ? "local" : "store") + ", gate " + (button.widgetSettings.parentalGate ? "on" : "off"));
}
