/*
 * Plays the game end to end through Program.Do, the same typed commands the example reads, and
 * checks the screen through Engine.controls, the scene through Engine.scene, saved values through
 * PlayerPrefs and scores through contPoint's static fields. Each test's constructor first clears
 * the static state an earlier test could leave behind. It then points Console at a fresh
 * StringWriter, so printed ad and URL lines can be asserted on, and runs Program.Start, which
 * loads backLevel. Most tests then reach gameMode through ToGameMode and pick a track, so a change
 * anywhere on that path affects most of them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh and plays it by the example's typed commands.</summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// As a new start of the game: nothing saved, time running, no race left finished or paused.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		// These statics outlive a test within one run, so a finished or paused race from an
		// earlier test would otherwise carry over.
		AudioListener.pause = contPoint.finish = contPoint.pause = false;
		contPoint.active = true;
		// A new writer per test means output.ToString() holds only this test's prints.
		Console.SetOut(output);
		Program.Start();
	}

	static void Play(params string[] commands)
	{
		foreach (string command in commands) Program.Do(command);
	}

	static bool Shows(string name)
	{
		// A control matches on its style name or its text, as the tap command does, so a button
		// can be named either way.
		return Engine.controls.Any(c => c.style == name || c.text == name);
	}

	/// <summary>A new player's way in: the reward screen, the bonus, the car bought, Play.</summary>
	static void ToGameMode()
	{
		// The numbers traced: after the reward screen money is 300, the free-download tap raises
		// it to 1800, buying the car takes 1500 back to 300, and only then does Play lead on.
		Play("wait 2", "tap 1500 $", "tap buy", "tap Play");
		Assert.Equal("gameMode", Engine.scene);
	}

	[Fact]
	public void GarageOptionsFlipOncePerTapAndAreKept()
	{
		// Each tap flips one option from 0 to 1, and the buttons then show the other state's text.
		Play("wait 2", "tap OptionsCar", "tap sound - on", "tap controls - axel.", "tap normal game");
		Assert.Equal(new[] { 1, 1, 1 }, new[] { PlayerPrefs.GetInt("sound"), PlayerPrefs.GetInt("control"), PlayerPrefs.GetInt("complexity") });
		Assert.True(Shows("sound - off") && Shows("controls - button") && Shows("hard game"));
		Play("tap sound - off", "tap back");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.False(Shows("audio"));
	}

	[Fact]
	public void PlayLeadsToGameModeOnlyOnceTheCarIsBoughtWithMoney()
	{
		Play("wait 2", "tap buy", "tap Play");
		Assert.Equal("menu", Engine.scene);
		// With 300 and a price of 1500, the buy tap changes nothing, and Play stays in the menu.
		Assert.Equal(300, PlayerPrefs.GetInt("money"));
		Assert.Equal(0, upgrades.BuyCar);
		Play("tap 1500 $", "tap buy");
		Assert.Equal(1, PlayerPrefs.GetInt("BuyCar"));
		// 300 + 1500 from the bonus gives 1800, and the purchase takes 1500, leaving 300 again.
		Assert.Equal(300, PlayerPrefs.GetInt("money"));
		Assert.False(Shows("buy"));
		Play("tap Play");
		Assert.Equal("gameMode", Engine.scene);
	}

	[Fact]
	public void FreeDownloadBonusIsAddedOnceForBothScreens()
	{
		Play("wait 2", "tap 1500 $");
		Assert.Contains("open http://play.google.com/store/apps/details?id=com.example.promoapp", output.ToString());
		Assert.Equal(1800, PlayerPrefs.GetInt("money"));
		Play("tap buy", "tap Play");
		Assert.False(Shows("1500 $"));
		// Cleared so that the next Contains can see only the URL opened by the second screen's
		// tap.
		output.GetStringBuilder().Clear();
		Play("tap freeDownload");
		Assert.Contains("open http://play.google.com", output.ToString());
		// Still 300: the bonus taken on the first screen is not paid again on the second one.
		Assert.Equal(300, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void EscapeInTheGarageQuits()
	{
		Play("wait 2", "key Escape");
		Assert.True(Engine.quit);
		// The constructor does not reset quit, so it is cleared here for the tests that follow.
		Engine.quit = false;
	}

	[Fact]
	public void ModeChoiceLeadsToCareerOrQuickRaceAndBack()
	{
		ToGameMode();
		Play("tap career");
		Assert.Equal(1, PlayerPrefs.GetInt("gameModeQC"));
		Assert.True(Shows("track_1_gate"));
		Play("tap back", "tap quickRace");
		Assert.Equal(2, PlayerPrefs.GetInt("gameModeQC"));
		Assert.True(Shows("QR_track_1"));
		Play("tap back");
		Assert.True(Shows("career"));
		Play("tap back");
		Assert.Contains("ad: interstitial shown", output.ToString());
		Assert.Equal("menu", Engine.scene);
	}

	[Fact]
	public void CareerLocksAllButTrackOne()
	{
		ToGameMode();
		Play("tap career");
		// Six locked controls on the career screen; after one win, the later test expects five.
		Assert.Equal(6, Engine.controls.Count(c => c.style == "block"));
		Assert.False(Shows("pointGreen"));
		Play("tap track_2_gate", "tap track_4_flag");
		Assert.Equal("gameMode", Engine.scene);
		Play("tap track_1_flag");
		Assert.Equal("track_1", Engine.scene);
		// The locked taps leave the scene at gameMode; only track 1 loads, with mode 1 and
		// difficulty 1 saved.
		Assert.Equal(new[] { 1, 1 }, new[] { PlayerPrefs.GetInt("modeGame"), PlayerPrefs.GetInt("levelDif") });
	}

	[Fact]
	public void QuickRaceSetsDifficultyModeAndTrack()
	{
		ToGameMode();
		Play("tap quickRace", "tap very hard", "tap flag");
		Assert.Equal(2, Engine.controls.Count(c => c.style == "pointGreen"));
		Play("tap QR_track_3");
		Assert.Equal("track_3", Engine.scene);
		Assert.Equal(new[] { 10, 4, 1 }, new[] { PlayerPrefs.GetInt("levelDif"), PlayerPrefs.GetInt("bonusMoney"), PlayerPrefs.GetInt("modeGame") });
	}

	[Fact]
	public void GateRaceSendsBotsToTheLitGateWhereAnEntryScores()
	{
		ToGameMode();
		Play("tap career", "tap track_1_gate");
		int lit = contPoint.numberGate;
		// Exactly one signal is lit, and it is the gate named by numberGate.
		Assert.Equal(new[] { "svetofor_" + lit }, Engine.objects.Where(o => o.name.StartsWith("svetofor") && o.activeSelf).Select(o => o.name));
		Assert.False(Program.Find("flag").activeSelf);
		// CarBot_3 is the fastest bot (speed 3 + 3 = 6), so its distance before the drive is the
		// baseline its move toward the lit gate is measured against.
		float bot = Vector3.Distance(Program.Find("CarBot_3").transform.position, Program.Find("gate_" + lit).transform.position);
		Play("drive gate_" + lit);
		Assert.True(Vector3.Distance(Program.Find("CarBot_3").transform.position, Program.Find("gate_" + lit).transform.position) < bot);
		Assert.Equal(1, contPoint.pointPlayer);
		// A scored entry moves the lit gate to another one and turns off the old signal.
		Assert.NotEqual(lit, contPoint.numberGate);
		Assert.True(Program.Find("svetofor_" + contPoint.numberGate).activeSelf && !Program.Find("svetofor_" + lit).activeSelf);
	}

	[Fact]
	public void GateRaceUnlitGateScoresNothing()
	{
		ToGameMode();
		Play("tap career", "tap track_1_gate");
		// A race's first gate is 1..3, so gate lit-1 is unlit; the player reaches it before a bot reaches the lit one.
		Play("drive gate_" + (contPoint.numberGate - 1));
		Assert.Equal(0, contPoint.pointPlayer);
	}

	[Fact]
	public void FlagRaceScoresOnlyWithTheFlagCarried()
	{
		ToGameMode();
		Play("tap career", "tap track_1_flag", "drive flag");
		// Equal positions show that the player is carrying the flag.
		Assert.Equal(Program.Find("Player").transform.position, Program.Find("flag").transform.position);
		Assert.True(Program.Find("svetofor_" + contPoint.numberGate).activeSelf);
		Play("drive gate_" + contPoint.numberGate);
		Assert.Equal(1, contPoint.pointPlayer);
	}

	[Fact]
	public void FlagRaceWithoutTheFlagScoresNothing()
	{
		ToGameMode();
		Play("tap career", "tap track_1_flag");
		Play("drive gate_" + contPoint.numberGate);
		Assert.Equal(0, contPoint.pointPlayer + contPoint.pointBot_1 + contPoint.pointBot_2 + contPoint.pointBot_3);
	}

	[Fact]
	public void BotTakesTheFlagFromItsCarrierAndHeadsForTheLitGate()
	{
		ToGameMode();
		Play("tap career", "tap track_1_flag", "drive flag", "wait 1");
		// One second later CarBot_3 has reached the carrier and holds the flag, since the flag's
		// trigger is smaller than a car's.
		Assert.Equal(3, flag.idCar);
		Assert.Equal(Program.Find("CarBot_3").transform.position, Program.Find("flag").transform.position);
		Assert.True(Program.Find("svetofor_" + contPoint.numberGate).activeSelf);
	}

	[Fact]
	public void CareerWinAwardsMoneyOnceAndOpensTheNextTrack()
	{
		ToGameMode();
		Play("tap career", "tap track_1_gate");
		// Bounded at 20 drives, so a race that never finishes fails the asserts instead of looping
		// forever.
		for (int drives = 0; drives < 20 && !contPoint.finish; drives++) Play("drive gate_" + contPoint.numberGate);
		Assert.True(Shows("you win"));
		// A career win on track 1 adds 310 to the 300 left after the purchase, and the second
		// check shows that it is paid only once.
		Assert.Equal(300 + 310, PlayerPrefs.GetInt("money"));
		Play("wait 5");
		Assert.Equal("menu", Engine.scene);
		Assert.Equal(300 + 310, PlayerPrefs.GetInt("money"));
		Play("tap Play", "tap career");
		Assert.Equal(5, Engine.controls.Count(c => c.style == "block"));
		Assert.True(Shows("pointGreen"));
		Play("tap track_2_gate");
		Assert.Equal("track_2", Engine.scene);
		Assert.Equal(2, PlayerPrefs.GetInt("levelDif"));
	}

	[Theory]
	[InlineData("track_1_flag", 5, 0, 0, 0, "you win", 310, "openTrackFlag_1")]
	[InlineData("QR_track_1", 5, 0, 0, 0, "you win", 190, null)]
	[InlineData("track_1_gate", 4, 5, 0, 0, "2nd place", 160, null)]
	[InlineData("QR_track_1", 4, 0, 5, 0, "2nd place", 95, null)]
	[InlineData("track_1_gate", 3, 5, 5, 0, "3nd place", 85, null)]
	[InlineData("QR_track_1", 3, 0, 5, 5, "3nd place", 48, null)]
	[InlineData("track_1_gate", 2, 5, 2, 2, "you lose", 0, null)]
	public void FinishShowsThePlaceAndAwardsByTheModesRule(string track, int player, int bot1, int bot2, int bot3, string place, int award, string opened)
	{
		ToGameMode();
		// Quick races go through the easy difficulty before the track; career tracks are tapped
		// directly.
		Play(track.StartsWith("QR") ? new[] { "tap quickRace", "tap easy", "tap " + track } : new[] { "tap career", "tap " + track });
		contPoint.pointPlayer = player;
		contPoint.pointBot_1 = bot1;
		contPoint.pointBot_2 = bot2;
		contPoint.pointBot_3 = bot3;
		// wait 0.1 runs a single frame (0.1 × 10 = 1), enough for the race to see the points set
		// above and show the place.
		Play("wait 0.1");
		Assert.True(Shows(place));
		Assert.Equal(300 + award, PlayerPrefs.GetInt("money"));
		// Only a career win saves an openTrack key; the other rows must save none.
		Assert.Equal(opened == null ? 0 : 1, PlayerPrefs.saved.Keys.Count(k => k.StartsWith("openTrack")));
		if (opened != null) Assert.Equal(1, PlayerPrefs.GetInt(opened));
		// As the career-win test shows, five seconds after a finish the game goes back to the
		// menu.
		Play("wait 5");
	}

	[Fact]
	public void PauseStopsTheRaceUntilContinueAndGaragLeaves()
	{
		ToGameMode();
		Play("tap career", "tap track_1_gate", "tap buttonMenu");
		Assert.Contains("ad: banner shown", output.ToString());
		Vector3 bot = Program.Find("CarBot_3").transform.position;
		Play("wait 1");
		// With timeScale 0 the engine's deltaTime is 0 and trigger checks are skipped, so the bot
		// cannot have moved.
		Assert.True(Time.timeScale == 0 && AudioListener.pause);
		Assert.Equal(bot, Program.Find("CarBot_3").transform.position);
		Play("tap continue", "wait 0.5");
		Assert.True(Time.timeScale == 1 && !AudioListener.pause);
		// Half a second is five frames of 0.1 s, and at speed 6 that moves a bot up to 3 units
		// toward its target.
		Assert.NotEqual(bot, Program.Find("CarBot_3").transform.position);
		Play("tap buttonMenu", "tap garag");
		Assert.Equal("menu", Engine.scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RestartFromPauseReloadsTheTrackWithAnInterstitial()
	{
		ToGameMode();
		Play("tap career", "tap track_1_gate");
		Play("drive gate_" + contPoint.numberGate, "tap buttonMenu");
		output.GetStringBuilder().Clear();
		Play("tap restart");
		Assert.Contains("ad: interstitial shown", output.ToString());
		Assert.Equal("track_1", Engine.scene);
		Assert.Equal(0, contPoint.pointPlayer);
		// The player is car 0 of the start line, at x = 0 × 3 − 3 = −3 and z = −25, so the restart
		// has rebuilt the track.
		Assert.Equal(new Vector3(-3, 0, -25), Program.Find("Player").transform.position);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RewardScreenCountsDownThenAdds300()
	{
		// The countdown's first label reads 2; after two one-second waits the menu loads and 300
		// is saved.
		Assert.True(Shows("2"));
		Play("wait 1");
		Assert.True(Engine.scene == "backLevel" && Shows("1"));
		Play("wait 1");
		Assert.Equal("menu", Engine.scene);
		Assert.Equal(300, PlayerPrefs.GetInt("money"));
	}
}
