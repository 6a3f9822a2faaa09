/*
 * Exercises the stage's bonus items, pause dialog, sound button, sharing and interstitial ads on
 * MainGame level 1 through EngineHost. Stage loads the level at a chosen difficulty and tank and
 * waits for the tank to appear. PickUp lays a bonus prefab, taken from DrawMap's list, just ahead
 * of the tank and drives into it, checking the 500 points it adds. The tests then read
 * GameContext's static flags and counters and the tagged objects each bonus leaves. Tests that
 * need what the splash scene creates go through StageAfterSplash.
 */
using System.Linq;
using Facebook;
using UnityEngine;
using Xunit;

/// <summary>
/// The stage's extras in MainGame as the start builds it: the bonus items, the pause menu, the sound
/// button and sharing through the Facebook stand-in.
/// </summary>
public class StageExtrasTests : TestBase
{
	// Level 1 at that difficulty (0: no enemies come) with that tank on the map.
	static GameObject Stage(int difficulty = 0, int tank = 1)
	{
		PlayerPrefs.SetInt("LevelMap", 1);
		PlayerPrefs.SetInt("state level", difficulty);
		// The tank state is set before loading so DrawMap brings in that tank. The 2.1 s covers
		// its 2 s appearance.
		GameContext.STATE_TANK = tank;
		Load("MainGame");
		EngineHost.RunSeconds(2.1f);
		return Tank();
	}

	/// <summary>
	/// Single fails unless exactly one tank is on the map.
	/// </summary>
	static GameObject Tank() => Players().Single().gameObject;
	static ControlPlayer[] Players() => (ControlPlayer[])Object.FindObjectsOfType(typeof(ControlPlayer));
	static ControlEnemy[] Enemies() => (ControlEnemy[])Object.FindObjectsOfType(typeof(ControlEnemy));
	static ControlItemBonus[] Items() => (ControlItemBonus[])Object.FindObjectsOfType(typeof(ControlItemBonus));
	static InitEnemy Handle() => GameObject.Find("Handle").GetComponent<InitEnemy>();
	static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
	/// <summary>
	/// Counts the texts on screen showing exactly that string, such as score pop-ups.
	/// </summary>
	static int Shown(string text) => Object.FindObjectsOfType(typeof(TextMesh)).Count(t => ((TextMesh)t).text == text);
	static GameObject EnemyBullet() => Handle().enemy[0].GetComponent<ControlEnemy>().bullet;

	static void Drive(KeyCode key, float seconds)
	{
		EngineHost.SetKey(key, true);
		EngineHost.RunSeconds(seconds);
		EngineHost.SetKey(key, false);
		EngineHost.RunFrames(1);
	}

	/// <summary>
	/// Takes the first prefab in DrawMap's bonus list whose tag is that kind.
	/// </summary>
	static GameObject Item(string kind) => ((DrawMap)Object.FindObjectOfType(typeof(DrawMap))).listItemBonus.First(i => i.tag == kind);

	// Lays that item just ahead of the tank and drives into it: its 500 points are added and shown once.
	static void PickUp(string kind)
	{
		int score = GameContext.CURRENT_SCORE, shown = Shown("500");
		GameObject tank = Tank(), item = Item(kind);
		// 0.45 along the tank's up axis is straight ahead, so 0.2 s of driving reaches it.
		Object.Instantiate(item, tank.transform.position + tank.transform.up * 0.45f, Quaternion.identity);
		Drive(KeyCode.UpArrow, 0.2f);
		Assert.Empty(Items());
		Assert.Equal(score + 500, GameContext.CURRENT_SCORE);
		Assert.Equal(shown + 1, Shown("500"));
	}

	// An enemy of that prefab at that point, listed as the spawner lists it.
	static GameObject Enemy(int index, Vector3 at)
	{
		GameObject prefab = Handle().enemy[index], enemy = (GameObject)Object.Instantiate(prefab, at, Quaternion.identity);
		enemy.name = prefab.name;
		Handle().listEnemyAlive.Add(enemy);
		return enemy;
	}

