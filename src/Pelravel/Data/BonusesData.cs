using System;

namespace Pelravel.Data
{
    /// <summary>
    /// Free-gem claims: how many so far and when the last one was.
    /// </summary>
    [Serializable]
    public class BonusesData
    {
        public int TotalFreeCoinAquire { get; private set; }

        public DateTime LastFreeCoinAquire { get; private set; }

        public void AquireFreeCoin(DateTime time)
        {
            TotalFreeCoinAquire++;
            LastFreeCoinAquire = time;
            Data.Save();
        }
    }
}
