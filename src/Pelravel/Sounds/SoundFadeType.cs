namespace Pelravel.Sounds
{
    /// <summary>
    /// No member is explicitly numbered, so In is zero by default.
    /// </summary>
    public enum SoundFadeType
    {
        In,
        Out,
    }
}