	[Fact]
	public void RedEnemyHitDownToThreeDropsOneBonusThatAnEnemyRemoves()
	{
		// A red enemy (prefab 0) is hit once at each of two points, and each hit drops a bonus.
		// The second drop destroys the first, which is why the first reads as false.
		Stage();
		GameObject bullet = Tank().GetComponent<ControlPlayer>().bullet;
		ControlItemBonus first = null;
		foreach (float x in new[] { -0.99f, 1.21f })
		{
			Enemy(0, new Vector3(x, 0.99f, 0));
			Object.Instantiate(bullet, new Vector3(x, 0.99f, 0), Quaternion.identity);
			EngineHost.RunFrames(1);
			first = first ?? Items().Single();
		}
		Vector3 at = Items().Single().transform.position;
		Assert.False(first);
		// A dropped bonus sits on one of the coarse background cells.
		Assert.Contains(GameObject.FindGameObjectsWithTag("Background2"), g => g.transform.position == at);
		// An enemy put on the bonus removes it.
		Enemy(1, at);
		EngineHost.RunFrames(1);
		Assert.Empty(Items());
	}

	[Fact]
	public void ShieldFollowsTheTankStopsEnemyBulletsThenGoes()
	{
		Stage();
		// 5 s lets the spawn shield run out, so only the picked-up shield is counted later.
		EngineHost.RunSeconds(5);
		Assert.Equal(0, Count("Shield Tank"));
		PickUp("Bonus Shield Tank");
		GameObject tank = Tank(), shield = GameObject.FindWithTag("Shield Tank");
		Assert.Equal(tank.transform.position, shield.transform.position);
		// Turned 180, the enemy bullet heads down onto the tank. The shield keeps the tank alive
		// and the bullet is gone.
		Object.Instantiate(EnemyBullet(), tank.transform.position + Vector3.up * 0.6f, Quaternion.Euler(0, 0, 180));
		EngineHost.RunSeconds(0.5f);
		Assert.True(tank);
		Assert.Equal(0, Count("BulletEnemy"));
		EngineHost.RunSeconds(5);
		Assert.False(shield);
	}

	[Fact]
	public void TimeBombExplodesEveryEnemyCountsThemKilledThenANewWaveComes()
	{
		Stage(1);
		EngineHost.RunSeconds(4.5f);
		// 4.5 s on Easy gives four enemies. The bomb counts each as killed by type and takes them
		// off the total: 20 - 4 = 16.
		int alive = Handle().listEnemyAlive.Count;
		Assert.Equal(4, alive);
		PickUp("Bonus Time Bomb");
		Assert.Empty(Enemies());
		Assert.Equal(alive, GameContext.NUMBER_ENEMY_IS_DEAD);
		Assert.Equal(alive, GameContext.NUMBER_ENEMY_1 + GameContext.NUMBER_ENEMY_2 + GameContext.NUMBER_ENEMY_3 + GameContext.NUMBER_ENEMY_4);
		Assert.Equal(20 - alive, GameContext.totalEnemy);
		// A bomb while none is alive counts nobody.
		PickUp("Bonus Time Bomb");
		Assert.Equal(alive, GameContext.NUMBER_ENEMY_IS_DEAD);
		Assert.Equal(20 - alive, GameContext.totalEnemy);
		// 3.5 s after the bomb, a new wave has come.
		EngineHost.RunSeconds(3.5f);
		Assert.NotEmpty(Enemies());
	}

	[Fact]
	public void ShovelMakesTheBaseWallStoneThenBlinksThenBrickAgain()
	{
		Stage();
		PickUp("Bonus Shovel");
		Assert.Equal(new[] { 0, 8 }, new[] { Count("brick2"), Count("stone2") });
		GameObject stone = GameObject.FindWithTag("stone2");
		// The stone holds fully opaque for about 20 s, then blinks. By 25 s after the pickup the
		// eight wall tiles are brick again.
		EngineHost.RunSeconds(19.5f);
		Assert.Equal(1, stone.GetComponent<SpriteRenderer>().color.a);
		EngineHost.RunSeconds(0.6f);
		Assert.True(stone.GetComponent<SpriteRenderer>().color.a < 1);
		EngineHost.RunSeconds(5);
		Assert.Equal(new[] { 8, 0 }, new[] { Count("brick2"), Count("stone2") });
	}

