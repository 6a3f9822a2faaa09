using UnityEngine;

// Builds the grid prototype scene: Map with TestMoveInMatrix (its tanks are the blockers tagged blue), the grass,
// Hero and Yellow tanks, MatrixObject, an object with SetParent and SampleInfo.
public static class TestMoveScene
{
	static GameObject brick, grass, stone, tank, background, background2, brick1, brick2;

	public static void Build()
	{
		Grid("Map");
		Make.Sprite("Tank Grass", null, 0.56f, -1.12f).AddComponent<grass>();
		Make.Sprite("Tank Hero", null, 0.56f, -0.56f).AddComponent<Hero>();
		// Yellow steps on the coarse cells (0.14 + 0.56 j, -0.14 - 0.56 i), here right above the grid's blue tank at i 6, j 3.
		Make.Sprite("Tank Yellow", null, 1.82f, -2.94f).AddComponent<Yellow>();
		if (brick1 == null)
		{
			brick1 = Prefab("brick1");
			brick2 = Prefab("brick2");
		}
		MatrixObject m = Make.Obj("MatrixObject").AddComponent<MatrixObject>();
		m.brick1 = brick1;
		m.brick2 = brick2;
		Make.Sprite("Child Of Map", null, 2.24f, -2.24f).AddComponent<SetParent>();
		Make.Obj("SampleInfo").AddComponent<SampleInfo>();
	}

	// An object of that name with TestMoveInMatrix and its tile prefabs (tanks of the enemy grid are tagged blue).
	public static TestMoveInMatrix Grid(string name)
	{
		if (brick == null)
		{
			brick = Prefab("brick");
			grass = Prefab("grass");
			stone = Prefab("stone");
			tank = Prefab("tank");
			tank.tag = "blue";
			background = Prefab("background");
			background2 = Prefab("background2");
		}
		TestMoveInMatrix t = Make.Obj(name).AddComponent<TestMoveInMatrix>();
		t.brick = brick;
		t.grass = grass;
		t.stone = stone;
		t.tank = tank;
		t.background = background;
		t.background2 = background2;
		return t;
	}

	static GameObject Prefab(string name)
	{
		GameObject go = EngineHost.NewPrefab(name);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite();
		return go;
	}
}
