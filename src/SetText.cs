/*
 * Fills the end-of-stage results screen. Start makes two ShowAdmob.Instance calls, folds the kills
 * of four enemy types into GameContext.CURRENT_SCORE, saves a beaten high score and writes
 * localized labels. A coroutine then reveals each type's kill count and points at half-second
 * intervals. The TextMesh array must hold at least 13 entries, since indices 0 to 12 are written.
 */
using UnityEngine;
using System.Collections;

public class SetText : MonoBehaviour
{

    public TextMesh[] listTextMesh;

    private string language;

    void Start()
    {
        ShowAdmob.Instance.ShowInterstitial2();
        ShowAdmob.Instance.showBanner();
        // This must run before the high-score check below, so that the check sees the score
        // including this stage's kills.
        TotalScore();
        language = PlayerPrefs.GetString("language");
        for (int i = 0; i < listTextMesh.Length; i++)
        {
            listTextMesh[i].renderer.sortingLayerName = "Player";
        }

        GameContext.HIGHT_SCORE = PlayerPrefs.GetInt("high score");
        StartCoroutine(SetTextTotalEnemy());
        // The comparison uses the value just loaded. Label 4 below reads PlayerPrefs again, so it
        // shows the newly stored high score when this one was beaten.
        if (GameContext.CURRENT_SCORE > GameContext.HIGHT_SCORE)
        {
            GameContext.HIGHT_SCORE = GameContext.CURRENT_SCORE;
            PlayerPrefs.SetInt("high score", GameContext.CURRENT_SCORE);
        }
        // A language value other than the four codes leaves labels 4, 9, 11 and 12, and later
        // label 10, as they were set in the scene.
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

    void Update()
    {

    }

    /// <summary>
    /// Returns the first multiple of step at or above number, which with step 1 is the count
    /// itself, e.g. 5 gives 5. step must be positive.
    /// </summary>
    private int CountUpTo(int number, int step)
    {
        int sum = 0;
        // The loop header does all the work; a number of 0 or below returns 0 without looping.
        for (; sum < number; sum += step)
        {

        }
        return sum;
    }

    IEnumerator SetTextTotalEnemy()
    {

        yield return new WaitForSeconds(0.5f);
        // Counts go to labels 0 to 3, and their points at 100, 200, 300 and 400 each go to labels
        // 5 to 8; for example, 3 kills of the second type show 3 and 600.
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

    private void TotalScore()
    {
        if (!GameContext.IS_GAME_OVER)
        {
            // When the game is not over, this stage's points are added to the running score; after
            // game over they replace it. For example, kill counts 3, 1, 0, 0 give 500, so a score
            // of 1000 becomes 1500, or 500 after game over. A second call with the same counts
            // adds the points again.
            GameContext.CURRENT_SCORE = GameContext.CURRENT_SCORE + GameContext.NUMBER_ENEMY_1 * 100 + GameContext.NUMBER_ENEMY_2 * 200 + GameContext.NUMBER_ENEMY_3 * 300 + GameContext.NUMBER_ENEMY_4 * 400;
        }
        else if (GameContext.IS_GAME_OVER)
        {
            GameContext.CURRENT_SCORE = 0 + GameContext.NUMBER_ENEMY_1 * 100 + GameContext.NUMBER_ENEMY_2 * 200 + GameContext.NUMBER_ENEMY_3 * 300 + GameContext.NUMBER_ENEMY_4 * 400;
        }
    }
}
