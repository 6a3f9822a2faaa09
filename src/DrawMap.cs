/*
 * Builds the playfield for a level and runs the map-side part of the game loop. Start creates a
 * 26x26 tile grid, taken either from Level.mapLevel for the PlayerPrefs "LevelMap" level or from a
 * stored user map. It also places the boss, begins the player tank spawn, adds a second background
 * layer and records the spawn points for bonus items. Update polls GameContext flags that other
 * components set: IS_BONUS spawns an item, PLAYER_IS_DEAD respawns the tank or ends the game, and
 * BONUS_SHOVEL starts the timed swap of code-5 tiles. Each flag is cleared once handled, so each
 * signal acts only once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class DrawMap : MonoBehaviour {
	// vat pham
	public GameObject[] listItemBonus;
	private IList<GameObject> listPosToBornItemBonus;
	private IList<GameObject> listItemBonusActive;
	private IList<GameObject> listBrick2;
	private IList<GameObject> listStone2;


	/// <summary>
	/// Offsets from a ground tile to the piece placed on it: x + 0.1 and y - (-0.22), so ground at
	/// (0, 0) gets its piece at (0.1, 0.22).
	/// </summary>
	private float f = 0.1f, e = -0.22f;
	public GameObject brick;
	public GameObject brick2;
	public GameObject grass;
	public GameObject stone;
	public GameObject stone2;
	public GameObject background;
	public GameObject background2;
	public GameObject water;
	public GameObject dust;
	private Transform posBoss;
	private Transform posTank;
	public GameObject[] Tank;
	public GameObject Boss;
	private int level;
	public GameObject sieldTank;
	public GameObject appear;
	// Use this for initialization
	void Start () {
		listItemBonusActive = new List<GameObject> ();
		this.listBrick2 = new List<GameObject> ();
		listStone2 = new List<GameObject> ();
		this.listPosToBornItemBonus = new List<GameObject> ();
		
		// GameObject.Find returns null when no object has that exact name, and reading .transform
		// from it then throws, so the scene must contain "Pos Boss" and "Pos Tank User".
		posBoss = GameObject.Find ("Pos Boss").transform;
		posTank = GameObject.Find ("Pos Tank User").transform;
		// The stored level is 1-based and the map table is 0-based, so "LevelMap" 1 reads layer 0.
		level = PlayerPrefs.GetInt ("LevelMap") - 1;
		if (!GameContext.USER_MAP) {
			this.IniOriginaltMap ();
		} else {
			this.InitUserMap();
			// Cleared so that the next load returns to the built-in maps unless the flag is set
			// again.
			GameContext.USER_MAP = false;
		}
		// Runs alongside the rest of Start; the tank itself appears 2 seconds later.
		StartCoroutine (InitTank ());
		// khoi tao nen
		for (int i = -10; i < 5; i++) {
			for (int j = -10; j<10; j++) {
				// i runs from -10 to 4 and j from -10 to 9, giving 15 x 20 = 300 tiles 0.22 apart;
				// y is -i*0.22, so i=-10 lies at y 2.2.
				GameObject bigGround2 = (GameObject)Instantiate (background2, new Vector3 (j * 0.22f, -i * 0.22f), transform.rotation);
				bigGround2.transform.parent = gameObject.transform;
			}
		}
		// This catches whatever active objects carry the tag at this moment, including clones made
		// just above if their prefab has the tag.
		GameObject[] backgrounds = GameObject.FindGameObjectsWithTag ("Background2");
		foreach( GameObject go in backgrounds){
			this.listPosToBornItemBonus.Add( go );
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// add bonus
		if (GameContext.IS_BONUS) {
			// Random.Range with ints excludes its upper bound; an empty spawn-point list makes the
			// index 0 and the lookup throws. Position and rotation draw separate random indices.
			GameObject itemBonus = (GameObject)Instantiate(listItemBonus[Random.Range(0, listItemBonus.Length)], listPosToBornItemBonus[ Random.Range(0, listPosToBornItemBonus.Count) ].transform.position, listPosToBornItemBonus[ Random.Range(0, listPosToBornItemBonus.Count) ].transform.rotation);
			listItemBonusActive.Add(itemBonus);
			GameContext.IS_BONUS = false;
		}
		// Only one item is added per frame, so the count never passes 2, and trimming the oldest
		// at 2 leaves at most one bonus item on the map.
		if (listItemBonusActive.Count == 2) {
			Destroy(listItemBonusActive.ElementAt(0));
			listItemBonusActive.RemoveAt(0);
		}
		// A destroyed player tank comes back while lives remain; losing the last one ends the game.
		if (GameContext.PLAYER_IS_DEAD) {
			GameContext.PLAYER_IS_DEAD = false;
			// With the starting 2 lives, the first death leaves 1 and respawns the tank; the
			// second leaves 0 and sets game over.
			if (--GameContext.NUMBER_PLAYER_ALIVE > 0) {
				StartCoroutine (InitTank ());
			} else {
				GameContext.IS_GAME_OVER = true;
			}
		}
		if (GameContext.BONUS_SHOVEL) {
			StartCoroutine(Contrustion());
			GameContext.BONUS_SHOVEL = false;
		}
	}
	
	private void IniOriginaltMap() {
		
		Instantiate(Boss, posBoss.position, posBoss.rotation);
		// i and j from -13 to 12 cover indices 0..25. Codes 1, 2, 3, 4, 5 and 6 place brick,
		// water, grass, stone, brick2 and dust; any other code leaves only ground. Cell [level, 0,
		// 0] lands at (-2.86, 2.86).
		for (int i = -13; i < 13; i++) {
			for (int j = -13; j<13; j++) {
				GameObject bigGround = (GameObject)Instantiate(background , new Vector3( j*0.22f ,-i * 0.22f), transform.rotation);
				bigGround.transform.parent = gameObject.transform;
				if (Level.mapLevel[level,i+13,j+13] == 1) {
					GameObject bigBrick = (GameObject)Instantiate (brick, new Vector3 (bigGround.transform.position.x + f, bigGround.transform.position.y - e), transform.rotation);
					bigBrick.transform.parent = gameObject.transform;
				} else if (Level.mapLevel[level,i+13,j+13] == 3) {
					GameObject bigGrass = (GameObject)Instantiate (grass, new Vector3 (bigGround.transform.position.x + f, bigGround.transform.position.y - e), transform.rotation);
					bigGrass.transform.parent = gameObject.transform;
				} else if (Level.mapLevel[level,i+13,j+13] == 4) {
					GameObject bigStone = (GameObject)Instantiate (stone, new Vector3 (bigGround.transform.position.x + f, bigGround.transform.position.y - e), transform.rotation);
					bigStone.transform.parent = gameObject.transform;
				} else if (Level.mapLevel[level,i+13,j+13] == 5) {
					GameObject bigbrick2 = (GameObject)Instantiate (brick2, new Vector3 (bigGround.transform.position.x + f, bigGround.transform.position.y - e), transform.rotation);
					bigbrick2.transform.parent = gameObject.transform;
				} else if (Level.mapLevel[level,i+13,j+13] == 2) {
					GameObject bigwater = (GameObject)Instantiate (water, new Vector3 (bigGround.transform.position.x + f, bigGround.transform.position.y - e), transform.rotation);
					bigwater.transform.parent = gameObject.transform;
				} else if (Level.mapLevel[level,i+13,j+13] == 6) {
					GameObject bigdust = (GameObject)Instantiate (dust, new Vector3 (bigGround.transform.position.x + f, bigGround.transform.position.y - e), transform.rotation);
					bigdust.transform.parent = gameObject.transform;
				}
			}
		}
	}

	/// <summary>
	/// Reads the user map from PlayerPrefs and has Singleton turn it into a 26x26 matrix. Here the
	/// first index drives x and the second drives y, and the tiles are not parented. Only codes 1,
	/// 2, 3, 4 and 6 produce a piece.
	/// </summary>
	private void InitUserMap() {
		
		
		Instantiate(Boss, posBoss.position, posBoss.rotation);
		string map = PlayerPrefs.GetString ("UserMap");
		Debug.Log ("string map: " + map);
		int[] mapArray = Singleton.Instance ().ConverStringToIntArray (map);
		int [,] matrixUserMap = Singleton.Instance ().ConvertMatrix (mapArray, 26, 26);
		for (int i = -13; i < 13; i++) {
			for (int j = -13; j<13; j++) {
				GameObject bigGround = (GameObject)Instantiate(background , new Vector3( i*0.22f ,-j * 0.22f), transform.rotation);
				if (matrixUserMap[i+13,j+13] == 1) {
					Instantiate (brick, new Vector3 (bigGround.transform.position.x + f, bigGround.transform.position.y - e), transform.rotation);
				} 
				if (matrixUserMap[i+13,j+13] == 3) {
					Instantiate (grass, new Vector3 (bigGround.transform.position.x + f, bigGround.transform.position.y - e), transform.rotation);
				} 
				if (matrixUserMap[i+13,j+13] == 2) {
					Instantiate (water, new Vector3 (bigGround.transform.position.x + f, bigGround.transform.position.y - e), transform.rotation);
				} 
				if (matrixUserMap[i+13,j+13] == 6) {
					Instantiate (dust, new Vector3 (bigGround.transform.position.x + f, bigGround.transform.position.y - e), transform.rotation);
				}
				if (matrixUserMap[i+13,j+13] == 4) {
					Instantiate (stone, new Vector3 (bigGround.transform.position.x + f, bigGround.transform.position.y - e), transform.rotation);
				} 
			}
		}
	}
	
	/// <summary>
	/// Timeline after a shovel bonus: at 0 s the brick2 tiles become stone2, at 20 s the stones
	/// begin to flash, and at 25 s they turn back into brick2.
	/// </summary>
	IEnumerator Contrustion() {
		this.DrawStone2 ();
		yield return new WaitForSeconds (20);
		// flash the stones
		for (int i = 0; i < listStone2.Count; i++) {
			// Fades alpha to 0 over 0.2 s in a ping-pong loop; the flashing lasts until DrawBrick2
			// destroys the stones.
			iTween.FadeTo(listStone2.ElementAt(i), iTween.Hash("alpha", 0, "time", 0.2f, "looptype", iTween.LoopType.pingPong));
		}
		// stop flash
		yield return new WaitForSeconds (5);
		this.DrawBrick2 ();
	}
	// Draw brick replace stone
	private void DrawBrick2(){
		// Removes the tracked stones, then rebuilds brick2, with fresh ground, on every code-5
		// cell of map layer 0, whatever level is loaded.
		for (int i = 0; i < listStone2.Count; i++) {
			Destroy(listStone2.ElementAt(i));
		}
		listStone2.Clear ();
		for (int i = -13; i < 13; i++) {
			for (int j = -13; j<13; j++) {
				if (Level.mapLevel[0,i+13,j+13] == 5) {
					GameObject bigGround = (GameObject)Instantiate(background , new Vector3( j*0.22f ,-i * 0.22f), transform.rotation);
					if (Level.mapLevel[0,i+13,j+13] == 5) {
						Instantiate (brick2, new Vector3 (bigGround.transform.position.x + f, bigGround.transform.position.y - e), transform.rotation);
					}
				}
			}
		}
	}
	// draw stone replace brick
	private void DrawStone2(){
		// Every current brick2 is gathered and destroyed before the stone2 copies are placed on
		// the code-5 cells.
		GameObject[] bricks = GameObject.FindGameObjectsWithTag ("brick2");
		foreach( GameObject go in bricks ){
			this.listBrick2.Add( go );
		}
		for (int i = 0; i < listBrick2.Count; i++) {
			Destroy(listBrick2.ElementAt(i));
		}
		listBrick2.Clear ();
		for (int i = -13; i < 13; i++) {
			for (int j = -13; j<13; j++) {
				if (Level.mapLevel[0,i+13,j+13] == 5) {
					GameObject bigGround = (GameObject)Instantiate(background , new Vector3( j*0.22f ,-i * 0.22f), transform.rotation);
					if (Level.mapLevel[0,i+13,j+13] == 5) {
						Instantiate (stone2, new Vector3 (bigGround.transform.position.x + f, bigGround.transform.position.y - e), transform.rotation);
					}
				}
			}
		}
		// Destroy is deferred to the end of the frame, while the stone2 clones made above are
		// already active, so they are found here and tracked for DrawBrick2.
		GameObject[] stones = GameObject.FindGameObjectsWithTag ("stone2");
		foreach( GameObject go in stones){
			this.listStone2.Add( go );
		}
	}
	
	/// <summary>
	/// Shows the spawn effect, waits 2 s, then spawns the tank for STATE_TANK 1..4 from Tank[0..3];
	/// any other state spawns no tank. The clone takes the prefab's name, dropping Unity's
	/// "(Clone)" suffix.
	/// </summary>
	IEnumerator InitTank() {
		Instantiate (appear, posTank.position, posTank.rotation);
		yield return new WaitForSeconds (2);
		if (GameContext.STATE_TANK == 1) {
			GameObject tank = (GameObject)Instantiate (Tank [0], posTank.position, posTank.rotation);
			tank.name = Tank [0].name;
		} else if (GameContext.STATE_TANK == 2) {
			GameObject tank = (GameObject)Instantiate (Tank [1], posTank.position, posTank.rotation);
			tank.name = Tank [1].name;
		} else if (GameContext.STATE_TANK == 3) {
			GameObject tank = (GameObject)Instantiate (Tank [2], posTank.position, posTank.rotation);
			tank.name = Tank [2].name;
		} else if (GameContext.STATE_TANK == 4) {
			GameObject tank = (GameObject)Instantiate (Tank [3], posTank.position, posTank.rotation);
			tank.name = Tank [3].name;
		}
		// The shield spawns at the spawn point on every call, whatever the tank state.
		Instantiate (sieldTank, posTank.position, posTank.rotation);
	}
}
