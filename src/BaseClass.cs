/*
 * Handles an enemy's 2D trigger hits. The script sits on a child of the enemy object and works on
 * that parent, which holds the Animator. Start looks up the parent, its Animator and the
 * alive-enemy list owned by the InitEnemy component on the object named Handle. Each player bullet
 * lowers healthEnemy by one through minusHelth, and the parent's name then picks a case. That case
 * either moves the Animator to the next damage state or, at zero health, runs the death steps:
 * static GameContext counters, removal from the shared list, explosion, sound, floating score
 * text, destroying the parent and AddScore. Leaving through the Bound2 trigger removes the enemy
 * without an explosion but updates the same counters and score.
 */
using UnityEngine; using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Health, score value and effect prefabs are set per enemy prefab in the Inspector. The game state
/// it changes lives in static fields of GameContext, so all copies of this script write to the same
/// counters and score.
/// </summary>
public class BaseClass : MonoBehaviour {

	/// <summary>
	/// Animator of the parent object, not of this one; its integer parameters select the damage
	/// states.
	/// </summary>
	Animator anim;
	/// <summary>
	/// Hits left; each player bullet takes one. Only the exact values 3, 2, 1 and 0 are acted on,
	/// and which of them a case reacts to depends on the name, so the Inspector value has to line
	/// up with that case's states.
	/// </summary>
	public int healthEnemy;
	public GameObject explosion;
    /// <summary>
    /// Set in Start to the same list object held by InitEnemy, so removals here change that
    /// component's list.
    /// </summary>
    public IList<GameObject> listEnemyAlive;
	/// <summary>
	/// Points given on death or on leaving through Bound2, shown in the floating text and added to
	/// GameContext.CURRENT_SCORE; 0 unless set in the Inspector.
	/// </summary>
	public int score = 0;
	/// <summary>
	/// The enemy root that gets destroyed and whose name selects the switch case.
	/// </summary>
	GameObject parent;
	/// <summary>
	/// Prefab cloned at the death spot for the floating score; UpdateScore writes to its own
	/// TextMesh argument instead of this field.
	/// </summary>
	public TextMesh textScore;
	public AudioClip soundExplosion;
    /// <summary>
    /// Shared by the Bound2 path and the death branches so that, if both run for one enemy before
    /// the deferred Destroy takes effect, totalEnemy is lowered only once.
    /// </summary>
    bool isDead = false;

    /// <summary>
    /// Needs a parent transform and a scene object named Handle carrying InitEnemy. Without either,
    /// Start throws and the fields stay unset for the trigger code that uses them.
    /// </summary>
    void Start () {
		parent = this.transform.parent.gameObject;
		anim = parent.GetComponent<Animator> ();
        listEnemyAlive = GameObject.Find("Handle").GetComponent<InitEnemy>().listEnemyAlive;
	}
		
	void Update () {

	}

