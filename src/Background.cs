/*
 * Declares two private object fields and leaves its start and per-frame hooks empty.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
	GameObject map;
	GameObject avatarEnemy;
	void Start ()
	{
		
	}
	void Update ()
	{
		
	}
}
