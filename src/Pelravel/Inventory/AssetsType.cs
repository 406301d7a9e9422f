/*
 * The two kinds of store items Inventory sells for gems: levels and balls.
 */
namespace Pelravel.Inventory
{
    public enum AssetsType
    {
        Level,
        Ball
    }
}
