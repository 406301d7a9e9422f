/*
 * Names a single social network, Facebook, which is therefore also the default value.
 */
namespace Pelravel.Social
{
    public enum SocialeNetwork
    {
        Facebook,
    }
}