	[Fact]
	public void AlarmStopsTheEnemiesAndTheirFire()
	{
		Stage(1);
		EngineHost.RunSeconds(2.5f);
		PickUp("Bonus Alarm Enemy");
		Vector3[] at = Enemies().Select(e => e.transform.position).ToArray();
		Assert.NotEmpty(at);
		EngineHost.RunSeconds(5);
		// Only the first as many enemies as were frozen are compared, because more may have come
		// in during the 5 s.
		Assert.Equal(at, Enemies().Take(at.Length).Select(e => e.transform.position));
		Assert.Equal(0, Count("BulletEnemy"));
	}

	[Fact]
	public void FreezeEndsTenSecondsAfterThePickup()
	{
		Stage(1);
		EngineHost.RunSeconds(2.5f);
		PickUp("Bonus Alarm Enemy");
		// At 9.7 s the freeze holds. By 10.2 s it has ended and the first enemy moves again.
		EngineHost.RunSeconds(9.7f);
		Assert.True(GameContext.BONUS_ALARM_ENEMY);
		Vector3 at = Enemies()[0].transform.position;
		EngineHost.RunSeconds(0.5f);
		Assert.False(GameContext.BONUS_ALARM_ENEMY);
		Assert.NotEqual(at, Enemies()[0].transform.position);
		// A freeze taken after the first has ended lasts its own ten seconds.
		PickUp("Bonus Alarm Enemy");
		EngineHost.RunSeconds(5);
		Assert.True(GameContext.BONUS_ALARM_ENEMY);
	}

	[Fact]
	public void TankBonusGivesOneMoreLife()
	{
		Stage();
		PickUp("Bonus Tank");
		Assert.Equal(3, GameContext.NUMBER_PLAYER_ALIVE);
		// An item that appears right on the tank is touched by the tank and its box at once: one life.
		Object.Instantiate(Item("Bonus Tank"), Tank().transform.position, Quaternion.identity);
		EngineHost.RunFrames(1);
		Assert.Empty(Items());
		Assert.Equal(4, GameContext.NUMBER_PLAYER_ALIVE);
	}

	[Theory]
	[InlineData(1, "Bonus Update Tank", 2)]
	[InlineData(2, "Bonus Update Tank", 3)]
	[InlineData(3, "Bonus Update Tank", 4)]
	[InlineData(1, "Bonus Bullet Tank", 4)]
	public void UpgradeGivesTheNextTankOrTheFourthAtOnce(int from, string kind, int to)
	{
		// The upgrade moves 1 to 2, 2 to 3 and 3 to 4. The bullet bonus goes from 1 straight to 4,
		// and the tank object is replaced by that state's tank.
		Stage(0, from);
		PickUp(kind);
		Assert.Equal("Tank Player " + to, Tank().name);
		Assert.Equal(to, GameContext.STATE_TANK);
	}

	[Theory]
	[InlineData("Bonus Update Tank")]
	[InlineData("Bonus Bullet Tank")]
	public void TankAlreadyAtTheTopKeepsItsObject(string kind)
	{
		GameObject tank = Stage(0, 4);
		PickUp(kind);
		// At state 4 neither bonus replaces the tank.
		Assert.Same(tank, Tank());
	}

