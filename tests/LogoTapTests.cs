/*
 * Checks LogoTap. After the first frame, the logo's collider is expected to be enabled and the
 * frame rate set to 60. A tap or the end-of-scenario event is expected to fade through SceneFader
 * to build index 2, the last of three, and to do so only once. LoadCount counts the printed
 * LoadLevel lines for that index.
 */
using UnityEngine;
using Xunit;

public class LogoTapTests : SceneTest
{
	private int
	LoadCount()
	{
		return output.ToString().Split("Application.LoadLevel: 2").Length - 1;
	}

	private GameObject
	Logo()
	{
		Application.levelCount = 3;
		var logo = new GameObject("Logo");
		// Starts disabled, so that the assertion shows Start turning it on.
		logo.AddComponent<BoxCollider>().enabled = false;
		logo.AddComponent<LogoTap>();
		Time.Pass(0);
		return logo;
	}

	[Fact]
	public void TapFadesToTheLastSceneOnce()
	{
		Application.targetFrameRate = -1;
		new GameObject("SceneFader").AddComponent<SceneFader>();
		var logo = Logo();
		Assert.True(logo.GetComponent<BoxCollider>().enabled);
		Assert.Equal(60, Application.targetFrameRate);

		logo.SendMessage("OnMouseDown");
		Assert.Equal(0, LoadCount());
		// Two seconds (100 frames) outlast the one-second fade.
		Time.Pass(2);
		logo.SendMessage("OnMouseDown");
		Messenger.Broadcast(ScenarioStages.Stage_End.EventName);
		Time.Pass(2);

		Assert.Equal(1, LoadCount());
	}

	[Fact]
	public void EndOfScenarioFadesToTheLastScene()
	{
		new GameObject("SceneFader").AddComponent<SceneFader>();
		Logo();

		Messenger.Broadcast(ScenarioStages.Stage_End.EventName);
		Time.Pass(2);

		Assert.Equal(1, LoadCount());
	}

	[Fact]
	public void WithoutSceneFaderATapLoadsNothing()
	{
		Logo().SendMessage("OnMouseDown");
		Time.Pass(2);

		Assert.Equal(0, LoadCount());
	}
}
