using UnityEngine;

// Builds the second grid prototype: matrix with TestMoveInMatrix and a marker with MoveGameObjectInMaxtrix.
public static class TestMatrixScene
{
	public static void Build()
	{
		TestMoveScene.Grid("matrix");
		Make.Sprite("marker").AddComponent<MoveGameObjectInMaxtrix>();
	}
}
