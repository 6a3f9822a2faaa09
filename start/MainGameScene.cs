using UnityEngine;

// Builds the stage: DrawMap with its tiles and tanks, the enemy counter, Handle with the 16 enemies, the bounds,
// the doors with the results board, the labels, the HUD buttons, joystick and on-screen arrows, the pause dialog.
// Map cells are 0.22 wide; cell (row r, column c) of the 26 x 26 map has its centre at ((c-13) 0.22, (13-r) 0.22),
// as DrawMap places its background; a tank covers 2 x 2 cells.
public static class MainGameScene
{
	const float C = 0.22f;
	static GameObject brick, brick2, stone, stone2, grass, water, dust, background, background2;
	static GameObject explosion, appear, shield, ship, boss, bulletPlayer, bulletEnemy, avatar, nullAvatar;
	static TextMesh scoreText;
	static GameObject[] tanks, enemies, items;

	public static void Build()
	{
		if (tanks == null) MakePrefabs();
		Make.MainCamera();

		DrawMap map = Make.Obj("DrawMap").AddComponent<DrawMap>();
		map.brick = brick; map.brick2 = brick2; map.stone = stone; map.stone2 = stone2; map.grass = grass;
		map.water = water; map.dust = dust; map.background = background; map.background2 = background2;
		map.Tank = tanks; map.Boss = boss; map.sieldTank = shield; map.appear = appear; map.listItemBonus = items;
		// The base on rows 24-25, columns 12-13; the player's start on rows 24-25, columns 8-9.
		Make.Obj("Pos Boss", null, Col(12), Row(24));
		Make.Obj("Pos Tank User", null, Col(8), Row(24));

		ControlAvatarEnemy counter = Make.Obj("Enemy Counter").AddComponent<ControlAvatarEnemy>();
		counter.avatarEnemy = avatar;
		counter.nullAvatarEnemy = nullAvatar;
		InitEnemy handle = Make.Obj("Handle").AddComponent<InitEnemy>();
		handle.appear = appear;
		handle.enemy = enemies;
		handle.explosion = explosion;
		// Spawn points on rows 0-1 at columns 0-1, 12-13 and 24-25.
		handle.posBornEnemy = new Transform[3];
		for (int i = 0; i < 3; i++)
			handle.posBornEnemy[i] = Make.Obj("Pos Enemy " + (i + 1), null, Col(i * 12), Row(0)).transform;

		// Bound1 right, Bound2 left, Bound3 top, Bound4 bottom (the headings ControlEnemy turns to) around the map:
		// solid, so they hold an enemy's solid body on the map while its trigger turns it.
		float left = -13.5f * C, right = 12.5f * C, top = 13.5f * C, bottom = -12.5f * C, size = 26 * C + 2;
		Bound("Bound1", right + 0.5f, C / 2, 1, size);
		Bound("Bound2", left - 0.5f, C / 2, 1, size);
		Bound("Bound3", -C / 2, top + 0.5f, size, 1);
		Bound("Bound4", -C / 2, bottom - 0.5f, size, 1);

		// Labels, the difficulty text and the GUIText label.
		for (int i = 1; i <= 3; i++)
			Make.Text("label " + i, null, (i - 2) * 0.9f, 0.4f).gameObject.AddComponent<TextInGameScreen>();
		TextMesh level = Make.Text("Text State Level", null, 3.9f, 2.9f);
		level.gameObject.AddComponent<setTextStateLevel>();
		GameObject guiLabel = Make.Obj("Text Level", null, 3.9f, 2.6f);
		guiLabel.AddComponent<GUIText>().fontSize = 20;
		guiLabel.AddComponent<MoveText>().target = level.transform;
		guiLabel.AddComponent<FontScale>();

		// HUD buttons on the right, the joystick and the on-screen arrows on the left, fire on the right.
		string[] hud = { "Button Pause", "Button Sound", "Share Face", "Button Capture Screen" };
		for (int i = 0; i < hud.Length; i++) GameButton(hud[i], null, 4.3f, -0.3f - i * 0.55f).AddComponent<ScaleItem>();
		GameObject joystick = Make.Obj("Joystick", null, -4, -1.8f);
		EasyJoystick ej = joystick.AddComponent<EasyJoystick>();
		ej.JoystickPositionOffset = new Vector2(90, 90);
		joystick.AddComponent<setPosJoystick>();
		string[] arrows = { "img up", "img down", "img left", "img right", "img fire" };
		float[] ax = { -4, -4, -4.6f, -3.4f, 4.3f }, ay = { -1.2f, -2.4f, -1.8f, -1.8f, -2.7f };
		for (int i = 0; i < arrows.Length; i++)
		{
			GameObject b = Make.Button(arrows[i], null, ax[i], ay[i]);
			Hud(b, 0.5f, 0.5f);
			Button button = b.AddComponent<Button>();
			if (i < 4) b.AddComponent<SetMovePlayer>();
			else
			{
				b.AddComponent<Fire>();
				button.objFire = Make.Sprite("img fire pressed", b, ax[i], ay[i]);
				button.objFire.SetActive(false);
			}
		}
		Make.Obj("FBUtil").AddComponent<FBUtil>();

		// The results board (button2 of the doors): SetText's 13 slots and SettextStatistic's four captions.
		GameObject board = Make.Sprite("Results Board", null, 0, 0.9f);
		SetText setText = board.AddComponent<SetText>();
		string[] slots = { "Count 1", "Count 2", "Count 3", "Count 4", "High Score", "Points 1", "Points 2", "Points 3",
			"Points 4", "Stage", "Count Total", "Score", "Total" };
		float[] sx = { -0.6f, -0.6f, -0.6f, -0.6f, 0, 0.6f, 0.6f, 0.6f, 0.6f, 0, -0.6f, 0, -1.4f };
		float[] sy = { 1.8f, 1.5f, 1.2f, 0.9f, 0.2f, 1.8f, 1.5f, 1.2f, 0.9f, 2.2f, 0.55f, -0.1f, 0.55f };
		setText.listTextMesh = new TextMesh[slots.Length];
		for (int i = 0; i < slots.Length; i++) setText.listTextMesh[i] = Make.Text(slots[i], board, sx[i], sy[i]);
		SettextStatistic captions = board.AddComponent<SettextStatistic>();
		captions.textHighscore = Make.Text("Caption High Score", board, -1.4f, 0.2f);
		captions.textStage = Make.Text("Caption Stage", board, -1.4f, 2.2f);
		captions.textScore = Make.Text("Caption Score", board, -1.4f, -0.1f);
		captions.textTotal = Make.Text("Caption Total", board, -1.4f, 0.4f);

		// The doors start closed and open in ControlDoor.Start; Next Level and Home show while they move.
		GameObject next = GameButton("Next Level", null, -1, -1.6f);
		GameObject home = GameButton("Home", null, 1, -1.6f);
		GameObject[] posDoor = { Make.Obj("Pos Door 1", null, -2.4f, 0), Make.Obj("Pos Door 2", null, 2.4f, 0) };
		for (int i = 0; i < 2; i++)
		{
			GameObject door = Make.Sprite("Door " + (i + 1), null, i == 0 ? -2.4f : 2.4f, 0);
			Make.Sound(door, "door");
			ControlDoor control = door.AddComponent<ControlDoor>();
			control.button1 = next;
			control.button2 = board;
			control.button3 = home;
			control.posDoor1 = posDoor[0];
			control.posDoor2 = posDoor[1];
			control.ej = ej;
		}

		// The pause dialog (scaled in by PauseGame) and the fade behind it.
		Make.Sprite("Fade").GetComponent<Renderer>().enabled = false;
		GameObject dialog = Make.Sprite("Dialog Pause");
		PauseGame pause = Make.Obj("PauseGame").AddComponent<PauseGame>();
		pause.dialogPause = dialog;
		pause.btn_continue = GameButton("Button Continue", dialog, 0, 0.6f);
		GameButton("Button Replay", dialog, 0, 0);
		GameButton("Button Home", dialog, 0, -0.6f);
		dialog.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		dialog.SetActive(false);
		next.SetActive(false);
		home.SetActive(false);
		board.SetActive(false);
	}

