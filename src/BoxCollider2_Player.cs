/*
 * Handles contacts for a child collider of the player's tank. An enemy bullet destroys the parent
 * tank, plays the explosion sound, spawns an explosion on the TextMesh sorting layer and sets the
 * player-dead flag. Sand halves the tank's speed. For bricks, stones, the boss and water, it
 * switches both colliders between trigger and solid mode: they turn solid on trigger entry and go
 * back to triggers when the contact or trigger ends.
 */
using UnityEngine;
public class BoxCollider2_Player : MonoBehaviour
{
	GameObject parent ;
	public GameObject explosion;
	float speedTank;
	public AudioClip soundExplosion;
	void Start ()
	{
		parent=transform.parent.gameObject;
		// Speed is read once at start, so sand always sets half the starting speed; for example, 4
		// becomes 2 however many times sand is entered.
		speedTank=parent.GetComponent<ControlPlayer>().speed;
	}	
	void OnCollisionExit2D(Collision2D coll) 
	{
		if(coll.gameObject.tag=="brick" || coll.gameObject.tag=="stone" || coll.gameObject.tag=="stone2" || coll.gameObject.tag=="brick2" || coll.gameObject.tag=="Boss" || coll.gameObject.tag == "water")
		{
			
			gameObject.collider2D.isTrigger=true;
			coll.gameObject.collider2D.isTrigger=true;
		}
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag=="BulletEnemy")
		{
			Destroy(parent);
			SoundManager.PlaySound(soundExplosion);
			GameObject explosionNew=Instantiate(explosion,transform.position,transform.rotation)as GameObject;
			Singleton.Instance().SortLayerParticles(explosionNew,"TextMesh",10);
			GameContext.PLAYER_IS_DEAD=true;
		}
		if(other.tag=="sand")
		{
			parent.GetComponent<ControlPlayer>().speed=speedTank/2f;
		}
		if(other.tag=="brick" || other.tag=="brick2" || other.tag=="stone"
			||other.tag=="stone2" || other.tag=="Bound" || other.tag=="Boss")
		{
			gameObject.collider2D.isTrigger=false;
			other.collider2D.isTrigger=false;
		}
		if(other.tag=="water" )
		{
			// Without the ship bonus, water turns solid and blocks the tank; with it, both
			// colliders stay triggers so the tank passes through.
			if(!GameContext.BONUS_SHIP)
			{
				gameObject.collider2D.isTrigger=false;
				other.collider2D.isTrigger=false;
			}else
			{
				gameObject.collider2D.isTrigger=true;
				other.collider2D.isTrigger=true;
			}
		}
    }
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.tag=="brick" || other.tag=="brick2" || other.tag=="stone" 
		    || other.tag=="stone2" || other.tag=="Boss" || other.tag=="water")
		{
			gameObject.collider2D.isTrigger=true;
			other.collider2D.isTrigger=true;
		}
	}
}
