/*
 * In-game HUD that shows the current score and a count of gems picked up. From Start until it is
 * destroyed it listens for score updates and gem pickups, reading the score text from the current
 * level data and crediting each gem to the inventory.
 */
using System.Collections;
using Pelravel.Data;
using Pelravel.Inventory;
using Pelravel.Sounds;
using UnityEngine;
using UnityEngine.UI;

namespace Pelravel.Ui
{
    public class HudUi : UiScenePanel
    {
        [SerializeField] private UnityEngine.UI.Text scoreText;
        [SerializeField] private RectTransform gemBalanceDisplayer;
        [SerializeField] private UnityEngine.UI.Text gemBalanceText;
        private RectTransform scoreRect;
        private IEnumerator gemCoroutine;
        private int gemCount;

        private void Start()
        {
            DataEvents.OnUpdateScore += OnUpdateScore;
            Gems.OnGemCollect += OnGemCollect;
            scoreRect = scoreText.GetComponent<RectTransform>();
            UpdateContent();
        }

        private void OnGemCollect()
        {
            // Each pickup gives one unit of the store currency item and plays the point sound.
            Inventory.Inventory.GiveItem(Inventory.Inventory.StoreAssets.CurrencyId, 1);
            // gemCount starts at zero for each HUD, so the text shows the gems collected since
            // then, not the full balance.
            gemCount++;
            gemBalanceText.text = gemCount.ToString();
            Sound.Play(Sounds.SoundType.Point);
        }

        private void OnUpdateScore(LevelData obj)
        {
            // Score updates that arrive before the game has started are ignored.
            if (!Game.IsStarted) return;

            scoreText.text = Data.Data.Level.Current.Score.Current.ToString();
        }

        public override void Show()
        {
            base.Show();
        }

        public override void Hide()
        {
            base.Hide();
        }

        public void UpdateContent(System.Action action = null)
        {
            scoreText.text = Data.Data.Level.Current.Score.Current.ToString();
        }

        private void OnDestroy()
        {
            DataEvents.OnUpdateScore -= OnUpdateScore;
            Gems.OnGemCollect -= OnGemCollect;
        }
    }
}
