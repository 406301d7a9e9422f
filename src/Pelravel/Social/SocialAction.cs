/*
 * Names three social actions; an unset value defaults to Share, numbered zero.
 */
namespace Pelravel.Social
{
    public enum SocialAction
    {
        Share,
        Invite,
        Like,
    }
}