	// The centre of a 2 x 2 block starting at column c / row r.
	static float Col(int c)
	{
		return (c - 12.5f) * C;
	}

	static float Row(int r)
	{
		return (12.5f - r) * C;
	}

	static void Bound(string name, float x, float y, float w, float h)
	{
		GameObject go = Make.Obj(name, null, x, y);
		go.tag = "Bound";
		Box(go, w, h).isTrigger = false;
		go.AddComponent<ScaleItem>();
		// ScaleItem2 sets the x scale to the screen's aspect over 640 x 960: only the top and bottom ones may widen.
		if (w > h) go.AddComponent<ScaleItem2>();
	}

	static GameObject GameButton(string name, GameObject parent, float x, float y)
	{
		GameObject go = Make.Button(name, parent, x, y);
		go.tag = "button";
		Hud(go, 0.5f, 0.4f);
		Button_Game b = go.AddComponent<Button_Game>();
		b.pauseSound = Clip("pause");
		b.sprSoundOn = new Sprite();
		b.sprSoundOff = new Sprite();
		return go;
	}

	// A screen button's box is a trigger, so it stops nothing that drives by.
	static void Hud(GameObject go, float w, float h)
	{
		Collider2D box = go.GetComponent<Collider2D>();
		box.isTrigger = true;
		box.size = new Vector2(w, h);
	}

