/*
 * Turns the background tiles that InitUserMap reports as touched into map pieces. Each frame it
 * reads that touch list and, for each tile, parses the tile's grid cell from its name and spawns
 * the prefab chosen by the "contrucstor" PlayerPrefs string at that tile. It then writes the
 * piece's code into UserLevelMap and saves the whole map under "UserMap" as a comma-separated
 * string. Start also spawns BOSS at posBoss.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class Draw : MonoBehaviour {
	private InitUserMap touch;
	public GameObject[] listItem;
	public GameObject BOSS;
	public Transform posBoss;
	public int e,f;
	
	/// <summary>
	/// After each Update this refers to the same list object as touch.touchList, not to a copy.
	/// </summary>
	private IList<GameObject> listOBj;
	
	void Start ()
	{
        Instantiate(BOSS, posBoss.position, posBoss.rotation);

		listOBj = new List<GameObject>();
		touch = GameObject.Find("Main Camera").GetComponent<InitUserMap>();
		
	}
	
	void Update(){

		Singleton.Instance().ConvertMatrixToArray(UserLevelMap.userMap);
		
		
		listOBj = touch.touchList;
		
		
		if(listOBj != null){
			
			foreach(GameObject obj in listOBj){
				
				// Each touched background is named "background a b", so every tile goes to its own
				// grid cell.
				string[] cell = obj.name.Split(new char[]{' '});
				// Example: "background 3 7" gives e = 3 and f = 7, the row and column InitUserMap
				// built the name from.
				e= int.Parse(cell[1]);
				f= int.Parse(cell[2]);
				// Codes written per tool are brick 1, water 2, grass 3, stone 4 and dust 6; any
				// other value, including clear, spawns nothing. The prefab indices differ from the
				// codes (brick 0, stone 1, grass 2, dust 3, water 4), so listItem needs at least
				// five entries.
				switch(PlayerPrefs.GetString("contrucstor")){
				case "brick":
					GameObject tmp1 = Instantiate(listItem[0], obj.transform.position, obj.transform.rotation) as GameObject;
					tmp1.name = "brick"+e+" "+f;
					UserLevelMap.SetValueMatrix(e,f,1);

					// Joins the map array with commas and stores it; PlayerPrefs.Save writes it to
					// disk at once instead of waiting for the application to quit.
					string map = string.Join(",", new List<int>(Singleton.Instance().ConvertMatrixToArray(UserLevelMap.userMap)).ConvertAll<string>( delegate(int i){return i.ToString();}).ToArray() );
					Debug.Log("matrix: "+map);
					PlayerPrefs.SetString("UserMap",map);
					PlayerPrefs.Save();
					break;
				case "grass":
					GameObject tmp2 = Instantiate(listItem[2], obj.transform.position, obj.transform.rotation) as GameObject;
					tmp2.name = "grass"+e+" "+f;
					UserLevelMap.SetValueMatrix(e,f,3);

					string map2 = string.Join(",", new List<int>(Singleton.Instance().ConvertMatrixToArray(UserLevelMap.userMap)).ConvertAll<string>( delegate(int i){return i.ToString();}).ToArray() );
					PlayerPrefs.SetString("UserMap",map2);
					Debug.Log("matrix2: "+map2);
					PlayerPrefs.Save();
					break;
				case "stone":
					GameObject tmp3 = Instantiate(listItem[1], obj.transform.position, obj.transform.rotation) as GameObject;
					tmp3.name = "stone"+e+" "+f;
					UserLevelMap.SetValueMatrix(e,f,4);

					string map3 = string.Join(",", new List<int>(Singleton.Instance().ConvertMatrixToArray(UserLevelMap.userMap)).ConvertAll<string>( delegate(int i){return i.ToString();}).ToArray() );
					PlayerPrefs.SetString("UserMap",map3);
					Debug.Log("matrix3: "+map3);
					PlayerPrefs.Save();
					break;
				case "water":
					GameObject tmp4 = Instantiate(listItem[4], obj.transform.position, obj.transform.rotation) as GameObject;
					tmp4.name = "water"+e+" "+f;
					UserLevelMap.SetValueMatrix(e,f,2);

					string map4 = string.Join(",", new List<int>(Singleton.Instance().ConvertMatrixToArray(UserLevelMap.userMap)).ConvertAll<string>( delegate(int i){return i.ToString();}).ToArray() );
					PlayerPrefs.SetString("UserMap",map4);
					Debug.Log("matrix4: "+map4);
					PlayerPrefs.Save();
					break;
				case "dust":
					GameObject tmp5 = Instantiate(listItem[3], obj.transform.position, obj.transform.rotation) as GameObject;
					tmp5.name = "dust"+e+" "+f;
					UserLevelMap.SetValueMatrix(e,f,6);

					string map5 = string.Join(",", new List<int>(Singleton.Instance().ConvertMatrixToArray(UserLevelMap.userMap)).ConvertAll<string>( delegate(int i){return i.ToString();}).ToArray());
					PlayerPrefs.SetString("UserMap",map5);
					Debug.Log("matrix5: "+map5);
					PlayerPrefs.Save();
					break;
				default:
					break;
				}
			
			}
		}
		
		
		// Because listOBj is InitUserMap's own touchList, clearing it here empties that list too,
		// so each tile is built once for each time InitUserMap adds it.
		listOBj.Clear();
	
	
	}
}
