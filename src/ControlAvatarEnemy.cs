/*
 * Lays out a grid of enemy avatars, four columns wide, once at Start, from the difficulty stored
 * under the PlayerPrefs key "state level". Values 1, 2 and 3 give 5, 6 and 7 rows from the
 * matching Level table, and any other value draws nothing. Every cell gets a nullAvatarEnemy
 * marker, and an avatarEnemy is added beside that marker only where the table holds 0.
 */
using UnityEngine;

public class ControlAvatarEnemy : MonoBehaviour {
	
	public GameObject avatarEnemy;
	public GameObject nullAvatarEnemy;
	private float ratio;
	private int index;

	// Use this for initialization
	public void Start () {
		// Works out to the width/height aspect divided by 1.5, so it is 1.0 on a 3:2 screen and
		// about 1.185 on 1920x1080; it widens horizontal spacing and offsets.
		ratio = (float)(640 * Screen.width) / (960 * Screen.height);
		int stateLevel = PlayerPrefs.GetInt("state level");
		switch (stateLevel) {
			case 1: DrawAvatarEnemyEasy();break;
			case 2: DrawAvatarEnemyNormal();break;
			case 3: DrawAvatarEnemyHard();break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void DrawAvatarEnemyEasy(){
		for (int i = 0; i < 5; i++ ) {
			for (int j = 0; j < 4; j++ ) {
					// Cells are 0.28 apart, with x also scaled by ratio; with ratio 1, cell i=2,
					// j=3 sits at (0.84, 0.56).
					GameObject nulAvatar =(GameObject) Instantiate( nullAvatarEnemy, new Vector3( j*0.28f*ratio, i*0.28f), transform.rotation );
				if(Level.easyLevel [i, j] == 0) {
					GameObject avatar =(GameObject) Instantiate( avatarEnemy, new Vector3( (nulAvatar.transform.position.x + 3.5f*ratio), nulAvatar.transform.position.y + 1.3f), transform.rotation );
						// The name is the concatenation of both indices, so row 2, column 3 gives
						// "avaEnemy23"; single-digit indices keep names unique within the grid.
						avatar.name = "avaEnemy"+i+j;
						avatar.transform.parent = gameObject.transform;
				}
			}
		}
	}


	private void DrawAvatarEnemyNormal(){
		for (int i = 0; i < 6; i++ ) {
			for (int j = 0; j < 4; j++ ) {
				GameObject nulAvatar =(GameObject) Instantiate( nullAvatarEnemy, new Vector3( j*0.28f*ratio, i*0.28f), transform.rotation );
				if(Level.normalLevel [i, j] == 0) {
					GameObject avatar =(GameObject) Instantiate( avatarEnemy, new Vector3( (nulAvatar.transform.position.x + 3.5f*ratio), nulAvatar.transform.position.y + 1f), transform.rotation );
					avatar.name = "avaEnemy"+i+j;
					avatar.transform.parent = gameObject.transform;
				}
			}
		}
	}

	private void DrawAvatarEnemyHard(){
		for (int i = 0; i < 7; i++ ) {
			for (int j = 0; j < 4; j++ ) {
				GameObject nulAvatar =(GameObject) Instantiate( nullAvatarEnemy, new Vector3( j*0.28f*ratio, i*0.28f), transform.rotation );
				if(Level.hardLevel [i, j] == 0) {
					// The hard grid uses its own offsets (3.6 and 0.7) because it has more rows to
					// fit.
					GameObject avatar =(GameObject) Instantiate( avatarEnemy, new Vector3( (nulAvatar.transform.position.x + 3.6f*ratio), nulAvatar.transform.position.y + 0.7f), transform.rotation );
					avatar.name = "avaEnemy"+i+j;
					avatar.transform.parent = gameObject.transform;
				}
			}
		}
	}
}
