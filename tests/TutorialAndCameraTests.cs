/*
 * Tests the tutorial's timing and its end, and the camera's distance and turning, on a fresh game
 * driven through Host commands.
 */
using UnityEngine;
using Xunit;

public class TutorialAndCameraTests : GameTest
{
	[Fact]
	public void TheQuestPanelShowsThenTheTutorialComesUp()
	{
		// 4.4 s is 264 frames: the quest panel is up and the tutorial is not; by 4.6 s the
		// tutorial has replaced the quest menu and paused the game.
		Run("wait 4.4");
		Assert.NotNull(Find("QuestPanel"));
		Assert.Null(Find("TutorialMenu"));
		Run("wait 0.2");
		Assert.Null(Find("QuestDetailMenu"));
		Assert.NotNull(Find("TutorialMenu"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void NoTutorialComesUpWhenItIsCompleteOrAlreadyOpen()
	{
		Run("pref TutorialComplete 1", "wait 5");
		Assert.Null(Find("QuestDetailMenu"));
		Assert.Null(Find("Tutorial"));

		// The second half restarts with cleared prefs, so TutorialComplete is unset again, and
		// checks that an object already tagged TutorialMenu keeps a second one from coming up.
		PlayerPrefs.DeleteAll();
		Host.Load();
		new GameObject("OpenMenu").tag = "TutorialMenu";
		Run("wait 5");
		Assert.Null(Find("QuestDetailMenu"));
		Assert.Null(Find("Tutorial"));
	}

	[Fact]
	public void TheOkayButtonEndsTheTutorial()
	{
		Run("wait 5");
		Assert.Null(Find("SwipePanel"));
		Run("tap btnOkay");
		Assert.Contains("Tutorial::Controls::Okay", log.ToString());
		Assert.NotNull(Find("NightEffect"));
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(Find("SwipePanel"));
		Assert.Null(Find("Tutorial"));
		// The swipe hint destroys itself 3 s after it appears; 3.1 s leaves a margin.
		Run("wait 3.1");
		Assert.Null(Find("SwipePanel"));
	}

	[Fact]
	public void TheCameraComesInWhileThePlayerStandsAndGoesBackWhileWalking()
	{
		// While standing, the distance eases from 13.5 toward 12.5, and walking sends it back
		// toward 13.5.
		Assert.Equal(13.5f, Constants.cameraDistance, 1);
		Run("wait 0.5");
		Assert.Equal(13f, Constants.cameraDistance, 1);
		Run("wait 1");
		Assert.InRange(Constants.cameraDistance, 12.48f, 12.5f);
		Run("walk", "wait 0.5");
		Assert.Equal(13f, Constants.cameraDistance, 1);
		Run("wait 1");
		Assert.InRange(Constants.cameraDistance, 13.5f, 13.52f);
	}

	/// <summary>
	/// The columns are the touch start, the drag end, the stick y, and the expected pitch and yaw;
	/// each row that expects 0 and 0 starts its drag too far off the middle, drags too far, or has
	/// the stick pushed.
	/// </summary>
	[Theory]
	[InlineData("700 700", "1180 430", "0", 22.5, 45)]
	[InlineData("700 700", "700 1000", "0", -6.5, 0)]
	[InlineData("100 700", "400 700", "0", 0, 0)]
	[InlineData("700 200", "1180 300", "0", 0, 0)]
	[InlineData("700 700", "1500 700", "0", 0, 0)]
	[InlineData("700 700", "1180 700", "0.5", 0, 0)]
	public void ADragFromTheMiddleTurnsTheCamera(string touch, string drag, string stick, double pitch, double yaw)
	{
		Run("stick " + stick, "touch " + touch, "drag " + drag);
		Assert.Equal(pitch, Find("Main Camera").transform.eulerAngles.x, 2);
		Assert.Equal(yaw, Find("Main Camera").transform.eulerAngles.y, 2);
	}

	[Fact]
	public void ADragTurnsTheCameraInASceneWithoutTheJoystick()
	{
		GameObject camera = null;
		// Scene 1 holds only a camera, with no Joystick object, and a drag must still turn it.
		Engine.LoadScene(1, () => camera = new GameObject("Camera"));
		camera.AddComponent<CameraRotationController>();
		Run("touch 700 700", "drag 1180 430");
		Assert.Equal(45f, camera.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void NoTurnWhileTheTutorialShows()
	{
		// After 5 s the tutorial is up, and a drag must leave the camera unturned.
		Run("wait 5", "touch 700 700", "drag 1180 700");
		Assert.Equal(0f, Find("Main Camera").transform.eulerAngles.y);
	}
}
