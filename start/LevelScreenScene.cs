using UnityEngine;

// The level select: the strip of 60 levels (15 a page, pages 10 units apart), the page arrows, the doors,
// the back button, the click sound and LoadLevel with the title and the music.
public static class LevelScreenScene
{
	static GameObject star, levelUnlock;

	public static void Build()
	{
		if (star == null)
		{
			star = EngineHost.NewPrefab("Star");
			star.AddComponent<SpriteRenderer>().sprite = new Sprite();
			levelUnlock = EngineHost.NewPrefab("Level Unlock");
			levelUnlock.AddComponent<SpriteRenderer>().sprite = new Sprite();
			levelUnlock.AddComponent<Collider2D>();
			levelUnlock.AddComponent<ChoseLevel>();
		}
		Make.MainCamera();
		Make.Sound(Make.Obj("Sound"), "click").gameObject.AddComponent<Sound>();

		// Each page: 5 columns 1.8 apart and 3 rows 1.2 apart; every level has three star slots under it,
		// then its number.
		GameObject levels = Make.Obj("Levels");
		for (int n = 1; n <= 60; n++)
		{
			int k = (n - 1) % 15;
			float x = (n - 1) / 15 * 10 - 3.6f + k % 5 * 1.8f, y = 1.2f - k / 5 * 1.2f;
			GameObject level = Make.Button(n == 1 ? "Level 1" : "level_lock " + n, levels, x, y);
			for (int s = 0; s < 3; s++) Make.Obj("star slot " + s, level, x - 0.4f + s * 0.4f, y - 0.45f);
			TextMesh text = Make.Text("text level", level, x, y, n == 1 ? "1" : "");
			if (n == 1)
			{
				Level1 first = level.AddComponent<Level1>();
				first.textLevel = text;
				first.star = star;
				continue;
			}
			level.tag = "level_lock";
			SetTextLevel locked = level.AddComponent<SetTextLevel>();
			locked.level = n;
			locked.textLevel = text;
			locked.star = star;
			locked.levelUnlock = levelUnlock;
		}

		GameObject left = Make.Button("btnLeft", null, -4.3f, 0), right = Make.Button("btnRight", null, 4.3f, 0);
		left.AddComponent<ButtonLevelScreen>().levels = levels;
		right.AddComponent<ButtonLevelScreen>().levels = levels;
		CtrlButton arrows = Make.Obj("CtrlButton").AddComponent<CtrlButton>();
		arrows.btn_left = left;
		arrows.btn_rith = right;
		Make.Button("Button Back", null, -4.2f, 2.8f).AddComponent<Button_Game>();

		GameObject title = Make.Text("Text State Level", null, 0, 2.8f).gameObject;
		title.AddComponent<SortingTextMesh>();
		GameObject loader = Make.Obj("LoadLevel");
		Make.Sound(loader, "music level");
		LoadLevel load = loader.AddComponent<LoadLevel>();
		load.textStateLevel = title.GetComponent<TextMesh>();
		load.btnMoveRight = right;
		load.levels = levels;

		// The doors start closed over the screen and slide open; CloseDoor brings them back to these points.
		GameObject pos1 = Make.Obj("Pos Door 1", null, -2.4f, 0), pos2 = Make.Obj("Pos Door 2", null, 2.4f, 0);
		for (int d = 1; d <= 2; d++)
		{
			GameObject door = Make.Sprite("Door " + d, null, d == 1 ? -2.4f : 2.4f, 0);
			Make.Sound(door, "door");
			ControlDoor control = door.AddComponent<ControlDoor>();
			control.posDoor1 = pos1;
			control.posDoor2 = pos2;
		}
	}
}
