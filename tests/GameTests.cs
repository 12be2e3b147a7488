/*
 * Drives the code-built scenes through the player loop with xunit and checks what the scripts do,
 * by reading component state and the lines the stubs print. All engine state is static, so the
 * constructor redirects console output and resets the build list, prefs, game variables, time
 * scale and touches for every test, and test parallelization is off. Helpers queue a scene and run
 * one frame, send messages to named objects, and feed touches and mouse states frame by frame.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	readonly StringWriter output = new();

	public GameTests()
	{
		Console.SetOut(output);
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Environment.SetEnvironmentVariable("PLAY_GAMES_SIGN_IN", null);
		GameVars.isLoggedIn = GameVars.disableMusic = false;
		GameVars.timesFailed = 0;
		Time.timeScale = 1;
		Input.touches = new Touch[0];
	}

	string[] Said()
	{
		// Returns the lines printed since the last call and clears them, so each assertion sees
		// only the output of the steps just before it.
		var lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		output.GetStringBuilder().Clear();
		return lines;
	}

	static void Frames(int n) { for (; n > 0; n--) PlayerLoop.Frame(0.02f); }
	static void Load(string scene) { SceneManager.LoadScene(scene); Frames(1); }
	static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	static void Press(string name, string method, object arg = null) => GameObject.Find(name).SendMessage(method, arg);
	/// <summary>
	/// The touches stay set after the ten frames until the next call changes them.
	/// </summary>
	static void Touch(float x, float y) { Input.touches = new[] { new Touch { position = new Vector2(x, y) } }; Frames(10); }
	static void Mouse(float x, bool held) { Input.mousePosition = new Vector3(x, 200, 0); Input.mouseHeld = held; Frames(1); }
	static void Hit(string other) => GameObject.Find("tractor").SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find(other) });

	// From the wheel's right (90 degrees) to its top (0 degrees): a quarter turn left.
	static TouchSteering SteerLeft()
	{
		Load("level1");
		// With the gui camera's orthographic size of 5 on a 480-pixel-high screen, one pixel is
		// 10/480 units, so 60 pixels from the centre is 1.25 units, inside the wheel's 1.5
		// half-width.
		Touch(460, 240);
		Touch(400, 300);
		return Get<TouchSteering>("steeringWheel");
	}

	[Fact]
	public void BootKeepsTheMapAwakeAndLoadsTheMenu()
	{
		Screen.sleepTimeout = 0;
		Load("startup");
		var map = Get<startUpScript>("startUp").mapObj;
		Frames(1);
		Assert.True(map);
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.NotNull(GameObject.Find("menu"));
	}

	[Fact]
	public void MusicButtonTogglesAndTheMenuRestoresIt()
	{
		Load("menu");
		Press("menu", "musicBtnClick");
		Assert.True(Get<AudioSource>("menu").mute);
		Assert.Equal("music off", Get<Image>("btn_music").sprite.name);
		Press("menu", "musicBtnClick");
		Assert.False(Get<AudioSource>("menu").mute);
		Assert.Equal("music on", Get<Image>("btn_music").sprite.name);
		GameVars.disableMusic = true;
		// With disableMusic set, the menu starts muted and shows the off sprite.
		Load("menu");
		Assert.True(Get<AudioSource>("menu").mute);
		Assert.Equal("music off", Get<Image>("btn_music").sprite.name);
	}

	[Fact]
	public void ConsentIsAskedOnceAndStartsTheServices()
	{
		GameVars.isLoggedIn = true;
		Load("menu");
		var textHolder = GameObject.Find("textHolder");
		Said();
		Press("menu", "acceptPolicy");
		Assert.False(textHolder.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("acceptPolicy"));
		// The sign-in is refused here because the environment variable was cleared, yet isLoggedIn
		// stays true as set above.
		Assert.Equal(new[] { "[ads] initialized YOUR_UNITY_ADS_GAME_ID", "[chartboost] interstitial shown at MainMenu", "[play games] activated", "[sign-in] refused" }, Said());
		Assert.Equal(1, PlayerPrefs.GetInt("socialSignIn"));
		Assert.True(GameVars.isLoggedIn);
		// On the next visit the stored consent hides the text, while the services still start.
		Load("menu");
		Assert.Null(GameObject.Find("textHolder"));
		Assert.Contains("[play games] activated", Said());
	}

	[Fact]
	public void LeaderboardAndAchievementsOpenOnceSignedIn()
	{
		Load("menu");
		Said();
		Press("menu", "leaderBoardBtn");
		Assert.Equal(1, PlayerPrefs.GetInt("socialSignIn"));
		Environment.SetEnvironmentVariable("PLAY_GAMES_SIGN_IN", "ok");
		// While signed out, a press only signs in and the leaderboard shows on the next press, so
		// these two presses give only one shown line.
		Press("menu", "leaderBoardBtn");
		Press("menu", "leaderBoardBtn");
		Press("menu", "achievementsBtn");
		Assert.Equal(new[] { "[sign-in] refused", "[sign-in] signed in", "[leaderboard] shown", "[achievements] shown" }, Said());
	}

	[Fact]
	public void LinksOpenTheirPages()
	{
		Load("menu");
		Said();
		foreach (var button in new[] { "leanMorePolicy", "social1Btn", "social2Btn", "rateGameBtn" }) Press("menu", button);
		Assert.Equal(new[] { "[url] http://www.examplestudio.example/privacy-policy.html", "[url] https://www.facebook.com/ExampleStudio",
			"[url] https://www.twitter.com/ExampleStudio", "[url] market://details?id=com.example.tractor3dgraintrans" }, Said());
	}

	[Fact]
	public void LevelSelectSlidesInAndBack()
	{
		Load("menu");
		Said();
		Press("menu", "startGameBtn");
		Press("levelSelect", "levelSelectBackBtn");
		Assert.Equal(new[] { "[animation] play levelSelectAnimation", "[animation] play levelSelectAnimationBack" }, Said());
	}

	[Fact]
	public void OnlyUnlockedLevelsOpen()
	{
		PlayerPrefs.SetInt("level2", 1);
		Load("menu");
		Assert.True(Get<Button>("level2").interactable);
		// The sprite comes from Resources, so this needs Resources/level2_unlocked.png beside the
		// test output.
		Assert.Equal("level2_unlocked", Get<Image>("level2").sprite.name);
		Assert.False(Get<Button>("level3").interactable);
		Assert.Null(Get<Image>("level3").sprite);
	}

	[Fact]
	public void LoadLevelWaitsForTheLoadingAnimation()
	{
		Load("menu");
		Said();
		Press("levelSelect", "loadLevel", 9);
		Frames(52);
		Assert.Equal(new[] { "[animation] play loadingScreenUpAnimation", "[scene] error: unknown scene level9" }, Said());
		Press("levelSelect", "loadLevel", 1);
		// 49 frames are 0.98 seconds, too soon for the load; three more frames pass the wait and
		// build the level.
		Frames(49);
		Assert.Equal(new[] { "[animation] play loadingScreenUpAnimation" }, Said());
		Frames(3);
		Assert.Equal(new[] { "[scene] loaded level1" }, Said());
	}

	[Fact]
	public void DraggingTheWheelSteersTheFrontWheelsAndLettingGoSpringsBack()
	{
		var steering = SteerLeft();
		Assert.Equal(-0.25f, steering.normalizedTurn, 3);
		Assert.Equal(steering.normalizedTurn, Get<DriveScript>("tractor").steeringInput);
		// A quarter turn left is -0.25, and the drive's 30-degree maximum makes the wheel
		// collider's angle -0.25 * 30 = -7.5.
		Assert.Equal(-7.5f, Get<WheelCollider>("wheelFR").steerAngle, 3);
		Assert.Equal(90, steering.transform.eulerAngles.z, 3);
		// The ray at (100, 100) is offset -6.25 units in x, outside the wheel, so the touch lets
		// go.
		Touch(100, 100);
		Frames(90);
		Assert.Equal(0, steering.normalizedTurn);
	}

	[Fact]
	public void TheWheelTurnsTheShortWayAndStopsAtOneTurn()
	{
		Load("level1");
		// Each touch is 10 pixels to one side of the top and 59 pixels up, about 9.6 degrees off
		// vertical, so the drag spans about 19 degrees, a 0.053 share of a turn.
		Touch(390, 299);
		Touch(410, 299);
		var steering = Get<TouchSteering>("steeringWheel");
		Assert.InRange(steering.normalizedTurn, 0.05f, 0.06f);
		// Sixteen points 45 degrees apart on a 60-pixel circle go clockwise twice round, but the
		// turn stops at 1.
		for (int i = 0; i < 16; i++) Touch(400 + 60 * MathF.Sin(i * MathF.PI / 4), 240 + 60 * MathF.Cos(i * MathF.PI / 4));
		Assert.Equal(1, steering.normalizedTurn, 3);
	}

	[Fact]
	public void TheCabTurnsWithTheWheel()
	{
		SteerLeft();
		// The cab's -90 degree yaw reads as 270 because eulerAngles wraps into 0 to 360.
		Assert.Equal(270, Get<Transform>("cab").eulerAngles.y, 2);
	}

	[Fact]
	public void WheelMeshesFollowTheirCollidersAndTrailerWheelsRoll()
	{
		SteerLeft();
		// 352.5 is the -7.5 degree steer of the front wheels, wrapped into 0 to 360.
		Assert.Equal(352.5f, Get<Transform>("wheelFLMesh").eulerAngles.y, 2);
		Get<WheelCollider>("trailerWheel").rpm = 100;
		Frames(5);
		Assert.Equal(48, Get<Transform>("trailerWheelMesh").eulerAngles.x, 2);
	}

	[Fact]
	public void TheCentreOfMassMovesToItsMarker()
	{
		Load("level1");
		Assert.Equal(new Vector3(0, -0.5f, 0.3f), Get<Rigidbody>("tractor").centerOfMass);
	}

	[Fact]
	public void ACrashFailsTheLevelButTheGroundDoesNot()
	{
		Load("level1");
		var failed = Get<controlScript>("gui").failedPanel;
		Hit("ground");
		Assert.False(failed.activeSelf);
		Hit("fence");
		Assert.True(failed.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, GameVars.timesFailed);
		Load("menu");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ZoomStepsStayWithinTheirLimits()
	{
		Load("level1");
		var zoom = Get<CameraZoom>("Main Camera");
		foreach (var step in new[] { 1, 1, -1, -1, -1, -1 }) { Input.scroll = step; Frames(1); }
		Assert.Equal(-2, zoom.zoomLimit);
		Assert.Equal(-8.5f, zoom.camSpot.position.z, 3);
		Frames(10);
		Assert.Equal(zoom.camSpot.position, zoom.transform.position);
	}

	[Fact]
	public void EachDragTurnsTheCameraByItsShareOfTheScreen()
	{
		Load("level1");
		foreach (var x in new[] { 400, 410 }) { Mouse(x, true); Mouse(x + 10, true); Mouse(x + 10, false); }
		// Two 10-pixel drags are 20 of the screen's 800 pixels, and 1/40 of a full turn is 9
		// degrees.
		Assert.Equal(9, Get<Transform>("Main Camera").eulerAngles.y, 2);
	}

	[Fact]
	public void TheMirrorFlipsItsImageOncePerFrame()
	{
		Load("level1");
		Frames(1);
		Assert.Equal(-Get<Camera>("guiCamera").projectionMatrix.m00, Get<Camera>("mirror").projectionMatrix.m00);
		Assert.False(GL.invertCulling);
	}

	[Fact]
	public void FrameCountersShowTheRateOrDisableThemselves()
	{
		Load("level1");
		Frames(60);
		// With every frame at 0.02 seconds, the rate is 50 per second and a frame takes about 20
		// ms.
		Assert.Equal("%:50.00", Get<GUIText>("fpsText").text);
		Assert.Matches(@"^19\.\dms 5\d\.\d\dFPS$", Get<GUIText>("FPS Display").text);
		// An fps component on an object without a GUIText is expected to disable itself after a
		// frame.
		var bare = new GameObject("bare", typeof(fps)).GetComponent<fps>();
		Frames(1);
		Assert.False(bare.enabled);
	}

	[Fact]
	public void TheWindmillTurnsADegreeAStep()
	{
		Load("level1");
		Frames(9);
		Assert.Equal(10, Get<Transform>("windmill").eulerAngles.z, 2);
	}

	[Fact]
	public void AnimalViewerPlaysSwapsAndLeaves()
	{
		Load("animals");
		Said();
		Press("gui", "PlayAnimation", "Walk");
		Press("gui", "PlayAnimation", "Jump");
		Assert.Equal(WrapMode.Loop, Get<Animation>("animal")["Walk"].wrapMode);
		Assert.Equal(WrapMode.Once, Get<Animation>("animal")["Jump"].wrapMode);
		Assert.Equal(new[] { "[animation] cross-fade Walk", "[animation] cross-fade Jump" }, Said());
		var skin = Get<Renderer>("skin");
		Press("gui", "SwapMaterials");
		Assert.Equal("skin2", skin.material.name);
		Press("gui", "SwapMaterials");
		Assert.Equal("skin1", skin.material.name);
		Press("gui", "LoadNewScene", "menu");
		Frames(1);
		Assert.Equal("[scene] loaded menu", Said()[0]);
	}
}
