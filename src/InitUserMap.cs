/*
 * Runs the map editor's grid. Start saves the current UserLevelMap under "UserMap" and lays a
 * background tile on each empty cell of the 26 by 26 grid. Update raycasts from the mouse to
 * collect touched background tiles for Draw and, in clear mode, touched pieces for erasing. Eraser
 * destroys those pieces, zeroes their cells and saves the map, while ClearMap destroys every
 * "Player"-tagged object and zeroes the whole grid.
 */
using UnityEngine;
using System.Collections.Generic;

public class InitUserMap : MonoBehaviour {
	
	public GameObject background;
	public LayerMask layerMask;
	public List<GameObject> touchList;
	public List<GameObject> touchList2;
	
	private GameObject[] touchOld;
	private RaycastHit hit;
	
	public int a,b;
	
	void Start () {
		string s = Singleton.Instance().ConverIntMatrixToString(UserLevelMap.userMap);
		PlayerPrefs.SetString("UserMap",s);
		touchList = new List<GameObject>();
	    for (int i = -13; i < 13; i++)
        {
            for (int j = -13; j < 13; j++)
            {
				
                // Example: i = -13 and j = 0 give cell [0, 13] at world (0, 2.86); each cell is
                // 0.22 units, with rows going down as a grows.
                int a=i+13 , b=j+13;
				
                if(UserLevelMap.userMap[a, b] == 0)
                {
					GameObject tmp = Instantiate(background, new Vector3(j * 0.22f, -i * 0.22f), transform.rotation) as GameObject;
					tmp.name = "background "+a+" "+b;
                }
            }
        }
	}

	void Update() {
		if (Input.GetKey (KeyCode.Mouse0) ||Input.GetKeyUp(KeyCode.Mouse0) || Input.GetButton("Fire1")) {
			
			// The previous frame's touches are copied to touchOld before the list is cleared, so
			// only the tile hit this frame remains.
			touchOld = new GameObject[touchList.Count];
			
			touchList.CopyTo(touchOld);
			touchList.Clear();
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);

			if (Physics.Raycast (ray, out hit)) {
				GameObject recipient = hit.transform.gameObject;
				if(recipient.tag=="Background"){
					touchList.Add(recipient);
			
				}
				
				if(PlayerPrefs.GetString("contrucstor") =="clear" && recipient.tag == "Player"){
					touchList2.Add(recipient);
				}
				
				// touchList was cleared above, so a count above 0 means recipient is the
				// background just added and its name carries the cell.
				if(touchList.Count>0){
					
					
					string[] tmp = recipient.name.Split(new char[]{' '});
					
					
					 a= int.Parse(tmp[1]) ;
					 b= int.Parse(tmp[2]) ;
			
				}
			}
		}
		
		Eraser();
	}
	
	public void Eraser(){
		if(PlayerPrefs.GetString("contrucstor") == "clear")
		{
			
			foreach(GameObject obj in touchList2){
				Destroy(obj);
				// Each erased tile zeroes its own cell, read back from where Start put that cell.
				UserLevelMap.SetValueMatrix(13 - (int)Mathf.Round(obj.transform.position.y / 0.22f), (int)Mathf.Round(obj.transform.position.x / 0.22f) + 13, 0);
				}
			touchList2.Clear();
			
			string s2 = Singleton.Instance().ConverIntMatrixToString(UserLevelMap.userMap);
			Debug.Log(s2);
			PlayerPrefs.SetString("UserMap",s2);
			PlayerPrefs.Save();
		}
	}

	public void ClearMap(){
		foreach(GameObject gObj in GameObject.FindGameObjectsWithTag("Player")){
			Destroy(gObj);
		}

		for (int i = -13; i < 13; i++)
		{
			for (int j = -13; j < 13; j++)
			{
				
				int a=i+13 , b=j+13;
				
				UserLevelMap.userMap[a, b] = 0;
			}
		}
		string s = Singleton.Instance().ConverIntMatrixToString(UserLevelMap.userMap);
		PlayerPrefs.SetString("UserMap",s);
		PlayerPrefs.Save();
	}
}
