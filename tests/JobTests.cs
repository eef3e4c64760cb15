// One short test a job of shared/JOBS.md, through the host's scenes and commands, then the rules
// that the jobs rest on. The game keeps static state, so the tests run one at a time, each with its
// own PlayerPrefs file and the static state it depends on set afresh.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor's reset runs before every test. The
/// player field stays null until the first Do call or an explicit new Player().
/// </summary>
public class JobTests
{
	/// <summary>
	/// The rider's seven body parts, in the order the outfit test expects the sprite names 21 to
	/// 27. The crash test also checks each part for a collider that is not a trigger.
	/// </summary>
	static readonly string[] Parts = { "head", "chest", "arm", "hand", "body down", "thigh", "foot" };
	Player player;

	public JobTests()
	{
		// Each test gets its own prefs file in the temp folder, so a saved bike, sound setting,
		// score or star count never carries over. The PlayerPrefs stub reloads whenever path
		// changes, so its cached values are dropped as well.
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
		// The level number, its defaults and the dialog flags live in static fields, so they are
		// set back here in case an earlier test changed them.
		StaticVariables.levelNo = 1;
		StaticVariables.level1DefaultValue();
		StaticVariables.isLevelComp = StaticVariables.isLevelFail = StaticVariables.isPauseDialog = StaticVariables.isHelpRead = false;
		// The private static AdsManager.instance is set back to null through reflection, so an
		// object left there by an earlier test does not stay in place for this one.
		typeof(AdsManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>
	/// Creates the Player on first use, runs each command in order and joins the output of every
	/// command into one string. Assertions can then search the output of the whole sequence at
	/// once.
	/// </summary>
	string Do(params string[] commands)
	{
		if (player == null)
			player = new Player();
		return string.Concat(commands.Select(player.Run));
	}

	/// <summary>
	/// The level is set before race and play are tapped. The 0.1 second wait lets the level start
	/// before the test looks at it.
	/// </summary>
	string Race(int level = 1)
	{
		StaticVariables.levelNo = level;
		return Do("tap race", "tap play", "wait 0.1");
	}

	/// <summary>
	/// Finds an object by name. Text, X and Sprite build on it, and Sprite's ?. gives null when the
	/// renderer has no sprite.
	/// </summary>
	GameObject Shown(string name) => player.Find(name);
	string Text(string name) => Shown(name).GetComponent<Text>().text;
	float X(string name) => Shown(name).transform.position.x;
	string Sprite(string name) => Shown(name).GetComponent<SpriteRenderer>().sprite?.name;

	[Fact]
	public void MenuOpensWithAdsAndEscapeReloadsIt()
	{
		// The Player is made directly, not through Do, so that Screen() returns the opening output
		// before any command runs.
		player = new Player();
		string screen = player.Screen();
		Assert.Contains("camera at (-17.90, -0.99, -10.00)", screen);
		Assert.Contains("> ads started", screen);
		Assert.Contains("> ad banner BANNER CENTER_HORIZONTAL TOP shown", screen);
		Assert.Contains("> ad banner BANNER CENTER_HORIZONTAL BOTTOM shown", screen);
		Assert.Contains("> ad interstitial shown", screen);
		// Escape on the menu reloads scene 0. The test expects the ads not to start a second time.
		screen = Do("key escape");
		Assert.Contains("> scene 0 loaded", screen);
		Assert.DoesNotContain("ads started", screen);
	}

	[Fact]
	public void RaceLoadsTheRaceScene()
	{
		string screen = Do("tap race");
		Assert.Contains("> sound click", screen);
		Assert.Contains("> ad interstitial shown", screen);
		Assert.Contains("> scene 1 loaded", screen);
		Assert.NotNull(Shown("help dialog"));
	}

	[Fact]
	public void BikeChoiceShowsTheSavedBikeAndSavesTheChoice()
	{
		// A saved bike of 3 is expected to show the object bike4, and tapping bike2 saves 1. So
		// saved indices count from zero and object names from one.
		PlayerPrefs.SetInt("bike", 3);
		Do("tap bike");
		Assert.Null(Shown("main dialog"));
		Assert.Equal(5.54f, Camera.main.transform.position.x);
		Assert.Equal(-10, Camera.main.transform.position.z);
		Assert.Equal(1.2f, Shown("bike4").transform.localScale.x);
		Do("tap bike2");
		Assert.Equal(1, PlayerPrefs.GetInt("bike"));
		Assert.NotNull(Shown("main dialog"));
		// Select keeps the bike that is shown, the saved 3 here. Back, after 0 is saved, leaves
		// the value as it was and returns to the main dialog.
		Do("tap bike", "tap select");
		Assert.Equal(3, PlayerPrefs.GetInt("bike"));
		PlayerPrefs.SetInt("bike", 0);
		Do("tap bike", "tap back");
		Assert.Equal(0, PlayerPrefs.GetInt("bike"));
		Assert.NotNull(Shown("main dialog"));
	}

	[Fact]
	public void RiderWearsTheChosenBikesOutfit()
	{
		PlayerPrefs.SetInt("bike", 2);
		Race();
		// For bike 2 the sprite names are the bike number followed by the part's place from 1 to
		// 7, so they run from 21 to 27.
		Assert.Equal(new[] { "21", "22", "23", "24", "25", "26", "27" }, Parts.Select(Sprite));
	}

	[Fact]
	public void SoundOffSilencesClicksAndTheEngine()
	{
		// The click of the tap that turns sound off is still heard, and the value 1 is saved for
		// off. From the pause dialog, the tap that turns sound back on is silent and saves 0.
		Assert.Contains("> sound click", Do("tap sound"));
		Assert.Equal("sound off", Shown("sound").GetComponent<Image>().sprite.name);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		string screen = Race() + Do("press forward", "wait 1");
		Assert.DoesNotContain("> sound engine", screen);
		Assert.DoesNotContain("> sound coin", screen);
		Do("tap pause");
		Assert.DoesNotContain("> sound click", Do("tap sound"));
		Assert.Equal("sound on", Shown("sound").GetComponent<Image>().sprite.name);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void RateAndMoreOpenTheStorePages()
	{
		// Only the store path and its query key are checked, not the whole link.
		string screen = Do("tap rate");
		Assert.Contains("> sound click", screen);
		Assert.Contains("> ad interstitial shown", screen);
		Assert.Contains("/store/apps/details?id=", screen);
		Assert.Contains("/store/apps/developer?id=", Do("tap more"));
	}

	[Fact]
	public void ExitAsksAndYesQuits()
	{
		Do("tap exit");
		Assert.NotNull(Shown("exit dialog"));
		Do("tap no");
		Assert.Null(Shown("exit dialog"));
		Assert.Contains("> quit", Do("tap exit", "tap yes"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void AboutScreenDrawsItsTextureAndTextInAScrollView()
	{
		// The expected rects follow the stub's 1280 by 720 screen. The label line has three spaces
		// after "gui": one from the prefix and two from the stub's indent for one open scroll
		// view.
		string screen = Do("scene 2");
		Assert.Contains("gui texture about at (0, 0, 1280, 720)", screen);
		Assert.Contains("gui scroll view at (0, 0, 1260, 720)", screen);
		Assert.Contains("gui   label size 24 at (20, 40, 1260, 720): ", screen);
	}

	[Fact]
	public void TitleGradientIsWhiteOnTopAndBlackBelow()
	{
		// Corner colours print as Color32, so white is 255 on every channel. With empty text the
		// line ends right after the size, with no gradient part.
		Assert.Contains("title: \"title\" size 14, top RGBA(255, 255, 255, 255) RGBA(255, 255, 255, 255), bottom RGBA(0, 0, 0, 255) RGBA(0, 0, 0, 255)",
			Do("show"));
		Shown("title").GetComponent<Text>().text = "";
		Assert.Contains("title: \"\" size 14\n", Do("show"));
	}

	[Fact]
	public void PlayStartsTheLevelAndEscapeShowsTheLevelSelection()
	{
		// Both values are set to something else first, so the assertion shows that play writes 40
		// and 1 and does not keep what was left over.
		StaticVariables.cameraEndPoint = 0;
		Time.timeScale = 0.5f;
		string screen = Race();
		Assert.Contains("> ad banner BANNER CENTER_HORIZONTAL BOTTOM hidden", screen);
		Assert.Equal("bg0", Sprite("background"));
		Assert.Null(Shown("snow"));
		Assert.NotNull(Shown("Level1"));
		Assert.Equal((13, 17, 40f, 1f), (StaticVariables.totalCoin, StaticVariables.levelTime, StaticVariables.cameraEndPoint, Time.timeScale));
		// Reloading scene 1 and pressing escape before play shows the level selection in place of
		// the help dialog.
		Do("scene 1", "key escape");
		Assert.Null(Shown("help dialog"));
		Assert.Equal(115, Shown("level selection").GetComponent<GUIText>().fontSize);
	}

	[Fact]
	public void RideMovesTheBikeAndTheCamera()
	{
		// grounded is forced to false, so the check after Race shows that starting the ride sets
		// it.
		StaticVariables.grounded = false;
		Race();
		Assert.True(StaticVariables.grounded);
		Assert.Contains("> sound engine", Do("press forward"));
		Do("wait 1");
		Assert.InRange(X("bike"), -7.5f, -6.5f);
		Assert.InRange(Camera.main.transform.position.x, -7.4f, X("bike"));
		string screen = Do("release forward");
		Assert.Contains("> sound engine stops", screen);
		Assert.Contains("> sound idle", screen);
		// Five seconds without throttle is expected to bring the bike to a stop, because half a
		// second more leaves its x unchanged. Holding back then moves it more than 4 units the
		// other way.
		Do("wait 5");
		float stopped = X("bike");
		Do("wait 0.5");
		Assert.Equal(stopped, X("bike"));
		Do("press back", "wait 0.5");
		Assert.True(X("bike") < stopped - 4);
	}

	[Fact]
	public void CoinsAreCountedAndLeaveASparkle()
	{
		Race();
		// Within 0.4 seconds at full throttle the first coin of level 1 is taken. That leaves 12
		// of the 13 coins that play reports as totalCoin.
		string screen = Do("press forward", "wait 0.4");
		Assert.Equal("01", Text("coins"));
		Assert.Contains("> sound coin", screen);
		Assert.Equal(12, GameObject.FindGameObjectsWithTag("Untagged").Count(go => go.name == "coin"));
		GameObject sparkle = Shown("sparkle");
		Assert.Equal(-10, sparkle.transform.position.x);
		Do("wait 0.7");
		// The sparkle object is expected to be destroyed by 0.7 seconds, which Unity's overloaded
		// == reports as null.
		Assert.True(sparkle == null);
	}

	[Fact]
	public void TimerRunsInGameTimeAndStops()
	{
		Race();
		Do("wait 2.5", "tap pause");
		Assert.Equal("Level:01", Text("level"));
		Assert.StartsWith("00:01:", Text("time"));
		// The timer text is kept once while paused and once after the crash, and a further second
		// of waiting must leave it unchanged each time.
		string paused = Text("time");
		Do("wait 1");
		Assert.Equal(paused, Text("time"));
		Do("tap resume", "press back", "wait 1");
		string crashed = Text("time");
		Do("wait 1");
		Assert.Equal(crashed, Text("time"));
	}

	[Fact]
	public void FinishSavesTheScoreAndShowsTheCompleteDialog()
	{
		Race();
		Assert.Contains("> sound finish", Do("press forward", "wait 8"));
		// The score is the 1300 bonus plus 1000 minus the seconds taken. At 8 seconds that is
		// 2292, saved as both the current and the best score because Best1 starts empty.
		int score = 1300 + 1000 - StaticVariables.second;
		Assert.Equal("" + score, PlayerPrefs.GetString("Current1"));
		Assert.Equal("" + score, PlayerPrefs.GetString("Best1"));
		Assert.Equal(3, PlayerPrefs.GetInt("Star1"));
		// The bike stays put after the finish. The complete dialog is still absent one second
		// later and shown after two, and by then level 2 is in the comma-separated Level list.
		float stopped = X("bike");
		Do("wait 1");
		Assert.Equal(stopped, X("bike"));
		Assert.Null(Shown("level complete"));
		Do("wait 1");
		Assert.Contains("2", PlayerPrefs.GetString("Level").Split(','));
		Assert.Null(Shown("Level1"));
		Assert.NotNull(Shown("level complete"));
	}

	[Fact]
	public void CompleteDialogShowsTheLevelsFiguresEachTime()
	{
		// A best of 5000 lies above this run's total, so it must stay. The dialog still shows this
		// run's figures, and it shows them again for level 2 after continue.
		PlayerPrefs.SetString("Best1", "5000");
		Race();
		Do("press forward", "wait 10");
		int time = 1000 - StaticVariables.second;
		Assert.Equal(new[] { "Level: 1", "1300", "" + time, "" + (1300 + time) }, new[] { "level", "bonus", "time score", "total" }.Select(Text));
		Assert.Equal("5000", PlayerPrefs.GetString("Best1"));
		Assert.All(new[] { "trophy1", "trophy2", "trophy3" }, name => Assert.Equal("trophy", Shown(name).GetComponent<GUITexture>().texture.name));
		Do("tap continue", "wait 2.1", "press forward", "wait 10");
		Assert.Equal("Level: 2", Text("level"));
	}

	[Fact]
	public void CrashBreaksTheRiderAndShowsTheFailedDialog()
	{
		Race();
		Assert.Contains("> sound crash", Do("press back", "wait 0.6"));
		Assert.Null(Shown("pause"));
		// After the crash, arm, body down and thigh each keep one hinge joint, while hand and foot
		// have none.
		Assert.Equal(new[] { 1, 0, 1, 1, 0 }, new[] { "arm", "hand", "body down", "thigh", "foot" }.Select(part => Shown(part).GetComponents<HingeJoint2D>().Length));
		Assert.All(Parts, part => Assert.False(Shown(part).GetComponent<Collider2D>().isTrigger));
		string screen = Do("wait 2");
		Assert.Null(Shown("Level1"));
		Assert.NotNull(Shown("level failed"));
		Assert.Contains("> ad banner BANNER CENTER_HORIZONTAL BOTTOM shown", screen);
		Assert.Contains("> ad interstitial shown", screen);
	}

	[Fact]
	public void FailedDialogShowsTheLevelThatFailed()
	{
		Race();
		Do("press back", "wait 2.6");
		Assert.Equal(("Level 1", "Score 0", 38), (Text("level"), Text("score"), Shown("score").GetComponent<Text>().fontSize));
		// Replay waits 2.1 seconds for the level to spawn again. Next from the pause dialog then
		// moves to level 2 before the second crash, so the dialog must show the level that failed.
		Do("tap replay", "wait 2.1", "tap pause", "tap next", "wait 2.1", "press back", "wait 2.6");
		Assert.Equal("Level 2", Text("level"));
	}

	[Fact]
	public void PauseFreezesTheRideAndResumeGoesOn()
	{
		Race();
		Do("press forward", "tap pause");
		// Pausing sets timeScale to 0, so the bike's x stays the same through a second of waiting.
		// Escape during the ride opens the same pause dialog.
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Shown("pause dialog"));
		float paused = X("bike");
		Do("wait 1");
		Assert.Equal(paused, X("bike"));
		Do("tap resume", "wait 0.2");
		Assert.Null(Shown("pause dialog"));
		Assert.True(X("bike") > paused);
		Do("key escape");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Shown("pause dialog"));
	}

	[Fact]
	public void ReplaySpawnsTheSameLevelAfresh()
	{
		Race();
		// The replayed level is still absent after 1.9 seconds and present by 2.1. By then the
		// coin count and the bike's start at x -15 are back to their first values.
		Do("press forward", "wait 0.4", "tap pause", "tap replay", "wait 1.9");
		Assert.Null(Shown("Level1"));
		Do("wait 0.2");
		Assert.Equal("00", Text("coins"));
		Assert.Equal(0, StaticVariables.coinCounter);
		Assert.Equal(-15, X("bike"));
		Do("press back", "wait 2.6", "tap replay", "wait 2.1");
		Assert.NotNull(Shown("Level1"));
	}

	[Fact]
	public void NextAndContinueSpawnTheFollowingLevel()
	{
		// The background is expected to follow the level: bg0 for level 1, bg1 for 6, bg4 for 21
		// and bg5 for 26.
		Race(5);
		Do("press forward", "wait 10", "tap continue");
		Assert.Equal(6, StaticVariables.levelNo);
		Assert.Equal("bg1", Sprite("background"));
		Assert.Equal(-17.8f, Camera.main.transform.position.x);
		Do("wait 2");
		Assert.NotNull(Shown("Level6"));
		Do("tap pause", "tap next", "wait 2");
		Assert.Null(Shown("Level6"));
		Assert.NotNull(Shown("Level7"));
	}

	[Fact]
	public void MenuResetsTheFlagsAndLoadsTheMenu()
	{
		Race();
		string screen = Do("tap pause", "tap menu");
		Assert.Contains("> scene 0 loaded", screen);
		Assert.Equal(1, Time.timeScale);
		// Menu must clear every pause and end flag and set timeScale back to 1, or the next race
		// would start frozen or with a dialog.
		Assert.False(StaticVariables.isPause || StaticVariables.isPauseDialog || StaticVariables.isLevelComp || StaticVariables.isLevelFail);
		Assert.NotNull(Shown("main dialog"));
	}

	[Fact]
	public void SnowFallsAndStartsAgainAtTheTop()
	{
		Race(21);
		Assert.NotNull(Shown("snow"));
		float top = Shown("snow1").transform.position.y;
		Do("wait 1");
		// snow1 is expected to fall exactly one unit in one second of game time, to three decimal
		// places.
		Assert.Equal(top - 1, Shown("snow1").transform.position.y, 3);
		Do("wait 4");
		float falling = Shown("snow4").transform.position.y;
		Do("wait 5");
		// Between five and ten seconds snow4 ends up higher, so it has gone back to the top.
		Assert.True(Shown("snow4").transform.position.y > falling);
	}

	[Fact]
	public void StarRulesDifferAndTheTimeScoreStopsAtZero()
	{
		Race();
		Do("press forward", "wait 4");
		// Setting min to 20 during the ride makes the elapsed time large enough that the time
		// score stops at 0 and does not go negative. The total is then the 1300 bonus alone.
		StaticVariables.min = 20;
		Do("wait 4");
		Assert.Equal(1, PlayerPrefs.GetInt("Star1"));
		Do("wait 2");
		// The saved star count goes from 1 to 2 between the two checks, and the dialog shows two
		// trophies out of three.
		Assert.Equal(2, PlayerPrefs.GetInt("Star1"));
		Assert.Equal(("0", "1300"), (Text("time score"), Text("total")));
		Assert.Equal(new[] { "trophy", "trophy", "no trophy" }, new[] { "trophy1", "trophy2", "trophy3" }.Select(name => Shown(name).GetComponent<GUITexture>().texture.name));
	}

	[Fact]
	public void BackgroundBandAndSnowFollowTheLevel()
	{
		Race(21);
		Assert.Equal("bg4", Sprite("background"));
		Assert.NotNull(Shown("snow"));
		Do("tap pause", "tap menu");
		Race(25);
		// Next from level 25 leads to level 26, which still has snow and moves on to bg5.
		Do("tap pause", "tap next");
		Assert.Equal("bg5", Sprite("background"));
		Assert.NotNull(Shown("snow"));
	}

	[Fact]
	public void ComingSoonPastLevelThirty()
	{
		Race(30);
		// Next from level 30 shows a coming-soon text in place of a level, and menu from there
		// loads scene 0.
		Do("tap pause", "tap next", "wait 2.1");
		Assert.Null(Shown("Level30"));
		Assert.Equal("More levels coming soon", Text("text"));
		Assert.Contains("> scene 0 loaded", Do("tap menu"));
	}

	[Fact]
	public void TimerRollsOverToTheNextMinute()
	{
		Race();
		Do("wait 1.5");
		// second is forced to 59, so the next tick rolls the timer over to minute 1.
		StaticVariables.second = 59;
		Do("wait 1");
		Assert.StartsWith("01:00:", Text("time"));
	}

	[Fact]
	public void SoundSettingIsReadAgainOnANewStart()
	{
		Do("tap sound");
		// A new Player reads the sound setting again from the same prefs file, so sound stays off
		// and the tap that turns it on is silent.
		player = new Player();
		Assert.Equal("sound off", Shown("sound").GetComponent<Image>().sprite.name);
		Assert.DoesNotContain("> sound click", Do("tap sound"));
	}
}
