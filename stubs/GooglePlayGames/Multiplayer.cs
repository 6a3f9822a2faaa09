// Stand-in for the Google Play Games plug-in's multiplayer types (not available here): empty, for the game's delegates.
namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation
	{
	}

	public class TurnBasedMatch
	{
	}
}
