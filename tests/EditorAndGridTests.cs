/*
 * Drives the map editor scene and two grid scenes through EngineHost, then checks the objects, map
 * arrays and saved preferences they leave behind. The editor's map lives in the static
 * UserLevelMap.userMap, so a snapshot is taken once and restored before and after every test. Cell
 * turns an editor row and column into the world point that Hold presses on. Key and Hold each
 * release their input and run one more frame, so the next input starts with nothing held. Tiles
 * counts codes in the first built-in level, which both the grid scene and the built-in stage draw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The map editor (Construction) and the grid prototypes (TestMove, TestMatrix), driven as the start builds them.
/// </summary>
public class EditorAndGridTests : TestBase, IDisposable
{
	/// <summary>
	/// Taken once, when the class is first used, so it holds the map as loaded before any test
	/// edits it. Cloning keeps later writes to userMap out of the snapshot.
	/// </summary>
	static readonly int[,] startMap = (int[,])UserLevelMap.userMap.Clone();

	// The editor keeps its map in a static; each test starts and ends with the map a new start has.
	public EditorAndGridTests() => Dispose();
	/// <summary>
	/// xUnit calls this after each test, and the constructor calls it too. A fresh clone is handed
	/// out each time, so the snapshot itself is never the array the editor writes into.
	/// </summary>
	public void Dispose() => UserLevelMap.userMap = (int[,])startMap.Clone();

	/// <summary>
	/// Cells are 0.22 apart, with cell (13, 13) at the origin and rows growing downward, so y is
	/// negated. For example, Cell(2, 3) = ((3 - 13) * 0.22, -(2 - 13) * 0.22) = (-2.2, 2.42, 0).
	/// </summary>
	static Vector3 Cell(int row, int col) => new Vector3((col - 13) * 0.22f, -(row - 13) * 0.22f, 0);

	// Holds the left button on that editor cell for a frame, then lets it go.
	static void Hold(int row, int col)
	{
		EngineHost.SetMouseWorld(Cell(row, col), true);
		EngineHost.RunFrames(1);
		// The release gets its own frame so the next Hold or Click starts with the button up.
		EngineHost.SetMouseWorld(Cell(row, col), false);
		EngineHost.RunFrames(1);
	}

	/// <summary>
	/// A key held for one frame gives one press. The trailing seconds let a grid step that the
	/// press started finish before anything is measured.
	/// </summary>
	static void Key(KeyCode key, int frames = 1, float after = 0)
	{
		EngineHost.SetKey(key, true);
		EngineHost.RunFrames(frames);
		EngineHost.SetKey(key, false);
		EngineHost.RunFrames(1);
		EngineHost.RunSeconds(after);
	}

	static List<GameObject> Named(string name) => EngineHost.SceneObjects().Where(g => g.name == name).ToList();
	static Vector3 At(string name) => GameObject.Find(name).transform.position;
	/// <summary>
	/// Index 0 is the first built-in level. k / 26 is the row and k % 26 the column over the 676
	/// cells.
	/// </summary>
	static int Tiles(int code) => Enumerable.Range(0, 676).Count(k => Level.mapLevel[0, k / 26, k % 26] == code);

	[Fact]
	public void EditorToolPlacesTileOnCellAndSavesMap()
	{
		Load("Construction");
		// The editor's background covers all but eight of the 26 x 26 cells.
		Assert.Equal(676 - 8, EngineHost.SceneObjects().Count(g => g.tag == "Background"));
		Assert.Single(Named("Boss(Clone)"));
		Click("btn_constructor_brick");
		Assert.Equal("brick", PlayerPrefs.GetString("contrucstor"));
		// Choosing a tool sets the pressed selector's animator to 1 and every other selector's to
		// 2.
		foreach (SelectItemContrucstor s in UnityEngine.Object.FindObjectsOfType(typeof(SelectItemContrucstor)))
			Assert.Equal(s.name == "btn_constructor_brick" ? 1 : 2, s.anim.GetInteger("statebutton"));
		Hold(2, 3);
		// A placed tile is named after its kind followed by "row col", and it sits on the cell's
		// centre.
		Assert.Equal(Cell(2, 3), At("brick2 3"));
		Assert.Equal("Player", GameObject.Find("brick2 3").tag);
		Assert.Equal(1, UserLevelMap.userMap[2, 3]);
		// The saved map lists cells row by row, so cell (2, 3) is entry 2 * 26 + 3 = 55.
		Assert.Equal("1", PlayerPrefs.GetString("UserMap").Split(',')[2 * 26 + 3]);
	}

	[Fact]
	public void EditorClearsTilesAndResetAsksFirst()
	{
		Load("Construction");
		Click("btn_constructor_stone");
		Hold(5, 5);
		Hold(6, 6);
		Click("btn_constructor_clear");
		Hold(6, 6);
		Assert.Null(GameObject.Find("stone6 6"));
		Assert.Equal(0, UserLevelMap.userMap[6, 6]);
		// Reset only opens a confirm dialog. Cancel must leave every tile in place, and OK must
		// clear them all.
		Click("btn_reset");
		Assert.NotNull(GameObject.Find("dialog_confirm"));
		Click("btn_confirm_cancel");
		// Closing the dialog takes time, so it is still found on the frame of the click.
		EngineHost.RunSeconds(0.2f);
		Assert.Null(GameObject.Find("dialog_confirm"));
		Assert.NotNull(GameObject.Find("stone5 5"));
		Click("btn_reset");
		Click("btn_confirm_ok");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Player"));
		Assert.All(PlayerPrefs.GetString("UserMap").Split(','), v => Assert.Equal("0", v));
	}

	[Fact]
	public void NextPlaysTheDrawnMapOnceThenTheBuiltInOne()
	{
		Load("Construction");
		Click("btn_constructor_brick");
		Hold(0, 1);
		// Next loads the stage scene, which draws the map just made in the editor.
		Click("btn_next");
		Assert.Equal("MainGame", EngineHost.CurrentScene);
		EngineHost.RunFrames(1);
		// DrawMap puts a tile 0.1 right of and 0.22 above its cell.
		Assert.Equal(Cell(0, 1) + new Vector3(0.1f, 0.22f, 0), Assert.Single(Named("brick(Clone)")).transform.position);
		// Level 1 picks mapLevel[0]. A second load shows the built-in map, with as many bricks as
		// Tiles(1) counts, rather than the drawn one.
		PlayerPrefs.SetInt("LevelMap", 1);
		Load("MainGame");
		Assert.Equal(Tiles(1), Named("brick(Clone)").Count);
	}

	[Fact]
	public void GridTanksTurnAndStepWithTheArrows()
	{
		Load("TestMove");
		// Hero and Yellow each move one row of 0.28 per press. The 1.1 s lets each step finish.
		Key(KeyCode.UpArrow, 1, 1.1f);
		Assert.Equal(-0.28f, At("Tank Hero").y, 3);
		Assert.Equal(-2.38f, At("Tank Yellow").y, 3);
		Key(KeyCode.DownArrow, 1, 1.1f);
		Key(KeyCode.DownArrow, 1, 1.1f);
		Assert.Equal(-0.84f, At("Tank Hero").y, 3);  // down into the map
		Assert.Equal(-2.94f, At("Tank Yellow").y, 3);  // the cell below holds the grid's blue tank
		// Grass only turns on a one-frame press, then drives along while the arrow is held, as the
		// 30-frame right press shows.
		Key(KeyCode.LeftArrow);
		Assert.Equal(90f, GameObject.Find("Tank Grass").transform.eulerAngles.z, 1);
		Key(KeyCode.RightArrow, 30);
		Assert.Equal(270f, GameObject.Find("Tank Grass").transform.eulerAngles.z, 1);
		Assert.True(At("Tank Grass").x > 1.5f);
	}

	[Fact]
	public void GridLayoutMatrixObjectParentAndSampleInfo()
	{
		Load("TestMove");
		// 676 fine cells of 26 x 26 and 169 coarse cells of 13 x 13.
		Assert.Equal(676, Named("background(Clone)").Count);
		Assert.Equal(169, Named("background2(Clone)").Count);
		Assert.Equal(new[] { Tiles(1), Tiles(2), Tiles(4) }, new[] { "brick(Clone)", "grass(Clone)", "stone(Clone)" }.Select(n => Named(n).Count));
		Assert.Equal(Enumerable.Range(0, 169).Count(k => Level.mapEnemy[k / 13, k % 13] == 2), GameObject.FindGameObjectsWithTag("blue").Length);
		Assert.Equal(8, Named("brick1(Clone)").Count);
		Assert.Contains(Named("brick1(Clone)"), g => g.transform.position == new Vector3(0.42f, -0.28f, 0));
		Assert.Same(GameObject.Find("Map").transform, GameObject.Find("Child Of Map").transform.parent);
		Assert.Contains(EngineHost.GuiLabels, l => l.StartsWith("iTween can spin"));
		// The GUI button's caption is the address it opens. One frame later exactly that address
		// has been opened.
		EngineHost.ClickGuiButton("http://itween.pixelplacement.com");
		EngineHost.RunFrames(1);
		Assert.Equal(new[] { "http://itween.pixelplacement.com" }, EngineHost.OpenedUrls);
	}

	[Fact]
	public void MatrixMarkerJumpsWithTheArrows()
	{
		Load("TestMatrix");
		Key(KeyCode.RightArrow);
		Key(KeyCode.DownArrow);
		// Each arrow press moves the marker 0.36: one right, then one down.
		Assert.Equal(new Vector3(0.36f, -0.36f, 0), At("marker"));
	}

	[Fact]
	public void SavedUserMapIsRowByRowAndReadBackColumnThenRow()
	{
		Load("Construction");
		string atStart = PlayerPrefs.GetString("UserMap");
		Click("btn_constructor_water");
		Hold(3, 7);
		string drawn = PlayerPrefs.GetString("UserMap");
		// The saved string and the converter's row-by-row output of userMap agree.
		Assert.Equal(drawn, Singleton.Instance().ConverIntMatrixToString(UserLevelMap.userMap));
		Singleton s = Singleton.Instance();
		// Reading the string back swaps the indices. Water (code 2) drawn at userMap[3, 7] is
		// found at [7, 3].
		Assert.Equal(2, s.ConvertMatrix(s.ConverStringToIntArray(drawn), 26, 26)[7, 3]);
		int[,] read = s.ConvertMatrix(s.ConverStringToIntArray(atStart), 26, 26);
		// In the start map read back, [11, 23] holds base-wall code 5 and [12, 24] is 0. Cell [7,
		// 3] stays empty until water is drawn there.
		Assert.Equal(new[] { 5, 0, 0 }, new[] { read[11, 23], read[12, 24], read[7, 3] });
	}

	[Fact]
	public void EraserZeroesTheErasedTilesOwnCell()
	{
		Load("Construction");
		Click("btn_constructor_grass");
		Hold(4, 4);
		Hold(8, 8);
		Click("btn_constructor_clear");
		Hold(4, 4);
		Assert.Null(GameObject.Find("grass4 4"));
		// Erasing (4, 4) must leave the grass at (8, 8) with code 3.
		Assert.Equal(new[] { 0, 3 }, new[] { UserLevelMap.userMap[4, 4], UserLevelMap.userMap[8, 8] });
	}

	[Fact]
	public void PrototypesStopAtTheirBounds()
	{
		Load("TestMove");
		for (int i = 0; i < 3; i++) Key(KeyCode.LeftArrow, 1, 1.1f);
		Assert.Equal(0f, At("Tank Hero").x, 3);  // the list's smallest x
		for (int i = 0; i < 3; i++) Key(KeyCode.UpArrow, 1, 1.1f);
		Assert.Equal(0f, At("Tank Hero").y, 3);  // the top row, where the map's tiles start
		// 180 frames of held right push Grass against its bound, and the 1.2 s lets its last step
		// end.
		Key(KeyCode.RightArrow, 180, 1.2f);
		Assert.InRange(At("Tank Grass").x, 6.72f, 7f);  // the last step starts below 6.72
		Assert.Equal(6.86f, At("Tank Yellow").x, 3);  // the last coarse cell, stepped onto whole
		Load("TestMatrix");
		// The marker starts at the origin, so left and up presses leave it there.
		Key(KeyCode.LeftArrow);
		Key(KeyCode.UpArrow);
		Assert.Equal(Vector3.zero, At("marker"));
	}
}
