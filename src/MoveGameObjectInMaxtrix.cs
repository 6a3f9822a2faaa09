/*
 * Moves its GameObject one 0.36-unit step per arrow key press, inside the box spanned by the point
 * list on the object named matrix. Each move sets transform.position directly, so the step lands
 * at once with no tween.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
public class MoveGameObjectInMaxtrix : MonoBehaviour {
    List<Vector3> lista ;

    private float maxX,minX,maxY,minY;
	// Use this for initialization
	void Start () {
        // The extremes are fixed here: an empty list makes Max throw, and later changes to the
        // list are not seen.
        lista = GameObject.Find("matrix").GetComponent<TestMoveInMatrix>().list;

        maxX = lista.Max(d => d.x);

        maxY = lista.Max(d => d.y);


        minX = lista.Min(d => d.x);

        minY = lista.Min(d => d.y);
    }
	
	// Update is called once per frame
	void Update () {
        // Only one arrow counts per frame, and the else-if order gives right priority over left,
        // up and down.
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (transform.position.x < maxX)
            {
                transform.position = new Vector3(transform.position.x + 0.36f, transform.position.y);
            }
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (transform.position.x > minX)
            {
                transform.position = new Vector3(transform.position.x - 0.36f, transform.position.y);
            }
        }
        else if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (transform.position.y < maxY)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + 0.36f);
            }
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            if (transform.position.y > minY)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y - 0.36f);
            }
        }
        
	}
}
