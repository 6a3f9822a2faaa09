/*
 * Steps its GameObject by 0.28 units per arrow key inside the box spanned by the point list on the
 * object named Map, animating each step with a one-second iTween. Start caches the box edges once,
 * and Update checks them before every step.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Hero : MonoBehaviour {

    List<Vector3> lista;

    private float maxX,maxY,minX,minY;


	// Use this for initialization
	void Start () {
        // TestMoveInMatrix fills this list in its Awake, which runs before this Start; an empty
        // list makes Max throw.
        lista = GameObject.Find("Map").GetComponent<TestMoveInMatrix>().list;

        maxX = lista.Max(d => d.x);
        maxY = lista.Max(d => d.y);
        minX = lista.Min(d => d.x);
        minY = lista.Min(d => d.y);
	}
	
	// Update is called once per frame
	void Update () {
        // GetKey fires on every frame the key is held, so the tween restarts each frame; the other
        // arrows use GetKeyDown and fire once per press.
        if (Input.GetKey(KeyCode.RightArrow))
        {
            if (transform.position.x < maxX)
            {
                iTween.MoveTo(this.gameObject, new Vector3(transform.position.x + 0.28f, transform.position.y), 1f);
            }
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (transform.position.x > minX)
            {
                iTween.MoveTo(this.gameObject, new Vector3(transform.position.x - 0.28f, transform.position.y), 1f);
            }
        }
        else if(Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (transform.position.y < maxY)
            {
                iTween.MoveTo(this.gameObject, new Vector3(transform.position.x , transform.position.y+0.28f), 1f);
            }
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            if (transform.position.y > minY)
            {
                iTween.MoveTo(this.gameObject, new Vector3(transform.position.x, transform.position.y - 0.28f), 1f);
            }
        }
	}
}