	// Kiem tra da ban va cham giua dan choi voi  enemy
	void OnTriggerEnter2D(Collider2D other)
	{
		// Ban qua khoi bound2 thi enemy bien mat
		if (other.tag == "Bound2") 
		{
			// Unity destroys the object at the end of the frame, so the counter and score lines
			// below still run in this call. The gone enemy leaves the alive list and the total, as
			// a shot-down one does.
			Destroy (parent);
			// Removes the first entry equal to parent from the shared list; if it is already gone,
			// the list is left unchanged.
			listEnemyAlive.Remove (parent);
			// totalEnemy drops at most once per enemy and never below zero: isDead blocks a repeat
			// and the > 0 check stops the count at zero.
			if (!isDead && GameContext.totalEnemy > 0) {
				GameContext.totalEnemy--;
			}
			isDead = true;
            GameContext.NUMBER_ENEMY_IS_DEAD++;
            Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
            // ENEMY_IS_DEAD is only ever set to true in this class, never cleared here.
            GameContext.ENEMY_IS_DEAD = true;
			// The points are added even though no bullet hit the enemy.
			AddScore (score);
		}

		// Neu va cham voi vien dan
		if (other.tag == "BulletPlayer" || other.tag == "BulletPlayerExtra") 
		{
			// Health drops before the switch, so the case sees the value after this hit; for
			// example, a red enemy set to 4 reads 3 on its first hit.
			minusHelth (1);
			// The case is chosen by the parent's exact name, and a name not listed matches
			// nothing, so that hit only lowers health. Health below zero matches no branch either,
			// so extra hits after the one that reaches 0 change nothing else.
			switch (parent.name) {
			// Red enemies have three damage states: at 3 the bonus flag is raised and state 1
			// shown, then states 2 and 3 follow, and death comes at 0.
			case "Enemy1_red":
				if (healthEnemy == 3) {

					// Raised on the hit that leaves 3, which with a starting health of 4 is the
					// first hit; IS_BONUS is only set to true in this class.
					GameContext.IS_BONUS = true;
					anim.SetInteger ("stateEnemy1Red", 1);

				} else if (healthEnemy == 2) {

					anim.SetInteger ("stateEnemy1Red", 2);

				} else if (healthEnemy == 1) {

					anim.SetInteger ("stateEnemy1Red", 3);

				} else if (healthEnemy == 0) {

					// Only one hit can bring health to exactly 0, so this guard matters when the
					// Bound2 path has already counted this enemy out.
					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}

                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        // Walks the shared list by index and removes the entry that is this
                        // enemy's parent; if the enemy is not listed, the list stays as it is.
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }

					// The explosion is cloned at this child's position and rotation, not the
					// parent's.
					GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					// PlaySound is called statically, so no SoundManager reference is kept here.
					SoundManager.PlaySound (soundExplosion);

					// Hands the new explosion, the layer name TextMesh and the order value 10 to
					// the Singleton helper before the score text is created.
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					// The score text gets no rotation, so it stays upright whatever the enemy's
					// angle.
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					// Concatenating with an empty string turns the int into its decimal text; for
					// example, 50 becomes "50".
					textScoreTemp.text = "" + score;
					// Destroying the parent also takes this child and its collider with it.
					Destroy (parent);
					// Enemy1 types feed NUMBER_ENEMY_1, while the Enemy2, 3 and 4 cases feed their
					// own counters.
					GameContext.NUMBER_ENEMY_1++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    // Here the flag is set after the type counter, and in the other cases before
                    // it. All of these run in the same call, so code reading them in a later frame
                    // sees the same state either way.
                    GameContext.ENEMY_IS_DEAD = true;
					AddScore (score);
				}
				break;

			// Yellow enemies show state 1 at 2 and state 2 at 1, then die at 0, so with a starting
			// health of 3 they die on the third hit; they never raise the bonus flag.
			case "Enemy1_yellow":
				if (healthEnemy == 2) {

					anim.SetInteger ("stateEnemy1Yellow", 1);

				} else if (healthEnemy == 1) {

					anim.SetInteger ("stateEnemy1Yellow", 2);

				} else if (healthEnemy == 0) {

					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }

					GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_1++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;

			// Blue enemies have one damage state, at 1, before death at 0.
			case "Enemy1_blue":
				if (healthEnemy == 1) {

					anim.SetInteger ("stateEnemy1Blue", 1);

				} else if (healthEnemy == 0) {

					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }

					GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_1++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;

			// White enemies have no damage state and react only at 0. One with health 1 dies on
			// its first hit, and any higher value needs hits that change nothing visible.
			case "Enemy1_white":
				if (healthEnemy == 0) {
					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }
					GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_1++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;

			// Enemy2 cases repeat the Enemy1 steps with Enemy2 animator parameters and the
			// NUMBER_ENEMY_2 counter, so a change to the death steps must be made in every case.
			case "Enemy2_red":
				if (healthEnemy == 3) {

					// Every red family raises the bonus flag at the hit that leaves 3.
					GameContext.IS_BONUS = true;
					anim.SetInteger ("stateEnemy2Red", 1);

				} else if (healthEnemy == 2) {

					anim.SetInteger ("stateEnemy2Red", 2);

				} else if (healthEnemy == 1) {

					anim.SetInteger ("stateEnemy2Red", 3);

				} else if (healthEnemy == 0) {
					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }
					GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_2++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;

			// Same health thresholds as Enemy1_yellow, with stateEnemy2Yellow.
			case "Enemy2_yellow":
				if (healthEnemy == 2) {

					anim.SetInteger ("stateEnemy2Yellow", 1);

				} else if (healthEnemy == 1) {

					anim.SetInteger ("stateEnemy2Yellow", 2);

				} else if (healthEnemy == 0) {
					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }
					GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);		
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_2++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;

			// Same as Enemy1_blue, with stateEnemy2Blue.
			case "Enemy2_blue":
				if (healthEnemy == 1) {

					anim.SetInteger ("stateEnemy2Blue", 1);

				} else if (healthEnemy == 0) {
					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }

					GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_2++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;

			// Same as Enemy1_white; only the counter at the end differs.
			case "Enemy2_white":
				if (healthEnemy == 0) {
					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }

					GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_2++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;

			// Enemy3 cases follow the same thresholds and feed NUMBER_ENEMY_3.
			case "Enemy3_red":
				if (healthEnemy == 3) {

					GameContext.IS_BONUS = true;
					anim.SetInteger ("stateEnemy3Red", 1);

				} else if (healthEnemy == 2) {

					anim.SetInteger ("stateEnemy3Red", 2);

				} else if (healthEnemy == 1) {

					anim.SetInteger ("stateEnemy3Red", 3);

				} else if (healthEnemy == 0) {
					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }

					GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_3++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;

			case "Enemy3_yellow":
				if (healthEnemy == 2) {

					anim.SetInteger ("stateEnemy3Yellow", 1);

				} else if (healthEnemy == 1) {

					anim.SetInteger ("stateEnemy3Yellow", 2);

				} else if (healthEnemy == 0) {
					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }
                    GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_3++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;

			// The animator parameter here is stateEnemy3blue with a lowercase b, and the Animator
			// must define that exact name.
			case "Enemy3_blue":
				if (healthEnemy == 1) {

					anim.SetInteger ("stateEnemy3blue", 1);

				} else if (healthEnemy == 0) {
					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }

					GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_3++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;

			// Same as the other white cases, counted in NUMBER_ENEMY_3.
			case "Enemy3_white":
				if (healthEnemy == 0) {
					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }

					GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_3++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;

			// Enemy4 cases follow the same thresholds and feed NUMBER_ENEMY_4.
			case "Enemy4_red":
				if (healthEnemy == 3) {

					GameContext.IS_BONUS = true;
					anim.SetInteger ("stateEnemy4Red", 1);

				} else if (healthEnemy == 2) {

					anim.SetInteger ("stateEnemy4Red", 2);

				} else if (healthEnemy == 1) {

					anim.SetInteger ("stateEnemy4Red", 3);

				} else if (healthEnemy == 0) {
					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }

					GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_4++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;

			case "Enemy4_yellow":
				if (healthEnemy == 2) {

					anim.SetInteger ("stateEnemy4Yellow", 1);

				} else if (healthEnemy == 1) {

					anim.SetInteger ("stateEnemy4Yellow", 2);

				} else if (healthEnemy == 0) {
					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }

					// Enemy4 deaths clone the same explosion and text prefabs as every other case;
					// only the counter differs.
					GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_4++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;

			// The parameter stateEnemy4blue, with a lowercase b, must match the Animator's name
			// exactly.
			case "Enemy4_blue":
				if (healthEnemy == 1) {

					anim.SetInteger ("stateEnemy4blue", 1);

				} else if (healthEnemy == 0) {
					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }
                    GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_4++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;

			// Same as the other white cases, counted in NUMBER_ENEMY_4.
			case "Enemy4_white":
				if (healthEnemy == 0) {
					if (!isDead) {
						if (GameContext.totalEnemy > 0) {
							GameContext.totalEnemy--;
						}
						print ("total enemy " + GameContext.totalEnemy);
						isDead = true;
					}
                    //Remove item from list when enemy is dead
                    for (int i = 0; i < listEnemyAlive.Count; i++)
                    {
                        if (listEnemyAlive.ElementAt(i).Equals(parent))
                        {
                            listEnemyAlive.RemoveAt(i);
                        }
                    }

					GameObject explosionTemp = Instantiate (explosion, this.transform.position, this.transform.rotation) as GameObject;
					SoundManager.PlaySound (soundExplosion);
					Singleton.Instance ().SortLayerParticles (explosionTemp, "TextMesh", 10);
					TextMesh textScoreTemp = Instantiate (textScore, this.transform.position, Quaternion.Euler (0, 0, 0)) as TextMesh;
					textScoreTemp.text = "" + score;
					Destroy (parent);
                    GameContext.ENEMY_IS_DEAD = true;
                    GameContext.NUMBER_ENEMY_4++;
                    GameContext.NUMBER_ENEMY_IS_DEAD++;
                    Debug.Log("Number enemy dead: " + GameContext.NUMBER_ENEMY_IS_DEAD);
                    AddScore (score);
				}
				break;
			} // switch
		} // if
	} // void OnTriggerEnter2D

	// Tru helth
	public void minusHelth(int helth)
	{
		// There is no lower bound, so health keeps falling below zero on further hits, where no
		// switch branch reacts. A larger argument skips thresholds; for example, 2 taken from 3
		// goes straight to 1.
		healthEnemy -= helth;
	}

	// Ban trung + diem
	public void AddScore(int number)
	{
		// Adds to the static total shared by all enemies; a score of 0 leaves it unchanged.
		GameContext.CURRENT_SCORE +=  number;
	}

	// Update score
	public void UpdateScore(TextMesh textScore)
	{
		// Writes to the TextMesh passed in, which shadows the textScore field; it shows "Score:
		// 120" when CURRENT_SCORE is 120.
		textScore.text = "Score: " + GameContext.CURRENT_SCORE;
	}
} // class BaseClass
