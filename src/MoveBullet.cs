/*
 * Moves a bullet along its local up axis at a set speed and destroys it after its lifetime. It
 * also removes the bullet early when it hits walls, bounds, tanks, other bullets or the boss,
 * raising the player or enemy bullet-destroyed flag to match.
 */
using UnityEngine;
public class MoveBullet : MonoBehaviour
{
	public float speed;
	public float lifetime;
	public AudioClip triggerStone;
	public AudioClip triggerBrick;
	void Start ()
	{
		Destroy(gameObject,lifetime);
	}

	void Update ()
	{
		// Velocity is reassigned every frame, so changes to speed or rotation take effect at once.
		rigidbody2D.velocity=transform.up*speed;
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(gameObject.tag=="BulletPlayer" || gameObject.tag == "BulletPlayerExtra")
		{
			// Player bullets, including extra ones, are stopped by enemy tanks as well as walls
			// and other bullets.
			if(other.tag=="brick" || other.tag == "brick2" || other.tag=="bricktest" || other.tag=="stone" ||
				other.tag=="stone2" || other.tag=="Bound" || other.tag=="Enemy" || other.tag=="Enemy 2" ||
				other.tag=="BulletPlayer" || other.tag == "BulletPlayerExtra" || other.tag == "BulletEnemy" || other.tag == "Boss")
			{
				Destroy(gameObject);
				GameContext.BULLET_IS_DESTROY=true;
			}
		}
		if(gameObject.tag=="BulletEnemy")
		{
			// Enemy bullets are also stopped by any object named SieldTank, matched by name rather
			// than tag.
			if(other.tag=="brick" || other.tag == "brick2" || other.tag=="stone" || other.tag=="stone2" ||
				other.tag=="Bound" || other.tag=="BulletPlayerExtra" || other.tag=="BulletPlayer" || other.tag=="BulletEnemy" || other.tag == "Boss" ||
				other.name == "SieldTank")
			{
				Destroy(gameObject);
				GameContext.ENEMY_BULLET_IS_DESTROY=true;
			}
		}
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if(gameObject.tag=="BulletEnemy")
		{
			if(other.tag=="Enemy1White" || other.name == "water" )
			{
				gameObject.collider2D.isTrigger=false;
			}
		}
		// This applies to every bullet, so leaving water makes any bullet's collider solid.
		if(other.name == "water" )
		{
			gameObject.collider2D.isTrigger=false;
		}
	}
}
