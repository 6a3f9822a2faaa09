/*
 * Spawns and tracks enemy tanks for one level and detects the win. Start reads the difficulty from
 * PlayerPrefs, sets GameContext.totalEnemy and collects the avatar icons, then initEnemy staggers
 * four spawns over the spawn points. Each spawn shows the appear effect, waits, creates the tank,
 * adds it to listEnemyAlive, destroys the next avatar icon and raises GameContext.QUANTITY_ENEMY.
 * Update starts a replacement spawn when GameContext.ENEMY_IS_DEAD is set, clears the map on a
 * time-bomb bonus and saves progress once totalEnemy reaches zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class InitEnemy : MonoBehaviour {

	GameObject getEnemy;


	public GameObject appear;	
	public GameObject [] enemy;		
	public Transform []posBornEnemy;
	/// <summary>
	/// Tanks spawned by this script; within this script, entries leave the list through the Clear
	/// in the time-bomb branch of Update.
	/// </summary>
	public IList<GameObject> listEnemyAlive;
	/// <summary>
	/// Avatar icons indexed by QUANTITY_ENEMY: each spawn destroys the icon at the current count
	/// before raising it, so the list needs at least as many icons as the level total.
	/// </summary>
	public IList<GameObject> listAvatarEnemy;
	public GameObject explosion;
	int stateLevel;
	int numberEnemyAlive;	

	void Awake(){

	}

	
	// Use this for initialization
	void Start () {
		stateLevel = PlayerPrefs.GetInt("state level");
		// Levels 1, 2 and 3 select the easy, normal and hard totals; any other saved value,
		// including the 0 that PlayerPrefs returns for a missing key, gives a total of 0.
		GameContext.totalEnemy = stateLevel == 1 ? GameContext.EASY_LEVEL : stateLevel == 2 ? GameContext.NORMAL_LEVEL : stateLevel == 3 ? GameContext.HARD_LEVEL : 0;

		listEnemyAlive = new List<GameObject>();
		listAvatarEnemy = new List<GameObject>();
		
		// Icons are kept in the order FindGameObjectsWithTag returns them, which sets the order in
		// which spawns remove them.
		foreach(GameObject go in GameObject.FindGameObjectsWithTag("Avatar Enemy")){
			listAvatarEnemy.Add(go);
		}
		

		StartCoroutine(initEnemy());		
	
	}
	
	// Update is called once per frame
	void Update () {
		if(GameContext.BONUS_TIME_BOMB){

			// The count is taken before the list is cleared, even when it is empty; it is used
			// below to update the dead and total counters.
			numberEnemyAlive = listEnemyAlive.Count;
			for(int i = 0 ; i < listEnemyAlive.Count; i++){

				GameObject obj = Instantiate(explosion, listEnemyAlive.ElementAt(i).transform.position , listEnemyAlive.ElementAt(i).transform.rotation) as GameObject;
				Singleton.Instance().SortLayerParticles(obj,"TextMesh",10);
				
				// The per-type counter is chosen by instance name, which spawning sets to the
				// prefab name so that no clone suffix breaks the match.
				if(listEnemyAlive.ElementAt(i).name.Equals("Enemy1_blue") ||
				   listEnemyAlive.ElementAt(i).name.Equals("Enemy1_red")  ||
				   listEnemyAlive.ElementAt(i).name.Equals("Enemy1_white")||
				   listEnemyAlive.ElementAt(i).name.Equals("Enemy1_yellow")){
					GameContext.NUMBER_ENEMY_1++;
				}else if(listEnemyAlive.ElementAt(i).name.Equals("Enemy2_blue") ||
					listEnemyAlive.ElementAt(i).name.Equals("Enemy2_red")  ||
					listEnemyAlive.ElementAt(i).name.Equals("Enemy2_white")||
					listEnemyAlive.ElementAt(i).name.Equals("Enemy2_yellow")){
					GameContext.NUMBER_ENEMY_2++;
				
				}else if(listEnemyAlive.ElementAt(i).name.Equals("Enemy3_blue") ||
					listEnemyAlive.ElementAt(i).name.Equals("Enemy3_red")  ||
					listEnemyAlive.ElementAt(i).name.Equals("Enemy3_white")||
					listEnemyAlive.ElementAt(i).name.Equals("Enemy3_yellow")){
					GameContext.NUMBER_ENEMY_3++;
				
				}else if(listEnemyAlive.ElementAt(i).name.Equals("Enemy4_blue") ||
					listEnemyAlive.ElementAt(i).name.Equals("Enemy4_red")  ||
					listEnemyAlive.ElementAt(i).name.Equals("Enemy4_white")||
					listEnemyAlive.ElementAt(i).name.Equals("Enemy4_yellow")){
					GameContext.NUMBER_ENEMY_4++;
				}

				Destroy(listEnemyAlive.ElementAt(i));
			}
			listEnemyAlive.Clear();
			// A new staggered wave of four spawns follows the clear, and each still respects the
			// map cap and the level total.
			StartCoroutine(initEnemy());
			GameContext.NUMBER_ENEMY_IS_DEAD+=numberEnemyAlive;
			Debug.Log("Number enemy dead: "+GameContext.NUMBER_ENEMY_IS_DEAD);
			// Worked example: three tanks on the map with totalEnemy at 10 add 3 to the dead count
			// and leave totalEnemy at 7.
			GameContext.totalEnemy-=numberEnemyAlive;
			print("total enemy "+GameContext.totalEnemy);
			GameContext.BONUS_TIME_BOMB = false;
		} 
		
		
		// A fresh random prefab is picked every frame; SetInitEnemy instantiates whichever one is
		// current when its one-second wait ends.
		getEnemy = enemy[Random.Range(0,enemy.Length)];

		if(GameContext.ENEMY_IS_DEAD){
			// The flag is reset at once, so one death starts exactly one bornEnemy attempt.
			StartCoroutine(bornEnemy());	
			GameContext.ENEMY_IS_DEAD = false;
		}

		// Won when every enemy that came is destroyed: the stars (lives left plus one) and score are saved and the
		// next level unlocked.
		if(GameContext.totalEnemy == 0 && GameContext.QUANTITY_ENEMY > 0 && !GameContext.IS_WIN && !GameContext.IS_GAME_OVER){
			GameContext.IS_WIN = true;
			// Worked example: one life left gives min(1 + 1, 3) = 2 stars; two or more lives give
			// 3.
			int level = PlayerPrefs.GetInt("LevelMap"), star = Mathf.Min(GameContext.NUMBER_PLAYER_ALIVE + 1, 3);
			string unlock = "level" + (stateLevel == 1 ? "Easy" : stateLevel == 2 ? "Normal" : "Hard") + "MaxUnlock";
			if(stateLevel == 1) SaveGame.saveLevelEasy(level, star, GameContext.CURRENT_SCORE);
			else if(stateLevel == 2) SaveGame.saveLevelNormal(level, star, GameContext.CURRENT_SCORE);
			else SaveGame.saveLevelHard(level, star, GameContext.CURRENT_SCORE);
			// Max keeps a higher unlock already saved: finishing level 2 while level 5 is unlocked
			// leaves 5.
			PlayerPrefs.SetInt(unlock, Mathf.Max(PlayerPrefs.GetInt(unlock), level + 1));
		}
	

	
	}
		
	
	/// <summary>
	/// Shows the appear effect, creates the tank after one second and adds it to listEnemyAlive,
	/// then removes the avatar icon and raises QUANTITY_ENEMY half a second later; the three
	/// difficulty branches differ only in which total they compare against.
	/// </summary>
	IEnumerator SetInitEnemy(Transform posToBornEnemy){
		

		if(stateLevel == 1){
			if(listEnemyAlive.Count < GameContext.MAX_ENEMY_IN_MAP && GameContext.QUANTITY_ENEMY < GameContext.EASY_LEVEL){
				Instantiate(appear, posToBornEnemy.position, posToBornEnemy.rotation);				
				yield return new WaitForSeconds(1f);
				if(GameContext.QUANTITY_ENEMY < GameContext.EASY_LEVEL){
				GameObject currentEnemy =  Instantiate(getEnemy, posToBornEnemy.position, posToBornEnemy.rotation) as GameObject;
					listEnemyAlive.Add(currentEnemy);
					currentEnemy.name = getEnemy.name;
					yield return new WaitForSeconds(0.5f);
					Destroy(listAvatarEnemy.ElementAt(GameContext.QUANTITY_ENEMY));
				
					GameContext.QUANTITY_ENEMY++;
				}
			}
		}else if(stateLevel == 2){
			if(listEnemyAlive.Count < GameContext.MAX_ENEMY_IN_MAP && GameContext.QUANTITY_ENEMY < GameContext.NORMAL_LEVEL){
				Instantiate(appear, posToBornEnemy.position, posToBornEnemy.rotation);				
				yield return new WaitForSeconds(1f);
				if(GameContext.QUANTITY_ENEMY < GameContext.NORMAL_LEVEL){
				GameObject currentEnemy =  Instantiate(getEnemy, posToBornEnemy.position, posToBornEnemy.rotation) as GameObject;
					listEnemyAlive.Add(currentEnemy);
					currentEnemy.name = getEnemy.name;
					yield return new WaitForSeconds(0.5f);
					Destroy(listAvatarEnemy.ElementAt(GameContext.QUANTITY_ENEMY));				
					GameContext.QUANTITY_ENEMY++;
				}
			}
		}else if(stateLevel == 3){
			if(listEnemyAlive.Count < GameContext.MAX_ENEMY_IN_MAP && GameContext.QUANTITY_ENEMY < GameContext.HARD_LEVEL){
				Instantiate(appear, posToBornEnemy.position, posToBornEnemy.rotation);				
				yield return new WaitForSeconds(1f);
				if(GameContext.QUANTITY_ENEMY < GameContext.HARD_LEVEL){
				GameObject currentEnemy =  Instantiate(getEnemy, posToBornEnemy.position, posToBornEnemy.rotation) as GameObject;
					listEnemyAlive.Add(currentEnemy);
					currentEnemy.name = getEnemy.name;
					yield return new WaitForSeconds(0.5f);
					Destroy(listAvatarEnemy.ElementAt(GameContext.QUANTITY_ENEMY));				
					GameContext.QUANTITY_ENEMY++;				
				}
			}
		}
	
		

	}	

	IEnumerator initEnemy(){
		
		// After two seconds, spawns start one second apart at points 0, 1, 2 and then 1 again, so
		// posBornEnemy needs at least three entries.
		yield return new WaitForSeconds(2f);
		StartCoroutine(SetInitEnemy(posBornEnemy[0]));
		yield return new WaitForSeconds(1f);
		StartCoroutine(SetInitEnemy(posBornEnemy[1]));
		yield return new WaitForSeconds(1f);
		StartCoroutine(SetInitEnemy(posBornEnemy[2]));	
		yield return new WaitForSeconds(1f);
		StartCoroutine(SetInitEnemy(posBornEnemy[1]));	
		
	
	}
	GameObject randomEnemy(GameObject otherEnemy){
		GameObject randE = enemy[Random.Range(0,enemy.Length)];
		while(randE.name == otherEnemy.name){
			randE = enemy[Random.Range(0,enemy.Length)];
		}
		return randE;
	}
	
	/// <summary>
	/// Spawns one replacement at a random spawn point, subject to the map cap and the difficulty
	/// total. The total is checked again after the wait, as SetInitEnemy does.
	/// </summary>
	IEnumerator bornEnemy(){
		// Unlike the per-frame pick in Update, this prefab and a random spawn point are fixed when
		// the coroutine starts.
		GameObject getEnemy = enemy[Random.Range(0,enemy.Length)];
		Transform getPosEnemy = posBornEnemy[Random.Range(0,posBornEnemy.Length)];
		if(stateLevel == 1){
			if(listEnemyAlive.Count < GameContext.MAX_ENEMY_IN_MAP && GameContext.QUANTITY_ENEMY < GameContext.EASY_LEVEL){
				Instantiate(appear, getPosEnemy.position, getPosEnemy.rotation);
				yield return new WaitForSeconds(1f);
				if(GameContext.QUANTITY_ENEMY < GameContext.EASY_LEVEL){
				GameObject randEnemy =  Instantiate(getEnemy, getPosEnemy.position, getPosEnemy.rotation) as GameObject;
					
				// Here the icon is removed and the count raised in the same frame the tank
				// appears, with no half-second delay.
				Destroy(listAvatarEnemy.ElementAt(GameContext.QUANTITY_ENEMY));				
				GameContext.QUANTITY_ENEMY++;
				

				randEnemy.name = getEnemy.name;
				
				listEnemyAlive.Add(randEnemy);
				}
			}
		}

		if(stateLevel == 2){
			if(listEnemyAlive.Count < GameContext.MAX_ENEMY_IN_MAP && GameContext.QUANTITY_ENEMY < GameContext.NORMAL_LEVEL){
				Instantiate(appear, getPosEnemy.position, getPosEnemy.rotation);
				yield return new WaitForSeconds(1f);
				if(GameContext.QUANTITY_ENEMY < GameContext.NORMAL_LEVEL){
				GameObject randEnemy =  Instantiate(getEnemy, getPosEnemy.position, getPosEnemy.rotation) as GameObject;
					
				Destroy(listAvatarEnemy.ElementAt(GameContext.QUANTITY_ENEMY));
				GameContext.QUANTITY_ENEMY++;
				
				randEnemy.name = getEnemy.name;	
				
				listEnemyAlive.Add(randEnemy);
				}
			}
		}

		if(stateLevel == 3){
			if(listEnemyAlive.Count < GameContext.MAX_ENEMY_IN_MAP && GameContext.QUANTITY_ENEMY < GameContext.HARD_LEVEL){
				Instantiate(appear, getPosEnemy.position, getPosEnemy.rotation);
				yield return new WaitForSeconds(1f);
				if(GameContext.QUANTITY_ENEMY < GameContext.HARD_LEVEL){
				GameObject randEnemy =  Instantiate(getEnemy, getPosEnemy.position, getPosEnemy.rotation) as GameObject;
					
				Destroy(listAvatarEnemy.ElementAt(GameContext.QUANTITY_ENEMY));
				GameContext.QUANTITY_ENEMY++;
				
				randEnemy.name = getEnemy.name;	
				
				listEnemyAlive.Add(randEnemy);
				}
			}
		}
		
		
	}





}