	[Fact]
	public void ShipCrossesWaterUntilItTakesAnEnemyBullet()
	{
		Stage();
		PickUp("Bonus Ship");
		// Below the water on the left edge (rows 12-13, columns 0-1), then up onto it.
		Tank().transform.position = new Vector3(-2.75f, 0.11f, 0);
		Drive(KeyCode.UpArrow, 0.5f);
		// Ending above 0.3 means the tank drove onto the water.
		Assert.True(Tank().transform.position.y > 0.3f);
		GameObject ship = GameObject.FindWithTag("Ship");
		// Turned 90, the bullet's up axis points left, toward the ship 0.35 away. The ship takes
		// the hit, ends the bonus and removes the bullet.
		Object.Instantiate(EnemyBullet(), ship.transform.position + Vector3.right * 0.35f, Quaternion.Euler(0, 0, 90));
		EngineHost.RunFrames(3);
		Assert.False(ship);
		Assert.False(GameContext.BONUS_SHIP);
		Assert.Equal(0, Count("BulletEnemy"));
	}

	[Fact]
	public void ShipTakenAgainAfterALostOneEndsTwentySecondsLater()
	{
		Stage();
		PickUp("Bonus Ship");
		GameObject ship = GameObject.FindWithTag("Ship");
		Object.Instantiate(EnemyBullet(), ship.transform.position + Vector3.right * 0.35f, Quaternion.Euler(0, 0, 90));
		EngineHost.RunSeconds(2);
		Assert.False(GameContext.BONUS_SHIP);
		PickUp("Bonus Ship");
		// The second ship lasts 20 s from its own pickup: still on at 19.5 s, gone by 20 s.
		EngineHost.RunSeconds(19.5f);
		Assert.True(GameContext.BONUS_SHIP);
		EngineHost.RunSeconds(0.5f);
		Assert.False(GameContext.BONUS_SHIP);
		Assert.Equal(0, Count("Ship"));
	}

	// The ad holders come with the first scene and stay.
	static void StageAfterSplash()
	{
		Load("LoadSplash");
		Stage();
	}

