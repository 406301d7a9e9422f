/*
 * String ids for purchasable and unlockable items, held as compile-time constants: an ad-removal
 * product, thirteen ball ids, a gem currency id with three gem pack ids, and three level ids.
 */
using UnityEngine;

namespace Pelravel.Inventory
{
	public class InventoryAssetsId
	{
		/// <summary>
		/// Ends in a dot, so it reads as a prefix for an item id; nothing in this class joins the
		/// two.
		/// </summary>
		public const string BUILD_ID = "com.thecyravan.blocktheball.";
		public const string REMOVE_AD = "adremove";

		public const string BALL_1 = "ball_1";
		public const string BALL_2 = "ball_2";
		public const string BALL_3 = "ball_3";
		public const string BALL_4 = "ball_4";

		public const string BALL_5 = "ball_5";
		public const string BALL_6 = "ball_6";
		public const string BALL_7 = "ball_7";
		public const string BALL_8 = "ball_8";

		public const string BALL_9 = "ball_9";
		public const string BALL_10 = "ball_10";
		public const string BALL_11 = "ball_11";
		public const string BALL_12 = "ball_12";
		public const string BALL_13 = "ball_13";

		/// <summary>
		/// The currency id has a different form from the pack ids that follow, so the two groups
		/// cannot be confused.
		/// </summary>
		public const string CURRENCY_GEM = "gems_currency_item_id";
		public const string GEMS_250 = "gems250";
		public const string GEMS_550 = "gems550";
		public const string GEMS_900 = "gems900";

		public const string LEVEL_1 = "level_1";
		public const string LEVEL_2 = "level_2";
		public const string LEVEL_3 = "level_3";
	}
}
