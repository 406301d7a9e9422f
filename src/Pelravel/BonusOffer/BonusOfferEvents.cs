/*
 * A static free-coin event with an int; its empty default allows raising unsubscribed.
 */
using System;

namespace Pelravel.BonusOffer
{
    public class BonusOfferEvents
    {
        public static Action<int> OnGiveFreeCoin = (a) => { };
    }
}
