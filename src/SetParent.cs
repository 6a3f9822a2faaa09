/*
 * On start, reparents its object under the scene object named Map.
 */
using UnityEngine;
public class SetParent : MonoBehaviour
{
	Transform map;
	void Start ()
	{
		map=GameObject.Find("Map").transform;
		transform.parent=map.transform;
	}
	void Update ()
	{
		
	}
}
