/*
 * Plays MainGame stages through EngineHost and checks what the map drawer, enemy spawner, tank and
 * enemy controls and GameContext do. Stage stores the difficulty and level in PlayerPrefs and
 * loads the splash scene first, as the level select would. Tests put enemies and bullets straight
 * onto the map with the helpers instead of waiting for the spawner. They then read GameContext's
 * static counters and flags, which carry the score, lives, enemy counts and the win or game-over
 * state. Several tests write those statics directly to force a win, a game over or a last enemy on
 * the next frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The stage (MainGame) as start/ builds it: one test a job of playing a stage, then the rules they rest on.
/// </summary>
public class MainGameTests : TestBase
{
	// As the level select starts a stage: the ad holder of the first scene, the stored level and difficulty.
	static void Stage(int state, int level = 1)
	{
		PlayerPrefs.SetInt("state level", state);
		PlayerPrefs.SetInt("LevelMap", level);
		PlayerPrefs.SetString("language", "EN");
		// The splash comes first so that what it creates is in place when the stage runs.
		Load("LoadSplash");
		Load("MainGame");
	}

	static GameObject[] Named(string name) => EngineHost.SceneObjects().Where(g => g.name == name).ToArray();
	static DrawMap Map => GameObject.Find("DrawMap").GetComponent<DrawMap>();
	static InitEnemy Handle => GameObject.Find("Handle").GetComponent<InitEnemy>();
	static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

	// A bullet of the tank's (or an enemy's) prefab arriving on the target, and the frame it hits in.
	static void Shoot(GameObject target, bool enemyBullet = false)
	{
		// The bullet prefab comes from the first enemy prefab or from the first tank on DrawMap.
		// Appearing on the target's position, it hits on the frame run here.
		GameObject bullet = enemyBullet ? Handle.enemy[0].GetComponent<ControlEnemy>().bullet : Map.Tank[0].GetComponent<ControlPlayer>().bullet;
		Object.Instantiate(bullet, target.transform.position, Quaternion.identity);
		EngineHost.RunFrames(1);
	}

	// An enemy put on the map as InitEnemy brings one in (named as its prefab, listed as alive).
	static GameObject Enemy(string name, float x, float y)
	{
		GameObject prefab = Handle.enemy.First(e => e.name == name);
		GameObject enemy = (GameObject)Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.identity);
		// Instantiate appends "(Clone)" to the name, so it is set back to the prefab's name. The
		// alive list is where the spawner's count of live enemies is read.
		enemy.name = name;
		Handle.listEnemyAlive.Add(enemy);
		return enemy;
	}

	[Fact]
	public void StageDrawsTheChosenMapAndBringsInTheTankWithAShield()
	{
		// Level 2 is mapLevel[1].
		Stage(0, 2);
		// The array index is the tile code: 1 brick, 2 water, 3 grass, 4 stone, 5 brick2, 6 dust.
		// Index 0 is empty ground and has no prefab.
		string[] prefabs = { "", "brick", "water", "grass", "stone", "brick2", "dust" };
		for (int code = 1; code <= 6; code++)
		{
			int cells = 0;
			// Cast flattens the 3-D array level by level, so skipping 676 values and taking 676
			// walks exactly level 2's cells.
			foreach (int c in Level.mapLevel.Cast<int>().Skip(676).Take(676)) if (c == code) cells++;
			Assert.Equal(cells, Named(prefabs[code] + "(Clone)").Length);
		}
		Vector3 tankAt = GameObject.Find("Pos Tank User").transform.position;
		Assert.Equal(GameObject.Find("Pos Boss").transform.position, Named("Boss(Clone)")[0].transform.position);
		Assert.Equal(tankAt, Named("Appear(Clone)")[0].transform.position);
		// At first only the appear effect stands on the start point. The tank and its shield
		// follow 2 s later.
		Assert.Null(GameObject.Find("Tank Player 1"));

		EngineHost.RunSeconds(2);
		Assert.Equal(tankAt, GameObject.Find("Tank Player 1").transform.position);
		Assert.Equal(tankAt, Named("SieldTank(Clone)")[0].transform.position);
	}

	[Fact]
	public void EnemiesComeFourAtATimeAndEachTakesAnIcon()
	{
		Stage(1);
		// 6.6 s is enough for four enemies to come in on Easy. Each one removes an icon, leaving
		// 20 - 4 = 16.
		EngineHost.RunSeconds(6.6f);
		Assert.Equal(4, Handle.listEnemyAlive.Count);
		Assert.Equal(4, GameContext.QUANTITY_ENEMY);
		Assert.Equal(16, GameObject.FindGameObjectsWithTag("Avatar Enemy").Length);

		// A reported death brings none while four are on the map.
		GameContext.ENEMY_IS_DEAD = true;
		// 1.1 s is longer than the gap before a replacement, yet none comes.
		EngineHost.RunSeconds(1.1f);
		Assert.Equal(4, Handle.listEnemyAlive.Count);
	}

	[Theory]
	[InlineData(1, 20)]
	[InlineData(2, 24)]
	[InlineData(3, 28)]
	public void EachDifficultyHasItsTotalOfEnemiesAndIcons(int state, int total)
	{
		Stage(state);
		Assert.Equal(total, GameContext.totalEnemy);
		Assert.Equal(total, GameObject.FindGameObjectsWithTag("Avatar Enemy").Length);
	}

	[Fact]
	public void TankDrivesWithKeysJoystickAndArrowsAndFiresOneBulletAtATime()
	{
		Stage(0);
		EngineHost.RunSeconds(2);
		Transform tank = GameObject.Find("Tank Player 1").transform;
		Vector3 start = tank.position;
		EngineHost.SetKey(KeyCode.LeftArrow, true);
		// The first frame only turns the tank, and the other 30 frames of 1/60 s drive it 0.5 to
		// the left.
		EngineHost.RunFrames(31);
		EngineHost.SetKey(KeyCode.LeftArrow, false);
		Assert.Equal(90, tank.eulerAngles.z, 1);
		Assert.Equal(start.x - 0.5f, tank.position.x, 2);

		EasyJoystick stick = GameObject.Find("Joystick").GetComponent<EasyJoystick>();
		stick.Push(new Vector2(0, 1));
		// The joystick works the same way: 1 turning frame, then 19 driving frames give 19/60
		// upward.
		EngineHost.RunFrames(20);
		stick.Release();
		Assert.Equal(0, tank.eulerAngles.z, 1);
		Assert.Equal(start.y + 19 / 60f, tank.position.y, 2);

		EngineHost.Send(GameObject.Find("img right"), "OnTouchDown");
		// The touch lasts one frame and is then cleared, so a single turn is read.
		EngineHost.SetTouches(new Touch { phase = TouchPhase.Began });
		EngineHost.RunFrames(1);
		EngineHost.SetTouches();
		Assert.Equal(270, tank.eulerAngles.z, 1);

		EngineHost.Send(GameObject.Find("img fire"), "OnMouseDown");
		// With fire held for 20 frames, still only one bullet is on the map.
		EngineHost.RunFrames(20);
		Assert.Single(Named("Bullet Player(Clone)"));
	}

	[Theory]
	[InlineData("brick")]
	[InlineData("stone")]
	[InlineData("water")]
	public void TankStopsAtBrickStoneAndWater(string tile)
	{
		Stage(0);
		Vector3 start = GameObject.Find("Pos Tank User").transform.position;
		GameObject tank = (GameObject)Object.Instantiate(Map.Tank[0], start, Quaternion.identity);
		// The tile on the cell three rows up (its box is that cell: 0.22 wide, 0.46 above the tank's top).
		GameObject prefab = (GameObject)typeof(DrawMap).GetField(tile).GetValue(Map);
		Object.Instantiate(prefab, new Vector3(start.x - 0.01f, start.y + 0.99f, 0), Quaternion.identity);
		EngineHost.SetKey(KeyCode.UpArrow, true);
		EngineHost.RunSeconds(1.5f);
		// The tank must stop below the tile, between 0.3 and 0.47 above its start, whichever of
		// the three blocking tiles it is.
		Assert.InRange(tank.transform.position.y, start.y + 0.3f, start.y + 0.47f);
	}

	[Theory]
	[InlineData(1, 1)]
	[InlineData(3, 2)]
	public void TanksThreeAndFourFireTwoBullets(int state, int bullets)
	{
		// STATE_TANK is set before the stage loads, so DrawMap brings in "Tank Player 1" or "Tank
		// Player 3". Held fire for 0.35 s then shows one bullet or two.
		GameContext.STATE_TANK = state;
		Stage(0);
		EngineHost.RunSeconds(2);
		Assert.NotNull(GameObject.Find("Tank Player " + state));
		GameContext.IS_FIRE = true;
		EngineHost.RunSeconds(0.35f);
		Assert.Equal(bullets, Named("Bullet Player(Clone)").Length);
	}

	[Fact]
	public void ShotEnemyLosesHealthThenExplodesScoresAndIsReplaced()
	{
		Stage(1);
		GameObject enemy = Enemy("Enemy2_blue", 0.55f, 0.55f);
		Shoot(enemy);
		// Enemy2_blue takes two hits. The first only moves its animator to damage state 1.
		Assert.Equal(1, enemy.GetComponent<Animator>().GetInteger("stateEnemy2Blue"));
		Shoot(enemy);
		Assert.True(enemy == null);
		Assert.Single(Named("Explosion(Clone)"));
		// The kill shows "200" and adds it to the score. It counts one type-2 kill, drops the
		// total from 20 to 19 and empties the alive list.
		Assert.Equal("200", Named("Score Text(Clone)")[0].GetComponent<TextMesh>().text);
		Assert.Equal(200, GameContext.CURRENT_SCORE);
		Assert.Equal(1, GameContext.NUMBER_ENEMY_2);
		Assert.Equal(19, GameContext.totalEnemy);
		Assert.Empty(Handle.listEnemyAlive);
		// After 1.1 s the spawner has brought one replacement.
		EngineHost.RunSeconds(1.1f);
		Assert.Single(Handle.listEnemyAlive);
	}

	[Fact]
	public void EnemyGoneThroughTheLowerBoundLeavesTheAliveListAndTheTotal()
	{
		Stage(1);
		GameObject enemy = Enemy("Enemy1_white", 0.55f, 0.55f);
		// The edge below the map that BaseClass looks for, under the enemy.
		GameObject edge = new GameObject("Lower Edge");
		edge.tag = "Bound2";
		edge.transform.position = enemy.transform.position;
		// The trigger sits on the enemy, so it is touched on the next frame. The enemy is
		// destroyed, unlisted and taken off the total like a kill.
		edge.AddComponent<Collider2D>().isTrigger = true;
		EngineHost.RunFrames(1);
		Assert.True(enemy == null);
		Assert.Empty(Handle.listEnemyAlive);
		Assert.Equal(19, GameContext.totalEnemy);
	}

	[Fact]
	public void DeathsReportedTogetherBringNoMoreEnemiesThanTheTotal()
	{
		Stage(1);
		// Easy has 20 enemies, so only one more may come once 19 have. Two deaths are reported on
		// separate frames, yet the count stops at 20 with one enemy brought in.
		GameContext.QUANTITY_ENEMY = 19;
		for (int i = 0; i < 2; i++)
		{
			GameContext.ENEMY_IS_DEAD = true;
			EngineHost.RunFrames(1);
		}
		EngineHost.RunSeconds(1.1f);
		Assert.Equal(20, GameContext.QUANTITY_ENEMY);
		Assert.Single(Handle.listEnemyAlive);
	}

	[Fact]
	public void EnemiesDriveTurnAtBoundsAndWallsAndFire()
	{
		Stage(0);
		// Heading down, just above the bottom bound and just above the base wall.
		GameObject[] enemies = { Enemy("Enemy1_white", -2.31f, -2.53f), Enemy("Enemy1_white", -0.11f, -1.87f) };
		EngineHost.RunFrames(1);
		Assert.Equal(2, Named("Bullet Enemy(Clone)").Length);
		EngineHost.RunSeconds(0.2f);
		foreach (GameObject e in enemies) Assert.Contains(Mathf.Round(e.transform.eulerAngles.z), new float[] { 0, 90, 270 });
		Vector3 at = enemies[0].transform.position;
		EngineHost.RunSeconds(0.5f);
		Assert.NotEqual(at, enemies[0].transform.position);
	}

	[Theory]
	[InlineData("Enemy1_red", "stateEnemy1Red", 4)]
	[InlineData("Enemy3_yellow", "stateEnemy3Yellow", 3)]
	[InlineData("Enemy4_blue", "stateEnemy4blue", 2)]
	[InlineData("Enemy2_white", "stateEnemy2White", 1)]
	public void EachColourShowsADamageStateAHitUntilItsLastHealthAndRedDropsABonus(string name, string state, int health)
	{
		Stage(0);
		GameObject enemy = Enemy(name, 0.55f, 0.55f);
		// Each hit before the last sets the damage state to the hit count. Red takes 4 hits,
		// yellow 3, Enemy4_blue 2 and Enemy2_white 1, for which the loop never runs. Only red's
		// first hit drops a bonus.
		for (int hit = 1; hit < health; hit++)
		{
			Shoot(enemy);
			Assert.Equal(hit, enemy.GetComponent<Animator>().GetInteger(state));
			if (hit == 1) Assert.Equal(name == "Enemy1_red" ? 1 : 0, Object.FindObjectsOfType(typeof(ControlItemBonus)).Length);
		}
		Shoot(enemy);
		Assert.True(enemy == null);
	}

	[Fact]
	public void BulletOnTheBaseEndsTheGameAndShowsTheBoard()
	{
		Stage(1);
		Transform door = GameObject.Find("Door 1").transform;
		// One enemy bullet on the base sets game over at once, and the board appears a second
		// later.
		Shoot(Named("Boss(Clone)")[0], true);
		Assert.True(GameContext.IS_GAME_OVER);
		EngineHost.RunSeconds(1);
		Assert.Equal("GAME", Text("label 1"));
		Assert.Equal("OVER", Text("label 3"));
		// The doors, which open 0.5 s into the stage, are held closed.
		Assert.Equal(GameObject.Find("Pos Door 1").transform.position.x, door.position.x, 1);
		Assert.NotNull(GameObject.Find("Next Level"));
		Assert.NotNull(GameObject.Find("Home"));
		Assert.NotNull(GameObject.Find("Results Board"));
	}

	[Fact]
	public void PlayerHitComesBackWhileLivesRemainElseTheGameIsOver()
	{
		Stage(0);
		EngineHost.RunSeconds(2);
		// Two lives at the start: the first hit takes one, and the tank comes back 2 s later.
		Shoot(GameObject.Find("Tank Player 1"), true);
		EngineHost.RunFrames(1);
		Assert.Null(GameObject.Find("Tank Player 1"));
		Assert.Equal(1, GameContext.NUMBER_PLAYER_ALIVE);
		Assert.False(GameContext.IS_GAME_OVER);
		EngineHost.RunSeconds(2);
		Shoot(GameObject.Find("Tank Player 1"), true);
		EngineHost.RunFrames(1);
		// The second hit takes the last life, ends the game and brings no tank back.
		Assert.Equal(0, GameContext.NUMBER_PLAYER_ALIVE);
		Assert.True(GameContext.IS_GAME_OVER);
		EngineHost.RunSeconds(2);
		Assert.Null(GameObject.Find("Tank Player 1"));
	}

	[Fact]
	public void LastEnemyDestroyedWinsSavesAndOpensTheNextLevel()
	{
		Stage(1);
		// 3.6 s gives at least one enemy on the map. With totalEnemy at 1, it is the last one, and
		// no win may be declared before it dies.
		EngineHost.RunSeconds(3.6f);
		GameObject enemy = Handle.listEnemyAlive[0];
		GameContext.totalEnemy = 1;
		while (enemy != null)
		{
			Assert.False(GameContext.IS_WIN);
			Shoot(enemy);
		}
		int score = GameContext.CURRENT_SCORE;
		EngineHost.RunFrames(1);
		Assert.True(GameContext.IS_WIN);
		Assert.Equal("COMPLETE", Text("label 3"));
		// Two lives left on Easy give 3 stars. The unlock moves from level 1 to level 2, which the
		// level screen then shows with its stars.
		Assert.Equal(3, PlayerPrefs.GetInt("starEasy1"));
		Assert.Equal(score, PlayerPrefs.GetInt("scoreEasy1"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelEasyMaxUnlock"));

		Load("LevelScreen");
		Assert.Equal(3, Named("Star(Clone)").Length);
		Assert.NotNull(GameObject.Find("Level Unlock 2"));
	}

	[Fact]
	public void StageIsWonOnlyWhenEnemiesCameAndNoneIsLeft()
	{
		Stage(1);
		// Enemies have come but one is left, so there is no win.
		GameContext.QUANTITY_ENEMY = 1;
		GameContext.totalEnemy = 1;
		EngineHost.RunFrames(1);
		Assert.False(GameContext.IS_WIN);
		// reset on its own gives no win. The state it leaves counts as none left, so setting
		// QUANTITY_ENEMY alone would win, but game over blocks it until cleared.
		GameContext.reset();
		EngineHost.RunFrames(1);
		Assert.False(GameContext.IS_WIN);
		GameContext.QUANTITY_ENEMY = 1;
		GameContext.IS_GAME_OVER = true;
		EngineHost.RunFrames(1);
		Assert.False(GameContext.IS_WIN);
		GameContext.IS_GAME_OVER = false;
		EngineHost.RunFrames(1);
		Assert.True(GameContext.IS_WIN);
	}

	[Theory]
	[InlineData(1, "Easy", 3, 2, 0, 3, 4)]
	[InlineData(2, "Normal", 5, 1, 9, 2, 9)]
	[InlineData(3, "Hard", 7, 5, 7, 3, 8)]
	public void WinSavesStarsFromLivesAndScoreAndNeverLowersTheUnlock(int state, string mode, int level, int lives, int unlocked, int stars, int unlock)
	{
		// The stored unlock becomes level + 1 unless it is already higher. Easy 0 becomes 4,
		// Normal stays at 9, and Hard 7 becomes 8. Lives give stars: 1 gives 2, and 2 or 5 give 3.
		PlayerPrefs.SetInt("level" + mode + "MaxUnlock", unlocked);
		Stage(state, level);
		GameContext.NUMBER_PLAYER_ALIVE = lives;
		GameContext.CURRENT_SCORE = 1234;
		GameContext.QUANTITY_ENEMY = 1;
		GameContext.totalEnemy = 0;
		EngineHost.RunFrames(1);
		Assert.Equal(stars, PlayerPrefs.GetInt("star" + mode + level));
		Assert.Equal(1234, PlayerPrefs.GetInt("score" + mode + level));
		Assert.Equal(unlock, PlayerPrefs.GetInt("level" + mode + "MaxUnlock"));
	}

	[Fact]
	public void BoardCountsKillsInHalfSecondStepsAndNextLevelClearsTheStage()
	{
		PlayerPrefs.SetInt("high score", 100);
		Stage(1);
		// Two type-1 kills at 100 each and one type-3 kill at 300 give the board's 500. That beats
		// the stored high score of 100.
		GameContext.NUMBER_ENEMY_1 = 2;
		GameContext.NUMBER_ENEMY_3 = 1;
		GameContext.NUMBER_ENEMY_IS_DEAD = 3;
		Shoot(Named("Boss(Clone)")[0], true);
		EngineHost.RunFrames(1);
		Assert.Equal("Score: 500", Text("Score"));
		Assert.Equal("High Socre: 500", Text("High Score"));
		Assert.Equal("Stage: 1", Text("Stage"));
		Assert.Equal("High Socre", Text("Caption High Score"));
		// Rows fill every half second: after 0.5 s the type-1 row is shown and the type-3 row is
		// still blank. 2.1 s more fills the rest.
		EngineHost.RunSeconds(0.5f);
		Assert.Equal("2", Text("Count 1"));
		Assert.Equal("200", Text("Points 1"));
		Assert.Equal("", Text("Count 3"));
		EngineHost.RunSeconds(2.1f);
		Assert.Equal("300", Text("Points 3"));
		Assert.Equal("3", Text("Count Total"));

		// Next Level leaves for the level screen with game over cleared, the score at 0 and lives
		// back at 2.
		Click("Next Level");
		Assert.Equal("LevelScreen", EngineHost.CurrentScene);
		Assert.False(GameContext.IS_GAME_OVER);
		Assert.Equal(0, GameContext.CURRENT_SCORE);
		Assert.Equal(2, GameContext.NUMBER_PLAYER_ALIVE);
	}

	[Theory]
	[InlineData(false, 100, 1500, 1500)]
	[InlineData(true, 9000, 500, 9000)]
	public void BoardTotalAddsKillsToTheScoreOnAWinAndKeepsOnlyKillsOnGameOver(bool gameOver, int high, int score, int stored)
	{
		PlayerPrefs.SetInt("high score", high);
		Stage(0);
		// Kills are worth 2 * 100 + 300 = 500. A win adds them to 1000 for 1500, which is stored
		// above 100. Game over leaves 500, which does not replace 9000.
		GameContext.CURRENT_SCORE = 1000;
		GameContext.NUMBER_ENEMY_1 = 2;
		GameContext.NUMBER_ENEMY_3 = 1;
		GameContext.IS_GAME_OVER = gameOver;
		GameContext.IS_WIN = !gameOver;
		EngineHost.RunFrames(2);
		Assert.Equal(score, GameContext.CURRENT_SCORE);
		Assert.Equal(stored, PlayerPrefs.GetInt("high score"));

		// Going home also clears both end flags.
		Click("Home");
		Assert.Equal("HomeScreen", EngineHost.CurrentScene);
		Assert.False(GameContext.IS_WIN || GameContext.IS_GAME_OVER);
	}
}
