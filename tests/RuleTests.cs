/*
 * Checks the rules under the jobs: the saved high-score table with its defaults, cap, checksum and
 * ties, the even spacing of the logo's satellites, and that pan moves add up within a frame. Each
 * fact starts from a fresh PlayerPrefs file.
 */
using System;
using System.IO;
using System.Linq;
using TouchScript;
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on, and the two slips that were mended.</summary>
public class RuleTests {
	[Fact]
	public void TheTableIsKeptBetweenRunsCapsScoresAtNineThousandNineHundredNinetyNine() {
		Game.Start();
		ScoreHandler first = new ScoreHandler(10);
		// A new table holds 0, then 10 to 50 in steps of 5; a score must beat the lowest, so 0
		// fails and 1 passes.
		Assert.Equal(new[] { 0, 10, 15, 20, 25, 30, 35, 40, 45, 50 }, first.hscores);
		Assert.False(first.newHighScore(0));
		Assert.True(first.newHighScore(1));
		first.addHighScore(12000, "MAX");
		// 12000 is stored as 9999 and, as the highest score, goes last, pushing out bon, who held
		// 0.
		Assert.Equal(9999, first.hscores[9]);
		Assert.DoesNotContain("bon", first.hnames);

		ScoreHandler second = new ScoreHandler(10);
		Assert.Equal(first.hnames, second.hnames);
		Assert.Equal(first.hscores, second.hscores);
	}

	[Fact]
	public void AChangedNameFailsTheChecksumAndATieDropsTheNewestEntry() {
		Game.Start();
		new ScoreHandler(10).addHighScore(60, "NEW");
		// Dates are not checksummed: ageing them leaves the table valid.
		PlayerPrefsX.SetStringArray("dates", Enumerable.Repeat(new DateTime(2020, 1, 1).ToString(), 10).ToArray());
		ScoreHandler tie = new ScoreHandler(10);
		tie.addHighScore(10, "TIE");
		Assert.DoesNotContain("TIE", tie.hnames);
		Assert.Contains("sim", tie.hnames);

		// Changing one saved name breaks the checksum, so the next load falls back to the default
		// names.
		File.WriteAllText(Game.Prefs, File.ReadAllText(Game.Prefs).Replace("NEW", "NEX"));
		ScoreHandler edited = new ScoreHandler(10);
		Assert.Equal(new[] { "bon", "sim", "don", "ion", "aud", "zon", "gen", "doh", "ken", "ryu" }, edited.hnames);
	}

	[Fact]
	public void SevenSatellitesStandEvenlyOnTheCircle() {
		Game.Start();
		GameObject.Find("Logo").GetComponent<Sats>().numObjects = 7;
		Engine.Frames(1);
		Transform[] sats = GameObject.Find("Logo").transform.Cast<Transform>().ToArray();
		Assert.Equal(7, sats.Length);
		for (int i = 0; i < 7; i++) {
			Vector3 p = sats[i].position;
			Assert.Equal(4, Math.Sqrt(p.x * p.x + p.y * p.y), 3);
			double angle = (Math.Atan2(p.x, p.y) * 180 / Math.PI + 360) % 360;
			// Atan2(x, y) measures clockwise from +y, so satellite i should stand at i · 360 / 7,
			// about 51.43 degrees apart, at radius 4.
			Assert.Equal(i * 360.0 / 7, angle, 2);
		}
	}

	[Fact]
	public void TwoPanMovesBeforeOneStepAddUp() {
		Game.Infinity();
		TouchManager.Press(2, 960, 360);
		TouchManager.Move(2, 1010, 360);
		TouchManager.Move(2, 1060, 360);
		Engine.Frames(1);
		// Two 50 px moves equal one 100 px move: about -13.89 degrees.
		Assert.Equal(-10 * Game.World(100), Game.LeverAngle(), 3);
	}
}
