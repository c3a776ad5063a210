/*
 * Presses GameEngine commands on the shipped stage and checks the draw, audio and goal lines they
 * log. A booster or chain hit wears a mushroom down one stage at a time, and a mushroom over mud
 * ends as mud. A plain piece is removed, a power piece also hits the cells beside it, and a wall
 * or a cell outside the window is left unchanged. A cell takes only one hit per pass, so
 * ResetBackgroundBlockFlags is pressed between hits before the next stage can show.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// On the shipped stage: mushrooms in row 0, mushrooms over mud in rows 1 to 3, a wall at (0,3), a
/// power piece at (6,1) under a mushroom at (5,1), plain pieces elsewhere; rows 0 to 8 in the window.
/// </summary>
public class BoardTests : GameTest
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test begins from a freshly started game
	/// with its own PlayerPrefs file.
	/// </summary>
	public BoardTests ()
	{
		StartGame ();
	}

	private static StageManager Stage
	{
		get { return StageManager.GetInstance (); }
	}

	[Fact]
	public void ABoosterTakesOneMushroomStageAPassDownToNone ()
	{
		Assert.Contains ("draws CubeMushroom1 ", Press ("GameEngine DestroyCubeByBooster 0 0"));
		// A second hit in the same pass logs nothing; the cell keeps its stage until the flags are
		// reset.
		Assert.Equal ("", Press ("GameEngine DestroyCubeByBooster 0 0"));
		Assert.True (Stage.BackgroundBlockMushroom1 (0, 0));
		Press ("GameEngine ResetBackgroundBlockFlags");
		Assert.Contains ("draws CubeMushroom ", Press ("GameEngine DestroyCubeByBooster 0 0"));
		Assert.True (Stage.BackgroundBlockMushroom (0, 0));
		Press ("GameEngine ResetBackgroundBlockFlags");
		// The third stage clears the mushroom: the background is drawn at alpha 0, MOVE_06 plays,
		// and the goal goes from 0 to 1 of 13.
		string last = Press ("GameEngine DestroyCubeByBooster 0 0");
		Assert.Contains ("draws cubeBackground at (0.0, 0.0, 0.0), alpha 0", last);
		Assert.Contains ("Audio: plays MOVE_06", last);
		Assert.Contains ("mushroom cleared at (0,0): goal 1/13", last);
		Assert.False (Stage.BackgroundBlockMushroom (0, 0));
	}

	[Fact]
	public void ABoosterTakesAMushroomOverMudDownToTheMud ()
	{
		Assert.Contains ("draws CubeMushroom1Mud ", Press ("GameEngine DestroyCubeByBooster 1 0"));
		Press ("GameEngine ResetBackgroundBlockFlags");
		Assert.Contains ("draws CubeMushroomMud ", Press ("GameEngine DestroyCubeByBooster 1 0"));
		Press ("GameEngine ResetBackgroundBlockFlags");
		string last = Press ("GameEngine DestroyCubeByBooster 1 0");
		// Over mud, the last stage draws the mud tile at alpha 1 instead; cell (1,0) is drawn 80
		// below cell (0,0).
		Assert.Contains ("draws FruitBgMud1 at (0.0, -80.0, 0.0), alpha 1", last);
		Assert.Contains ("mushroom cleared at (1,0)", last);
	}

	[Fact]
	public void ABoosterOnAPlainCellRemovesItsPieceFromTheBoard ()
	{
		Assert.Contains ("GameCube Cube(7,3) at (7,3) destroyed", Press ("GameEngine DestroyCubeByBooster 7 3"));
		// With the piece gone, a second booster on the cell finds nothing to hit.
		Assert.Equal ("", Press ("GameEngine DestroyCubeByBooster 7 3"));
	}

	[Fact]
	public void ABoosterOnAPowerPieceHitsTheFourCellsBesideIt ()
	{
		string log = Press ("GameEngine DestroyCubeByBooster 6 1");
		Assert.Contains ("GameCube Cube(6,1) (power) at (6,1) destroyed", log);
		Assert.Contains ("GameCube Cube(7,1) ", log);
		Assert.Contains ("GameCube Cube(6,0) ", log);
		Assert.Contains ("GameCube Cube(6,2) ", log);
		// The blast also reaches the mushroom at (5,1), which drops to its first-hit stage.
		Assert.True (Stage.BackgroundBlockMushroom1 (5, 1));
	}

	[Fact]
	public void AWallShieldsItsPieceFromABoosterAndAChainHit ()
	{
		Assert.Equal ("", Press ("GameEngine DestroyCubeByBooster 0 3"));
		Assert.Equal ("", Press ("GameEngine DestroyCubeWithLastPox 0 3"));
	}

	[Fact]
	public void HitsOutsideTheWindowOrTheBoardChangeNothing ()
	{
		// 9 is past the window's 0 to 8 range, and -1 is off the board; every one of these hits
		// must log nothing.
		Assert.Equal ("", Press ("GameEngine DestroyCubeByBooster 9 0"));
		Assert.Equal ("", Press ("GameEngine DestroyCubeByBooster 7 5"));
		Assert.Equal ("", Press ("GameEngine DestroyCubeWithLastPox 9 0"));
		Assert.Equal ("", Press ("GameEngine DestroyCubeWithLastPox 7 -1"));
	}

	[Fact]
	public void AChainHitTakesOneStageAPassAndTheLastRemovesTheMushroom ()
	{
		Assert.Contains ("draws CubeMushroom ", Press ("GameEngine DestroyCubeWithLastPox 0 1"));
		Assert.Equal ("", Press ("GameEngine DestroyCubeWithLastPox 0 1"));
		Press ("GameEngine ResetBackgroundBlockFlags");
		string last = Press ("GameEngine DestroyCubeWithLastPox 0 1");
		// After the reset, the next chain hit clears the cell and counts toward the same goal as a
		// booster, reaching 1/13.
		Assert.Contains ("wall cleared at (0,1): goal 1/13", last);
		Assert.False (Stage.BackgroundBlockMushroom (0, 1));
		Assert.Contains ("wall cleared at (3,2)", Press ("GameEngine DestroyCubeWithLastPox 3 2"));
	}

	[Fact]
	public void ResetBackgroundBlockFlagsReadiesEveryPieceForTheNextStep ()
	{
		// Any GameCube on the board will do: the reset must clear its power-hit flag and set its
		// live-one-step flag.
		GameCube cube = (GameCube) Object.FindObjectOfType (typeof (GameCube));
		cube.HaveDestroyedByPower = true;
		Press ("GameEngine ResetBackgroundBlockFlags");
		Assert.False (cube.HaveDestroyedByPower);
		Assert.True (cube.PowerFruitsLiveOneStepFlag);
	}
}
