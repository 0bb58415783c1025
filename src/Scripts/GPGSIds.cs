/*
 * Holds the achievement and leaderboard ID constants handed to the Play Games calls; the menu uses
 * the ranking-points leaderboard both to show it and to submit scores.
 */
namespace Scripts{
	public static class GPGSIds{
		public const string achievement_amazing = "YOUR_ACHIEVEMENT_AMAZING_ID";
		public const string achievement_good_shooting = "YOUR_ACHIEVEMENT_GOOD_SHOOTING_ID";
		public const string leaderboard_ranking_points = "YOUR_LEADERBOARD_RANKING_POINTS_ID";
		public const string achievement_beginner =  "YOUR_ACHIEVEMENT_BEGINNER_ID";
		public const string achievement_prince_of_heaven = "YOUR_ACHIEVEMENT_PRINCE_OF_HEAVEN_ID";
		public const string achievement_it_looks_like_you_devote_to_this = "YOUR_ACHIEVEMENT_DEVOTE_ID";
	}
}
