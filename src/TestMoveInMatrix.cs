/*
 * Builds a level in Awake. It lays 26 by 26 background tiles 0.28 apart, with brick, grass or
 * stone on top where level 0 of Level.mapLevel holds 1, 2 or 4. It then builds a 13 by 13 grid
 * 0.56 apart that records cell corners in list and spawns tanks where Level.mapEnemy holds 2.
 */
using UnityEngine;
using System.Collections.Generic;
public class TestMoveInMatrix : MonoBehaviour {


    public GameObject brick;
    public GameObject grass;
    public GameObject stone;
    public GameObject tank;
    public GameObject background;
    public GameObject background2;
    public List<Vector3> list ;
    private int i, j;
    void Awake()
    {
        for (i = 0; i < 26; i++)
        {
            for (j = 0; j < 26; j++)
            {
                GameObject bg1 = Instantiate(background, new Vector3(j * 0.28f, -i * 0.28f, 0f), transform.rotation) as GameObject;

                if (Level.mapLevel[0,i, j] == 1)
                {
                    Instantiate(brick, bg1.transform.position, transform.rotation);
                }


                if (Level.mapLevel[0, i, j] == 2)
                {
                    Instantiate(grass, bg1.transform.position, transform.rotation);

                }

                if (Level.mapLevel[0, i, j] == 4)
                {
                    Instantiate(stone, bg1.transform.position, transform.rotation);

                }
            }
        }
        for (i = 0; i < 13; i++)
        {
            for (j = 0; j < 13; j++)
            {
                // Awake fills this list before any Start reads it. Since 26 × 0.28 and 13 × 0.56
                // both give 7.28, each cell covers 2 by 2 tiles; for example, i 1, j 2 adds (1.12,
                // -0.56) and places background2 at (1.26, -0.70).
                list.Add(new Vector3(j * 0.56f, -i * 0.56f, 0f));

                GameObject bg2 = Instantiate(background2, new Vector3((j*0.56f+0.14f),(-i*0.56f-0.14f)), transform.rotation) as GameObject;
                if (Level.mapEnemy[i, j] == 2)
                {
                    Instantiate(tank, bg2.transform.position, transform.rotation);
                }
               
            }
        }
    }
}
