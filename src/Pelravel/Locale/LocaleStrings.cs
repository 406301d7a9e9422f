/*
 * String keys for localized UI text, held as constants. Each value is a lookup key rather than
 * display text, and several keys differ from their constant names: AVERAGE is "avg", SHARE_TITLE
 * is "shared_title", and TAP_TO_CHANGE_BLOCKZ is "tap_to_change_block".
 */
using UnityEngine;

namespace Pelravel.Locale
{
	public class LocaleStrings
	{
		public const string BUY_GEMS = "buy_gems";
		/// <summary>
		/// One comma-separated declaration holds all the remaining keys. A new key goes before the
		/// final semicolon, and the key before it needs a trailing comma.
		/// </summary>
		public const string CONGRATULATION = "congratulation",
		CANCEL = "cancel",
		YES = "yes",
		NO = "no",
		OOPS = "oops",
		OK = "ok",
		CHOOSE_BALL = "choose_ball",
		CHOOSE_LEVEL = "choose_level",
		DOWNLOAD_THIS_AMAZING_GAME = "download_this_amazing_game",
		GAME_PLAYED = "game_played",
		GEMS = "gems",
		MORE_GEMS_TO_UNLOCK = "more_gems_to_unlock_this_item",
		NETWORK_ERROR = "there_was_a_problem_connection_to_the_network",
		PURCHASE_ERROR = "there_was_a_problem_during_purchase",
		PURCHASE_SUCCESS = "successfully_purchased",
		PURCHASE_RESTORE_SUCCESS = "restored_all_items",
		PURCHASE_RESTORE_ERROR = "there_was_a_problem_during_restore_purchase",
		REMOVED_ALL_AD = "removed_all_ad",
		SCORE = "score",
		AVERAGE = "avg",
		BEST = "best",
		SHARE_TITLE = "shared_title",
		YOU_HAVE = "you_have",
		YOU_NEED = "you_need",
		RESUME = "resume",
		RESUME_GAME = "resume_game",
		LANGUAGE = "language",
		MORE_GAMES = "more_games",
		RATE_MODAL_TITLE = "rate",
		RATE_MODAL_BODY_TEXT = "if_you_like_this_game",
		STATS = "stats",
		BEST_SCORE = "best_score",
		SWIPE_DOWN_TO_FALL_BLOCKZ = "swipe_down_when_a_match_is_found",
		TOTAL_SCORE = "total_score",
		TIME_SPENT = "time_spent",
		TAP_TO_CHANGE_BLOCKZ = "tap_to_change_block",
		TUTORIAL = "tutorial",
		TAP_LEFT = "tap_to_steer_left",
		TAP_RIGHT = "tap_to_steer_right";
	}
}
