/*
 * Names three usage policies; an unset value defaults to OneTime, numbered zero.
 */
namespace Pelravel.Social
{
    public enum SocialSeriveUsagePolicy
    {
        OneTime,
        Unlimited,
        FairUsage,
    }
}
