/*
 * Spawns a fixed 4 by 4 pattern of the two brick prefabs in Start, spaced 0.14 units apart.
 */
using UnityEngine;

public class MatrixObject : MonoBehaviour {
    public GameObject brick1;
    public GameObject brick2;
    public GameObject[,] matrix;
	// Use this for initialization
	void Start () {
        matrix = new GameObject[4,4] { { brick1, brick2,brick1,brick2}, { brick2, brick1, brick2, brick1 },
        { brick1, brick2,brick2,brick1},{ brick1, brick2, brick1, brick2 }};
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                // Column j sets x and row i sets negative y, so row 0 sits at the top.
                Instantiate(matrix[i, j], new Vector3(j *0.14f, -i *0.14f), transform.rotation);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