	[Fact]
	public void PauseShowsTheDialogAndStopsTimeContinueResumes()
	{
		StageAfterSplash();
		Click("Button Pause");
		EngineHost.RunSeconds(0.5f);
		// Pausing shows the dialog over a visible fade and sets timeScale to 0. Continue hides
		// both and restores 1.
		Assert.True(GameObject.Find("Dialog Pause") && GameObject.Find("Fade").renderer.enabled);
		Assert.Equal(0, Time.timeScale);
		Click("Button Continue");
		EngineHost.RunSeconds(1);
		Assert.False(GameObject.Find("Dialog Pause") || GameObject.Find("Fade").renderer.enabled);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ReplayClosesTheDoorsAndReloadsTheStageWithLivesAndScoreReset()
	{
		StageAfterSplash();
		GameContext.CURRENT_SCORE = 700;
		GameContext.NUMBER_PLAYER_ALIVE = 1;
		GameObject map = GameObject.Find("DrawMap");
		Click("Button Pause");
		EngineHost.RunSeconds(0.5f);
		Click("Button Replay");
		// Replay first slides the doors shut over about 2.5 s while the old scene still stands.
		// The stage then reloads, and the old DrawMap is destroyed.
		EngineHost.RunSeconds(2.5f);
		Assert.True(map);
		Assert.Equal(GameObject.Find("Pos Door 1").transform.position.x, GameObject.Find("Door 1").transform.position.x, 0.3);
		EngineHost.RunSeconds(0.5f);
		Assert.False(map);
		Assert.Equal("MainGame", EngineHost.CurrentScene);
		// The reloaded stage starts with the score at 0 and two lives.
		Assert.Equal(new[] { 0, 2 }, new[] { GameContext.CURRENT_SCORE, GameContext.NUMBER_PLAYER_ALIVE });
	}

	[Fact]
	public void HomeClosesTheDoorsAndGoesToTheHomeScreen()
	{
		StageAfterSplash();
		Click("Button Pause");
		EngineHost.RunSeconds(0.5f);
		Click("Button Home");
		// Home closes the doors the same way before loading the home screen.
		EngineHost.RunSeconds(2.5f);
		Assert.Equal(GameObject.Find("Pos Door 2").transform.position.x, GameObject.Find("Door 2").transform.position.x, 0.3);
		EngineHost.RunSeconds(0.5f);
		Assert.Equal("HomeScreen", EngineHost.CurrentScene);
	}

	[Fact]
	public void SoundButtonSwitchesTheStoredStateAndSoundOffPlaysNothing()
	{
		Stage();
		AudioClip clip = new AudioClip();
		// Each press flips the stored sound state. While it is off, PlaySound plays no clip.
		Click("Button Sound");
		Assert.Equal(SoundManager.SOUND_OFF, PlayerPrefs.GetInt("State Sound"));
		SoundManager.PlaySound(clip);
		Assert.Null(EngineHost.LastClipPlayed);
		Click("Button Sound");
		Assert.Equal(SoundManager.SOUND_ON, PlayerPrefs.GetInt("State Sound"));
		SoundManager.PlaySound(clip);
		Assert.Same(clip, EngineHost.LastClipPlayed);
		// The next stage starts with sound on, so one press turns it off.
		Load("MainGame");
		Click("Button Sound");
		Assert.Equal(SoundManager.SOUND_OFF, PlayerPrefs.GetInt("State Sound"));
	}

	[Fact]
	public void ShareFaceAndCaptureScreenLogInThenInviteAndPostToTheWall()
	{
		Stage();
		// Sharing logs in and sends one invite request. Capturing posts one feed item carrying the
		// game's link.
		Click("Share Face");
		Assert.True(FB.IsLoggedIn);
		Assert.Single(FB.Requests);
		Click("Button Capture Screen");
		Assert.Equal("http://studio.example", FB.Feeds.Single()["link"]);
	}

	[Fact]
	public void ScreenshotIsPostedThenLinkedOnTheWallAndTheApiAnswerIsKept()
	{
		Stage();
		FBUtil fb = FBUtil.Instance();
		// The screenshot goes to "me/photos" first. A feed item then links the photo by its id.
		fb.StartCoroutine(fb.MakeScreenshot());
		EngineHost.RunFrames(1);
		Assert.Equal("me/photos", FB.Posts.Single().Key);
		// Adding 5, the length of "fbid=", gives the id that follows it in the link.
		string link = FB.Feeds.Single()["link"], id = link.Substring(link.IndexOf("fbid=") + 5);
		fb.CallFBAPI(id);
		// Each API answer is kept in lastResponse, with the success or error prefix in front.
		Assert.Contains("\"source\"", fb.lastResponse);
		Assert.StartsWith("Success Response:", fb.lastResponse);
		fb.CallFBAPI("me/picture");
		Assert.Equal("Success Response:\n", fb.lastResponse);
		fb.CallFBAPI("nothing");
		Assert.StartsWith("Error Response:", fb.lastResponse);
		// The logged-in user's picture is loaded into the caller's texture.
		FB.Login("", result => { });
		Texture2D picture = new Texture2D(2, 2);
		fb.StartCoroutine(fb.GetUserProfilePhoto(picture));
		EngineHost.RunFrames(1);
		Assert.Equal(1, picture.width);
	}

	[Fact]
	public void InterstitialShowsWithChanceOneInMaxMinusMin()
	{
		Load("LoadSplash");
		// Each show asks for the next ad at once, so the loads count the shows.
		System.Func<int> loads = () => EngineHost.LogLines.Count(l => l == "HandleInterstitialLoaded event received.");
		int before = loads();
		// Min 3 and max 4 give a chance of one in one, so all 10 calls show and each triggers one
		// load. Min 0 and max 4 give one in four: about 100 of 400, accepted between 70 and 130.
		for (int i = 0; i < 10; i++) ShowAdmob.Instance.ShowInterstitial(3, 4);
		Assert.Equal(before + 10, loads());
		for (int i = 0; i < 400; i++) ShowAdmob.Instance.ShowInterstitial(0, 4);
		Assert.InRange(loads() - before - 10, 70, 130);
	}
}
