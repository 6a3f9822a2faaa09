/*
 * Drives a tank-like object. Each frame it turns to face a newly pressed arrow, then, while that
 * arrow is held, tweens 0.28 units in that direction. Movement stays inside the box spanned by the
 * point list on the object named Map.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class grass : MonoBehaviour {
    List<Vector3> lista;
    private float maxX,minX,maxY,minY;
    // Use this for initialization
    void Start () {
        lista = GameObject.Find("Map").GetComponent<TestMoveInMatrix>().list;
        maxX = lista.Max(d => d.x);
        minX = lista.Min(d => d.x);
        maxY = lista.Max(d => d.y);
        minY = lista.Min(d => d.y);
    }
    // Update is called once per frame
    void Update () {
        // Runs before the move, so the facing changes in the same frame the key goes down.
        rotateTank();
        if (Input.GetKey(KeyCode.RightArrow))
        {
            if (transform.position.x < maxX)
            {
                // A held key issues a fresh tween every frame toward the current position plus
                // 0.28. Right uses a 0.05-second linear tween; the other directions use a
                // 0.2-second tween with no easetype given.
                iTween.MoveTo(this.gameObject,iTween.Hash("position", new Vector3(transform.position.x + 0.28f,
                    transform.position.y), "time", 0.05f, "easetype", iTween.EaseType.linear));
            }
        }
        else if (Input.GetKey(KeyCode.LeftArrow))
        {
            if (transform.position.x > minX )
            {
                iTween.MoveTo(this.gameObject,new Vector3(transform.position.x - 0.28f, transform.position.y), 0.2f);
            }
        }
        else if (Input.GetKey(KeyCode.UpArrow))
        {
            if (transform.position.y < maxY)
            {
                iTween.MoveTo(this.gameObject, new Vector3(transform.position.x, transform.position.y+0.28f), 0.2f);
            }
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            if (transform.position.y > minY)
            {
                iTween.MoveTo(this.gameObject, new Vector3(transform.position.x , transform.position.y - 0.28f), 0.2f);
            }
        }
	}
    private void rotateTank()
    {
        // Angles are about the z axis: up 0, left 90, down 180 and right -90. Down is tested first
        // when several arrows go down in the same frame.
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            transform.rotation = Quaternion.Euler(0, 0, 180);
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            transform.rotation = Quaternion.Euler(0, 0, 90);
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            transform.rotation = Quaternion.Euler(0, 0, -90);
        }
    }
}
