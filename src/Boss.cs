/*
 * When a player bullet, enemy bullet or extra player bullet enters the boss's trigger, it spawns
 * the explosion prefab twice, plays the explosion sound, sets the animator's stateBoss to 1 and
 * sets the game-over flag.
 */
using UnityEngine;

public class Boss : MonoBehaviour
{
	Animator anim;
	public GameObject explore;
	public AudioClip soundExplosion;
	void Start ()
	{
		anim=GetComponent<Animator>();
	}
	void Update ()
	{
		
	}
	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag=="BulletPlayer" || other.tag=="BulletEnemy" || other.tag=="BulletPlayerExtra")
		{
			Instantiate(explore,transform.position,transform.rotation);
			SoundManager.PlaySound(soundExplosion);
			anim.SetInteger("stateBoss",1);
			Instantiate(explore,transform.position,transform.rotation);
			GameContext.IS_GAME_OVER=true;
		}
	}
}
