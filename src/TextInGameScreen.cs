/*
 * Shows localized game-state words on a text mesh. Each frame, the word is picked from the
 * object's name, the GameContext flags and the saved language. Start sets the colour and draw
 * layer, scales the local x position to the screen aspect, and reads the language once, so a later
 * language change is not picked up. Objects with other names are never updated.
 */
using UnityEngine;

public class TextInGameScreen : MonoBehaviour {
	private TextMesh textMesh;
	private string language;

	void Start () {
		gameObject.renderer.sortingLayerName = "TextMesh";
		gameObject.renderer.sortingOrder = 1;
		//- get text mesh component
		textMesh = gameObject.GetComponent<TextMesh>();
		textMesh.color = Color.yellow;
		
		// Equals 1 on a 3:2 screen like 960x640. On 1920x1080 it is 640*1920/(960*1080) ≈ 1.185,
		// which moves x about 18% further from the parent's origin.
		float x = (float)(640 * Screen.width) / (960 * Screen.height);
		
		float tempX = transform.localPosition.x * x;
		
		transform.localPosition = new Vector3(tempX, transform.localPosition.y, 0);

		language = PlayerPrefs.GetString("language");
	}
	
	void Update () {
		switch (gameObject.name) {
			case "label 1":
				// Game over or start takes precedence over a win when both flags are set.
				if(GameContext.IS_GAME_OVER || GameContext.START_GAME){
					// A missing or unknown language matches no branch, so the previous text stays.
					if (language == "EN") {
						textMesh.text = "GAME";
					} else if (language == "VN") {
						textMesh.text = "Trò chơi";
					} else if (language == "CN") {
						textMesh.text = "游戏";
					} else if (language == "RU") {
						textMesh.text = "игра";
					}
				} else if(GameContext.IS_WIN){
					if (language == "EN") {
						textMesh.text = "STAGE";
					} else if (language == "VN") {
						textMesh.text = "Màn chơi";
					} else if (language == "CN") {
						textMesh.text = "舞台";
					} else if (language == "RU") {
						textMesh.text = "этап";
					}
				}	
				// Raises the sorting order from Start's 1 to 5 on the first Update.
				gameObject.renderer.sortingLayerName = "TextMesh";
				gameObject.renderer.sortingOrder = 5;	
                    break;
			case "label 2":
				// Cleared only on game over or win; otherwise the text is left as it is.
				if (GameContext.IS_GAME_OVER) {
					textMesh.text = string.Empty;
				} else if (GameContext.IS_WIN) {
					textMesh.text = string.Empty;
				}
				gameObject.renderer.sortingLayerName = "TextMesh";
				gameObject.renderer.sortingOrder = 5;	
					break;
			case "label 3":
				// Checks run in order, so game over outranks win, and win outranks start.
				if (GameContext.IS_GAME_OVER) {
					if (language == "EN") {
						textMesh.text = "OVER";
					} else if (language == "VN") {
						textMesh.text = "Kết thúc";
					} else if (language == "CN") {
						textMesh.text = "以上";
					} else if (language == "RU") {
						textMesh.text = "закончена";
					}
				} else if (GameContext.IS_WIN) {
					if (language == "EN") {
						textMesh.text = "COMPLETE";
					} else if (language == "VN") {
						textMesh.text = "Hoàn thành";
					} else if (language == "CN") {
						textMesh.text = "完成";
					} else if (language == "RU") {
						textMesh.text = "закончена";
					}
				} else if (GameContext.START_GAME) {
					if (language == "EN") {
						textMesh.text = "START";
					} else if (language == "VN") {
						textMesh.text = "Bắt đầu";
					} else if (language == "CN") {
						textMesh.text = "开始";
					} else if (language == "RU") {
						textMesh.text = "начинается";
					}
				}
				gameObject.renderer.sortingLayerName = "TextMesh";
				gameObject.renderer.sortingOrder = 5;	
					break;
			default:
			break;
		}
	}
}
