/*
 * Builds the results screen. Start adds the kill points of four enemy types to
 * GameContext.CURRENT_SCORE, saves the score as the high score when it beats the stored one, and
 * writes localized high score, stage, score and total labels. SetTextTotalEnemy then fills in
 * per-type counts and points, one type every half second, ending with the dead-enemy total.
 * Indices 0 to 12 of the TextMesh array are used, so it needs at least 13 entries.
 */
using UnityEngine;
using System.Collections;

public class Statistic : MonoBehaviour {

    public TextMesh[] listTextMesh;

    private string language;

    void Start() {
        // Called first, so the high-score comparison and the score label both use the updated
        // total.
        TotalScore();
        language = PlayerPrefs.GetString("language");
        for (int i = 0; i < listTextMesh.Length; i++) {
            // Moves every label onto the Player sorting layer so all of them draw in that layer's
            // order.
            listTextMesh[i].renderer.sortingLayerName = "Player";
        }

        GameContext.HIGHT_SCORE = PlayerPrefs.GetInt("high score");
        // The coroutine's first write comes half a second later, so the labels set below in this
        // Start appear first.
        StartCoroutine(SetTextTotalEnemy());
        if (GameContext.CURRENT_SCORE > GameContext.HIGHT_SCORE) {
            GameContext.HIGHT_SCORE = GameContext.CURRENT_SCORE;
            PlayerPrefs.SetInt("high score", GameContext.CURRENT_SCORE);
        }
        // Language codes other than EN, VN, CN and RU skip every text write here and in the
        // coroutine's last step.
        if (language == "EN")
        {
            listTextMesh[4].text = "High Socre: " + PlayerPrefs.GetInt("high score");
            listTextMesh[9].text = "Stage: " + PlayerPrefs.GetInt("LevelMap");
            listTextMesh[11].text = "Score: " + GameContext.CURRENT_SCORE;
            listTextMesh[12].text = "Total";
        }
        else if (language == "VN")
        {
            listTextMesh[4].text = "Điểm cao nhất: " + PlayerPrefs.GetInt("high score");
            listTextMesh[9].text = "Màn chơi: " + PlayerPrefs.GetInt("LevelMap");
            listTextMesh[11].text = "Điểm: " + GameContext.CURRENT_SCORE;
            listTextMesh[12].text = "Tổng";
        }
        else if (language == "CN")
        {
            listTextMesh[4].text = "高分 " + PlayerPrefs.GetInt("high score");
            listTextMesh[9].text = "舞台 " + PlayerPrefs.GetInt("LevelMap");
            listTextMesh[11].text = "得分 " + GameContext.CURRENT_SCORE;
            listTextMesh[12].text = "总";
        }
        else if (language == "RU")
        {
            listTextMesh[4].text = "высокая оценка: " + PlayerPrefs.GetInt("high score");
            listTextMesh[9].text = "этап: " + PlayerPrefs.GetInt("LevelMap");
            listTextMesh[11].text = "оценка: " + GameContext.CURRENT_SCORE;
            listTextMesh[12].text = "общий";
        }
        
    }

    void Update() {

    }

    /// <summary>
    /// Counts up from 0 in steps of step and stops at the first value not below number. With step 1
    /// and a non-negative count it returns the count, e.g. CountUpTo(7, 1) is 7. step must be
    /// positive.
    /// </summary>
    private int CountUpTo(int number, int step) {
        int sum = 0;
        // The body is empty: the header advances sum until it reaches number, and a count of 0 or
        // below gives 0.
        for (; sum < number; sum += step) {
            
        }
        return sum;
    }

    IEnumerator SetTextTotalEnemy() {

        yield return new WaitForSeconds(0.5f);
        listTextMesh[0].text = "" + CountUpTo(GameContext.NUMBER_ENEMY_1, 1);
        listTextMesh[5].text = "" + GameContext.NUMBER_ENEMY_1 * 100;

        yield return new WaitForSeconds(0.5f);
        listTextMesh[1].text = "" + CountUpTo(GameContext.NUMBER_ENEMY_2, 1);
        listTextMesh[6].text = "" + GameContext.NUMBER_ENEMY_2 * 200;

        yield return new WaitForSeconds(0.5f);
        listTextMesh[2].text = "" + CountUpTo(GameContext.NUMBER_ENEMY_3, 1);
        listTextMesh[7].text = "" + GameContext.NUMBER_ENEMY_3 * 300;

        yield return new WaitForSeconds(0.5f);
        listTextMesh[3].text = "" + CountUpTo(GameContext.NUMBER_ENEMY_4, 1);
        listTextMesh[8].text = "" + GameContext.NUMBER_ENEMY_4 * 400;

        yield return new WaitForSeconds(0.5f);
        // This label is shown 2.5 seconds after Start, after four half-second waits plus this one.
        if (language == "EN")
        {
            listTextMesh[10].text = "" + GameContext.NUMBER_ENEMY_IS_DEAD;
        }
        else if (language == "VN")
        {
            listTextMesh[10].text = "" + GameContext.NUMBER_ENEMY_IS_DEAD;
        }
        else if (language == "CN")
        {
            listTextMesh[10].text = "" + GameContext.NUMBER_ENEMY_IS_DEAD;
        }
        else if (language == "RU")
        {
            listTextMesh[10].text = "" + GameContext.NUMBER_ENEMY_IS_DEAD;
        }
    }

    private void TotalScore() {
        if (!GameContext.IS_GAME_OVER) {
            // With kill counts 2, 0, 1, 4 the stage adds 200 + 0 + 300 + 1600 = 2100. After game
            // over the previous score is dropped, and only this stage's 2100 is kept.
            GameContext.CURRENT_SCORE = GameContext.CURRENT_SCORE + GameContext.NUMBER_ENEMY_1 * 100 + GameContext.NUMBER_ENEMY_2 * 200 + GameContext.NUMBER_ENEMY_3 * 300 + GameContext.NUMBER_ENEMY_4 * 400;
        } else if (GameContext.IS_GAME_OVER) {
            GameContext.CURRENT_SCORE = 0 + GameContext.NUMBER_ENEMY_1 * 100 + GameContext.NUMBER_ENEMY_2 * 200 + GameContext.NUMBER_ENEMY_3 * 300 + GameContext.NUMBER_ENEMY_4 * 400;
        }
    }
}
