/*
 * Holds game-wide state in static fields that components read and write directly, and these keep
 * their values across scene loads. Many bools act as one-shot signals: one component sets a flag
 * such as IS_BONUS or PLAYER_IS_DEAD, and another acts on it and clears it. reset clears the
 * per-level counters and bonus flags, while replay restores lives, tank state and score for a
 * fresh run.
 */
using UnityEngine;

public class GameContext : MonoBehaviour
{
	public static bool IS_GAME_OVER = false;
	public static  bool IS_WIN = false;
	public static bool IS_BONUS = false;
	public static bool BONUS_SHIELD = false;
	public static bool BONUS_TIME_BOMB = false;
	public static bool BONUS_SHOVEL = false;
	public static bool BONUS_ALARM_ENEMY = false;
	public static bool BONUS_TANK = false;
	public static bool BONUS_SHIP = false;

	/// <summary>
	/// DrawMap maps states 1..4 to Tank[0..3] when it spawns the player.
	/// </summary>
	public static int STATE_TANK = 1;
	public static bool BULLET_IS_DESTROY = true, ENEMY_BULLET_IS_DESTROY = true;
	/// <summary>
	/// Lives; DrawMap decrements this on each death and ends the game at 0.
	/// </summary>
	public static int NUMBER_PLAYER_ALIVE = 2;
	public static bool START_GAME = false;
	public static int CURRENT_LEVEL = 1;

	public static float SOUND_VALUE;
	
	// var for sever
	public static bool IS_FIRE ;
	public static bool IS_MOVE_UP ;
	public static bool IS_MOVE_DOWN;
	public static bool IS_MOVE_LEFT;
	public static bool IS_MOVE_RIGHT;
	public static bool ENEMY_IS_DEAD;
	public static bool PLAYER_IS_DEAD;
	
	public static int QUANTITY_ENEMY; // number of enemy for each level
	public static int CURRENT_SCORE; // number of score for each level
	public static int HIGHT_SCORE; // number of hight score
	
	//diplay to screen
	public static int NUMBER_ENEMY_IS_DEAD;
	public static int NUMBER_ENEMY_1;
	public static int NUMBER_ENEMY_2;
	public static int NUMBER_ENEMY_3;
	public static int NUMBER_ENEMY_4;
	
	// for login
	public static bool IS_LOGINED;
	public static string USER_NAME = string.Empty;
	public static string PASS = string.Empty;
	public static bool IS_INSTANTIATE;
	
	public static int INDEX = 1;
	// check show interstial

	public static bool isShowInter = true;
	
	public static bool IS_PAUSE_GAME ;
	public static bool IS_REPLAY_GAME ;
	public static bool IS_HOME;
	public static int MAX_ENEMY_IN_MAP = 4;
	/// <summary>
	/// These match the cell counts of the enemy avatar grids: 5x4, 6x4 and 7x4.
	/// </summary>
	public static int EASY_LEVEL = 20;
	public static int NORMAL_LEVEL = 24;
	public static int HARD_LEVEL = 28;
	public static bool USER_MAP;
	public static bool RESET_KEY_PREF ;

	public static int totalEnemy;
	public static bool CHECK_UPDATE;
	public static bool isShowDialog;
	// function
	public static void reset() {
		// Lives, score and tank state are left untouched here; replay handles those.
		NUMBER_ENEMY_IS_DEAD = 0;
		QUANTITY_ENEMY = 0;
		NUMBER_ENEMY_1 = 0;
		NUMBER_ENEMY_2 = 0;
		NUMBER_ENEMY_3 = 0;
		NUMBER_ENEMY_4 = 0;
		IS_WIN = false;
		IS_GAME_OVER = false;
		BONUS_SHIELD = false;
		BONUS_TIME_BOMB = false;
		BONUS_SHOVEL = false;
		BONUS_ALARM_ENEMY = false;
		BONUS_TANK = false;
		BONUS_SHIP = false;
		IS_FIRE = false;
		INDEX = 1;
		BULLET_IS_DESTROY = true;
		isShowDialog = false;
		totalEnemy = 0;
	}

	public static void replay () {
		BULLET_IS_DESTROY = true;
		// Must agree with the starting count DrawMap relies on: two deaths to game over.
		NUMBER_PLAYER_ALIVE = 2;
		STATE_TANK = 1;
		CURRENT_SCORE = 0;
		BONUS_ALARM_ENEMY = false;
		BONUS_SHIELD = false;
		INDEX = 1;
		IS_FIRE = false;
		isShowDialog = false;
	}
	
	// increase Score
	public static void AddScore(int number) {
		// No bounds are applied, so a negative number lowers the score.
		CURRENT_SCORE += number;
	}

	public static void UpdateScore(TextMesh textScore) {
		// A score of 1500 shows as "Score: 1500".
		textScore.text = "Score: " + GameContext.CURRENT_SCORE; 
	}
}
