/*
 * Sets four heading labels once in Start, in the language stored under the PlayerPrefs key
 * language. The supported codes are EN, VN, CN and RU; any other value leaves each TextMesh with
 * the text it had in the scene.
 */
using UnityEngine;

public class SettextStatistic : MonoBehaviour {


    public TextMesh textHighscore;
    public TextMesh textStage;
    public TextMesh textScore;
    public TextMesh textTotal;
    private string language;

    // Use this for initialization
    void Start () {

        language = PlayerPrefs.GetString("language");
        // Each branch sets all four labels, so adding a language needs one more branch with four
        // texts.
        if (language == "EN")
        {
            textHighscore.text = "High Socre";
            textStage.text = "Stage";
            textScore.text ="Score";
            textTotal.text = "Total";
        }
        else if (language == "VN")
        {
            textHighscore.text = "Điểm cao nhất";
            textStage.text = "Màn chơi";
            textScore.text ="Điểm";
            textTotal.text = "Tổng";
        }
        else if (language == "CN")
        {
            textHighscore.text = "高分";
            textStage.text = "舞台";
            textScore.text = "得分";
            textTotal.text = "总";
        }
        else if (language == "RU")
        {
            textHighscore.text = "высокая оценка";
            textStage.text = "этап";
            textScore.text = "оценка";
            textTotal.text = "общий";
        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
