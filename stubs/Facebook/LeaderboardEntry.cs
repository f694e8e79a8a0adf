// Stand-in for the Facebook layer's leaderboard row, which cannot be had here: not Facebook's code.
namespace Facebook
{
	public class LeaderboardEntry
	{
		public string Id;
		public float Score;
	}
}
