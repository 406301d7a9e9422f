namespace Pelravel.Sounds
{
    /// <summary>
    /// A default-initialised field starts at Sound, not Mute.
    /// </summary>
    public enum SoundMode
    {
        Sound,
        Mute,
    }
}
