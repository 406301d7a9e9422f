/*
 * Turns text keys into English display strings from one fixed table built when the class is first
 * used; Translate is the single public entry, returning the table's text for a known key and the
 * key itself otherwise.
 */
using System.Collections.Generic;

namespace Pelravel.Locale
{
	/// <summary>
	/// English texts keyed as LocaleStrings; an unknown key is shown as it is.
	/// </summary>
	public static class Locale
	{
		/// <summary>
		/// Keys use the default ordinal, case-sensitive comparer, so "ok" finds "OK" but "OK" finds
		/// nothing; a key written twice in this initializer would make Add throw and the class fail
		/// to load.
		/// </summary>
		private static readonly Dictionary<string, string> english = new Dictionary<string, string>
		{
			{ "buy_gems", "Buy Gems" },
			{ "congratulation", "Congratulations!" },
			{ "cancel", "Cancel" },
			{ "yes", "Yes" },
			{ "no", "No" },
			{ "oops", "Oops!" },
			{ "ok", "OK" },
			{ "choose_ball", "Choose Ball" },
			{ "choose_level", "Choose Level" },
			{ "download_this_amazing_game", "Download this amazing game!" },
			{ "game_played", "Games Played" },
			{ "gems", "gems" },
			{ "more_gems_to_unlock_this_item", "more gems to unlock this item." },
			{ "there_was_a_problem_connection_to_the_network", "There was a problem connecting to the network." },
			{ "there_was_a_problem_during_purchase", "There was a problem during the purchase." },
			{ "successfully_purchased", "Successfully purchased!" },
			{ "restored_all_items", "All items restored." },
			{ "there_was_a_problem_during_restore_purchase", "There was a problem restoring your purchases." },
			{ "removed_all_ad", "All ads removed." },
			{ "score", "Score" },
			{ "avg", "Average" },
			{ "best", "Best" },
			{ "shared_title", "Share" },
			{ "you_have", "You have" },
			{ "you_need", "You need" },
			{ "resume", "Resume" },
			{ "resume_game", "Resume Game" },
			{ "language", "Language" },
			{ "more_games", "More Games" },
			{ "rate", "Rate Us" },
			{ "if_you_like_this_game", "If you like this game, please take a moment to rate it." },
			{ "stats", "Stats" },
			{ "best_score", "Best Score" },
			{ "swipe_down_when_a_match_is_found", "Swipe down when a match is found" },
			{ "total_score", "Total Score" },
			{ "time_spent", "Time Spent" },
			{ "tap_to_change_block", "Tap to change the block" },
			{ "tutorial", "Tutorial" },
			{ "tap_to_steer_left", "Tap to steer left" },
			{ "tap_to_steer_right", "Tap to steer right" },
		};

		public static string Translate(string key)
		{
			// A null key is tested first because TryGetValue throws on null, and it comes back as
			// null; for example Translate("avg") gives "Average" and Translate("unknown_key")
			// gives "unknown_key".
			return key != null && english.TryGetValue(key, out var text) ? text : key;
		}
	}
}
