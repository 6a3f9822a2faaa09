/*
 * Keeps a shield or ship object on the tank-tagged object each frame and destroys it after its
 * lifetime. A shield absorbs enemy bullets, while a ship is destroyed by one and clears the ship
 * bonus.
 */
using UnityEngine;
public class SieldTank : MonoBehaviour
{
	GameObject tank;
	public float lifetime;
	void Start ()
	{
		Destroy(gameObject,lifetime);
	}
	void Update()
	{
		tank=GameObject.FindWithTag("tank");
		if(tank)
		{
			transform.position=tank.transform.position;
		}
	}	
	void OnTriggerEnter2D(Collider2D other)
	{
		switch(gameObject.tag)
		{
		case "Shield Tank":
			if(other.tag=="BulletEnemy")
			{
				Destroy(other.gameObject);
			}
			break;
		case "Ship":
			if(other.tag=="BulletEnemy")
			{
				Destroy(other.gameObject);
				Destroy(gameObject);
				GameContext.BONUS_SHIP=false;
			}
			break;
		default:
			break;
		}
	}
}
