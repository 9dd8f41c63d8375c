/*
 * Checks AppPushController between OneSignal and Messenger. With PNS enabled, a delivered
 * notification is expected to reach pnsNotification listeners with its message, data and active
 * flag. With PNS disabled, the controller is expected to remove itself while keeping its
 * GameObject.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PushTests : SceneTest
{
	private string received;

	private void
	Listen()
	{
		Messenger.AddListener<string, Dictionary<string, object>, bool>(AppState.EventTypes.pnsNotification,
			(message, data, isActive) => received = message + data["id"] + isActive);
	}

	[Fact]
	public void NotificationReachesPnsListeners()
	{
		AppSettings.instance.PNS.enabled = true;
		new GameObject("App").AddComponent<AppPushController>();
		Time.Pass(0);
		Listen();

		OneSignal.Deliver("hello", new Dictionary<string, object> { { "id", 7 } }, true);

		Assert.Equal("hello7True", received);
	}

	[Fact]
	public void WithoutPnsTheControllerReleasesItselfAndKeepsItsGameObject()
	{
		AppSettings.instance.PNS.enabled = false;
		var go = new GameObject("App");
		var controller = go.AddComponent<AppPushController>();
		Time.Pass(8);
		// Turned back on only after the controller is gone, since the AppSettings asset is shared
		// by all tests.
		AppSettings.instance.PNS.enabled = true;
		Listen();

		OneSignal.Deliver("hello", new Dictionary<string, object> { { "id", 7 } }, true);

		Assert.Null(received);
		Assert.False(controller);
		Assert.True(go);
		Assert.Null(go.GetComponent<AppPushController>());
	}
}