	static Collider2D Box(GameObject go, float w, float h, float ox = 0, float oy = 0)
	{
		Collider2D box = go.AddComponent<Collider2D>();
		box.isTrigger = true;
		box.size = new Vector2(w, h);
		box.offset = new Vector2(ox, oy);
		return box;
	}

	static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	// A prefab (or a child of one) with a sprite, a tag and, when size > 0, a trigger box.
	static GameObject Prefab(string name, string tag, float size = 0, GameObject parent = null, float y = 0)
	{
		GameObject go = EngineHost.NewPrefab(name);
		go.tag = tag;
		go.AddComponent<SpriteRenderer>().sprite = new Sprite();
		if (size > 0) Box(go, size, size);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = new Vector3(0, y, 0);
		}
		return go;
	}

	// DrawMap puts a tile 0.1 right of and 0.22 above its background cell; the box is moved back onto the cell.
	static GameObject Tile(string name, string tag, bool hasBox = true)
	{
		GameObject go = Prefab(name, tag);
		if (hasBox) Box(go, C, C, -0.1f, -C);
		return go;
	}

	static void MakePrefabs()
	{
		brick = Tile("brick", "brick");
		brick2 = Tile("brick2", "brick2");
		stone = Tile("stone", "stone");
		stone2 = Tile("stone2", "stone2");
		water = Tile("water", "water");
		dust = Tile("dust", "sand");
		grass = Tile("grass", "grass", false);
		background = Prefab("background", "Background");
		background2 = Prefab("background2", "Background2");

		explosion = Prefab("Explosion", "Untagged");
		Prefab("Particles", "Untagged", 0, explosion);
		appear = Prefab("Appear", "Untagged");
		scoreText = EngineHost.NewPrefab("Score Text").AddComponent<TextMesh>();
		scoreText.gameObject.AddComponent<SortingTextMesh>();
		avatar = Prefab("avatarEnemy", "Avatar Enemy");
		nullAvatar = Prefab("nullAvatarEnemy", "Untagged");

		bulletPlayer = Bullet("Bullet Player", "BulletPlayer", 3, 3);
		bulletEnemy = Bullet("Bullet Enemy", "BulletEnemy", 2.5f, 4);
		shield = Prefab("SieldTank", "Shield Tank", 0.6f);
		shield.AddComponent<SieldTank>().lifetime = 5;
		ship = Prefab("Ship", "Ship", 0.6f);
		ship.AddComponent<SieldTank>().lifetime = 20;
		boss = Prefab("Boss", "Boss", 2 * C);
		boss.AddComponent<Animator>();
		Boss b = boss.AddComponent<Boss>();
		b.explore = explosion;
		b.soundExplosion = Clip("explosion");

		tanks = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject t = tanks[i] = Prefab("Tank Player " + (i + 1), "tank", 0.4f);
			t.AddComponent<Rigidbody2D>();
			t.AddComponent<Animator>();
			ControlPlayer p = t.AddComponent<ControlPlayer>();
			p.speed = 1 + 0.1f * i;
			p.bulletPos = Prefab("bulletPos", "Untagged", 0, t, 0.25f).transform;
			p.bullet = bulletPlayer;
			p.explosion = explosion;
			p.shieldTank = shield;
			p.soundFire = Clip("fire");
			// The hit box is a little smaller than the tank's own box, so a bonus item is touched by one box at a time
			// (it goes at the end of that frame) and applies once.
			BoxCollider2_Player box = Prefab("box", "tank", 0.36f, t).AddComponent<BoxCollider2_Player>();
			box.explosion = explosion;
			box.soundExplosion = Clip("explosion");
		}

		// Health by colour as BaseClass's branches count it down; points per type as SetText counts them.
		string[] colours = { "red", "yellow", "blue", "white" };
		enemies = new GameObject[16];
		for (int i = 0; i < 16; i++)
		{
			GameObject e = enemies[i] = Prefab("Enemy" + (i / 4 + 1) + "_" + colours[i % 4], "Enemy", 0.4f);
			e.AddComponent<Rigidbody2D>();
			e.AddComponent<Animator>();
			ControlEnemy control = e.AddComponent<ControlEnemy>();
			control.speed = 0.6f;
			control.bullet = bulletEnemy;
			control.explore = explosion;
			control.bulletPos = Prefab("bulletPos", "Untagged", 0, e, 0.25f).transform;
			// The body is solid: the bounds hold it; the parent's trigger box gets the turns.
			GameObject child = Prefab("body", "Enemy", 0.4f, e);
			child.GetComponent<Collider2D>().isTrigger = false;
			BaseClass body = child.AddComponent<BaseClass>();
			body.healthEnemy = 4 - i % 4;
			body.score = (i / 4 + 1) * 100;
			body.explosion = explosion;
			body.textScore = scoreText;
			body.soundExplosion = Clip("explosion");
		}

		string[] kinds = { "Bonus Shield Tank", "Bonus Time Bomb", "Bonus Shovel", "Bonus Alarm Enemy", "Bonus Tank",
			"Bonus Update Tank", "Bonus Bullet Tank", "Bonus Ship" };
		items = new GameObject[kinds.Length];
		for (int i = 0; i < kinds.Length; i++)
		{
			ControlItemBonus item = Prefab(kinds[i], kinds[i], 0.4f).AddComponent<ControlItemBonus>();
			items[i] = item.gameObject;
			item.tanks = tanks;
			item.bonusShip = ship;
			item.score = 500;
			item.textScore = scoreText;
			item.timeAlarmEnemy = 10;
			item.sound = Clip("bonus");
			item.soundProtect = Clip("protect");
			item.soundShovel = Clip("shovel");
			item.soundEatBonus = Clip("eat bonus");
		}
	}

	static GameObject Bullet(string name, string tag, float speed, float lifetime)
	{
		GameObject go = Prefab(name, tag, 0.08f);
		go.AddComponent<Rigidbody2D>();
		MoveBullet move = go.AddComponent<MoveBullet>();
		move.speed = speed;
		move.lifetime = lifetime;
		move.triggerStone = Clip("stone");
		move.triggerBrick = Clip("brick");
		return go;
	}
}
