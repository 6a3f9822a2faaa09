using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the game's level data, saved map reading, saved keys and home music rest on.
/// </summary>
public class GameRulesTests : TestBase
{
	[Fact]
	public void SavedMapEntriesThatDoNotParseReadAsEmpty()
	{
		// DrawMap.InitUserMap reads an unset map ("") as one empty cell, so the whole map is empty.
		Assert.Equal(new[] { 0 }, Singleton.Instance().ConverStringToIntArray(""));
		Assert.Equal(new[] { 1, 0, 3 }, Singleton.Instance().ConverStringToIntArray("1,x,3"));
	}

	[Fact]
	public void SavedStarsAndScoresUseTheKeysTheLevelScreenReads()
	{
		SaveGame.saveLevelEasy(7, 3, 1200);
		SaveGame.saveLevelNormal(8, 2, 900);
		SaveGame.saveLevelHard(9, 1, 300);
		Assert.Equal(new[] { 3, 1200, 2, 900, 1, 300 }, new[] { "starEasy7", "scoreEasy7", "starNormal8", "scoreNormal8", "starHard9", "scoreHard9" }.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void EveryLevelKeepsTheBaseWallAndFreeStartAndSpawnCells()
	{
		Assert.Equal(60, Level.mapLevel.GetLength(0));
		for (int l = 0; l < 60; l++)
		{
			for (int r = 0; r < 26; r++)
			{
				for (int c = 0; c < 26; c++)
				{
					// Code 5 only on the base wall, as the editor's map and the shovel bonus have it.
					Assert.Equal(UserLevelMap.userMap[r, c] == 5, Level.mapLevel[l, r, c] == 5);
				}
			}
			// The base, the player's start and the three enemy spawns: 2 x 2 cells each.
			foreach (int[] at in new[] { new[] { 24, 12 }, new[] { 24, 8 }, new[] { 0, 0 }, new[] { 0, 12 }, new[] { 0, 24 } })
			{
				for (int d = 0; d < 4; d++)
				{
					Assert.Equal(0, Level.mapLevel[l, at[0] + d / 2, at[1] + d % 2]);
				}
			}
		}
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6 }, Enumerable.Range(0, 26 * 26).Select(i => Level.mapLevel[0, i / 26, i % 26]).Distinct().OrderBy(v => v));
	}

	[Theory]
	[InlineData(1, 20)]
	[InlineData(2, 24)]
	[InlineData(3, 28)]
	public void EnemyCounterShowsOneIconPerEnemyOfTheDifficulty(int stateLevel, int icons)
	{
		PlayerPrefs.SetInt("state level", stateLevel);
		ControlAvatarEnemy counter = new GameObject("counter").AddComponent<ControlAvatarEnemy>();
		counter.avatarEnemy = EngineHost.NewPrefab("avatar");
		counter.nullAvatarEnemy = EngineHost.NewPrefab("null avatar");
		counter.Start();
		Assert.Equal(icons, counter.transform.Cast<Transform>().Count());
	}

	[Fact]
	public void HomeMusicPlaysOnlyWhileTheSoundSettingIsOn()
	{
		AudioSource music = new GameObject("HomeScreenControl").AddComponent<AudioSource>();
		music.gameObject.AddComponent<HomeScreenControl>();
		PlayerPrefs.SetInt("State Sound", SoundManager.SOUND_OFF);
		HomeScreenControl.Instance.PlayMusic();
		Assert.False(music.isPlaying);
		PlayerPrefs.SetInt("State Sound", 0);
		HomeScreenControl.Instance.PlayMusic();
		Assert.True(music.isPlaying);
		HomeScreenControl.Instance.MuteMusic();
		Assert.False(music.isPlaying);
	}
}
