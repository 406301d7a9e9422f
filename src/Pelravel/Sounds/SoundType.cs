namespace Pelravel.Sounds
{
    /// <summary>
    /// Unity stores enum fields as integers, so reordering remaps saved values.
    /// </summary>
    public enum SoundType
    {
        Background,
        Point,
        Button,
        BestScore,
    }
}
