using UnityEngine;

// Builds the map editor scene: the 26 x 26 grid of InitUserMap, Draw with its tiles, the tool and menu buttons.
public static class ConstructionScene
{
	static GameObject background, boss;
	static GameObject[] tiles;

	public static void Build()
	{
		if (tiles == null)
		{
			background = Tile("background", "Background");
			boss = Tile("Boss", "Untagged", 0.44f);
			// Draw's order: brick, stone, grass, dust, water.
			tiles = new GameObject[] { Tile("brick", "Player"), Tile("stone", "Player"), Tile("grass", "Player"), Tile("dust", "Player"), Tile("water", "Player") };
		}
		Make.MainCamera().gameObject.AddComponent<InitUserMap>().background = background;

		Draw draw = Make.Obj("Draw").AddComponent<Draw>();
		draw.listItem = tiles;
		draw.BOSS = boss;
		// The base: rows 24-25, columns 12-13.
		draw.posBoss = Make.Obj("Pos Boss", null, -0.11f, -2.53f).transform;

		string[] tools = { "brick", "dust", "grass", "stone", "water", "clear" };
		for (int i = 0; i < tools.Length; i++)
		{
			GameObject b = Make.Sprite("btn_constructor_" + tools[i], null, 3.6f, 2.4f - i * 0.7f);
			b.AddComponent<Animator>();
			b.AddComponent<SelectItemContrucstor>();
		}

		GameObject fade = Make.Sprite("fade");
		GameObject dialog = Make.Sprite("dialog_confirm");
		string[] menu = { "btn_open", "btn_save", "btn_reset", "btn_confirm_ok", "btn_confirm_cancel" };
		for (int i = 0; i < menu.Length; i++)
		{
			GameObject b = i < 3 ? Make.Sprite(menu[i], null, -3.6f, 2.4f - i * 0.7f) : Make.Sprite(menu[i], dialog, i == 3 ? -0.6f : 0.6f, -0.5f);
			Construction_Button c = b.AddComponent<Construction_Button>();
			c.fade = fade;
			c.dialog = dialog;
		}
		fade.SetActive(false);
		dialog.SetActive(false);
		Make.Sprite("btn_next", null, 3.6f, -2.4f).AddComponent<Button_Game>();
	}

	// A prefab with a collider so the editor's raycast finds it (a cell is 0.22 wide; the boss covers 2 x 2).
	static GameObject Tile(string name, string tag, float size = 0.22f)
	{
		GameObject go = EngineHost.NewPrefab(name);
		go.tag = tag;
		go.AddComponent<SpriteRenderer>().sprite = new Sprite();
		go.AddComponent<Collider2D>().size = new Vector2(size, size);
		return go;
	}
}
