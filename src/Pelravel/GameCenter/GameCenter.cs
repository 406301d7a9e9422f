/*
 * Connects game events to the social platform: it reports achievement progress and leaderboard
 * scores, and handles sign-in. A static self reference lets the static methods reach the
 * inspector-configured levels array, so Awake must run before any of them is called. Start
 * activates Play Games, subscribes to the authentication, score and game-state events, and signs
 * in automatically when the remembered status allows it. After a successful sign-in, optional
 * passes report every level's achievements and best scores. The levels, including achievement
 * completion, are loaded from a data file in Awake and written back on quit.
 */
using System;
using System.Runtime.InteropServices;
using GooglePlayGames;
using Pelravel.Data;
using Pelravel.Modals;
using Pelravel.Utility;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace Pelravel.GameCenter
{
    using Social = UnityEngine.Social;

    public class GameCenter : MonoBehaviour
    {
        /// <summary>
        /// Location passed to DataFile for loading and saving the levels array.
        /// </summary>
        private string fileDirectory = "/Resources/";
        private string fileName = "game_center_data";

        /// <summary>
        /// Used only until a sign-in attempt has finished; after that the value stored in
        /// PlayerPrefs wins (see GetRememberAuthStatus).
        /// </summary>
        [Space, SerializeField,
         Tooltip(
             "Remember = Authenticate automatically on every game start. If once failed to authenticate then it will not authenticate automatically again.\n\nForget = Do not authenticate automatically until any success authentication. ")]
        private RememberStatus rememberAuthentication;

        [Header("When achievement will be unlocked?"), SerializeField]
        private AchievementUnlockPeriod achievementUnlockPeriod = AchievementUnlockPeriod.OnUpdateScore;

        /// <summary>
        /// When set, a successful sign-in reports achievements for every saved level;
        /// reportBestScore likewise pushes every level's best score.
        /// </summary>
        [Header("Action After Authenticate"), SerializeField]
        private bool reportProgress;

        [SerializeField] private bool reportBestScore;

        /// <summary>
        /// Every lookup indexes this array directly by a level's LevelNo, so LevelNo must be a
        /// zero-based position in it.
        /// </summary>
        [Space, SerializeField] private Level[] levels;

        [DllImport("__Internal")]
        private static extern void _ReportAchievement(string achievementID, float progress,
            bool showsCompletionBanner);

        private static GameCenter self;

        private const string REMEMBER_AUTH = "remember_auth";

        private void Awake()
        {
            // Only the first instance becomes self; a later instance still calls Load, which
            // writes into self's levels.
            if (self == null)
            {
                self = this;
            }

            Load();
        }

        private void Start()
        {
            // Activation must come before AutoAuthenticate so that Social calls go through Play
            // Games.
            PlayGamesPlatform.Activate();
            GameCenterEvents.OnAuthentication += OnAuthenticationGameCenter;
            DataEvents.OnUpdateScore += OnUpdateScore;
            Game.OnGameStateChange += OnGameStateChange;
            AutoAuthenticate();
        }

        public static Level[] Levels => self.levels;

        public static bool Authenticated => Social.localUser.authenticated;

        private void OnGameStateChange(GameState gameState)
        {
            if (gameState == GameState.End)
            {
                // Reports every milestone the best score has reached, not only the latest one.
                if (achievementUnlockPeriod == AchievementUnlockPeriod.AfterCompleteTheLevel)
                {
                    UnlockAchievements(Data.Data.Level.Current);
                }

                // Runs for either unlock period and pushes the level's best score, not the score
                // of this run.
                ReportScore(Data.Data.Level.Current.LevelNo, Data.Data.Level.Current.Score.Best,
                    success => { });
            }
        }

        private void OnUpdateScore(LevelData levelData)
        {
            if (achievementUnlockPeriod == AchievementUnlockPeriod.OnUpdateScore)
            {
                // Uses the running score, so an achievement is reported as soon as
                // Level.AchievementExists matches it, before the level ends.
                ReportProgress(levelData.LevelNo, levelData.Score.Current);
            }
        }

        private void UnlockAchievements(LevelData levelData)
        {
            if (levels.Length == 0)
                return;

            Achievement[] achievements = levels[levelData.LevelNo].Achievements;

            // Example: with milestones 10, 20 and 30 and a best score of 25, milestones 10 and 20
            // are reported; 30 waits for a higher best.
            for (int i = 0; i < achievements.Length; i++)
            {
                if (achievements[i].Milestone <= levelData.Score.Best)
                {
                    ReportProgress(levelData.LevelNo, achievements[i].Milestone);
                }
            }
        }

        /// <summary>
        /// Does nothing when the player is already signed in, and then neither callback runs.
        /// Otherwise the result is broadcast through OnAuthentication before the matching callback,
        /// so OnAuthenticationGameCenter re-enables clicks and runs the post-sign-in passes first.
        /// </summary>
        public static void Authenticate(Action successAction, Action failedAction, bool raiseAuthenticationEvent = true)
        {
            if (!Social.localUser.authenticated)
                Social.localUser.Authenticate(success =>
                {
                    GameCenterEvents.OnAuthentication(success);
                    if (success)
                    {
                        if (successAction != null) successAction.Invoke();
                    }
                    else
                    {
                        if (failedAction != null) failedAction.Invoke();
                    }
                });
        }


        public static void ReportProgress(int level, int value)
        {
            // Reports 100 percent at once, so an achievement unlocks outright, and achievements
            // already completed are skipped. Completion is recorded only after the platform
            // confirms it, while OnAchievementComplete fires on both success and failure.
            if (self.levels.Length > 0 && self.levels[level].AchievementExists(value, out Achievement achievement) &&
                achievement.Completed == false)
            {
                Social.ReportProgress(achievement.Id, 100.0f, complete =>
                {
                    if (complete)
                    {
                        achievement.Complete(true);
                    }

                    GameCenterEvents.OnAchievementComplete(complete, achievement);
                });
            }
        }

        public static void ReportScore(int level, long score, Action<bool> callback)
        {
            // Skipped silently when signed out or when no levels are configured; the callback is
            // then never called.
            if (Social.localUser.authenticated && self.levels.Length > 0)
            {
                Social.ReportScore(score, self.levels[level].Leaderboard.Id, callback);
            }
        }

        private void OnAuthenticationGameCenter(bool success)
        {
            // Re-enables the taps that GameCenterButton disabled while it waited for sign-in.
            Ui.Ui.EligibleForClick = true;
            if (!success)
            {
                Modal.ShowModal(ModalType.DefaultModal, new DefaultModalOptions()
                {
                    animateModalBox = true,
                    bodyText = Locale.Locale.Translate("there_was_a_problem_connection_to_the_network"),
                    buttonOptions = new ButtonOptions()
                    {
                        positiveButtonText = Locale.Locale.Translate("ok")
                    },
                    icon = DefaultModalIconType.Failed,
                });
            }
            else
            {
                if (reportProgress)
                {
                    UnlockAllAchievementsAfterAuthenticate();
                }

                if (reportBestScore)
                {
                    ReportBestScoreAfterAuthenticate();
                }
            }

            // A failure stores Forget, which stops AutoAuthenticate on later launches until a
            // manual sign-in succeeds.
            RememberAuthStatus(success ? RememberStatus.Remember : RememberStatus.Forget);
        }

        private void ReportBestScoreAfterAuthenticate()
        {
            //Report all level best score to leader board
            for (int i = 0; i < Data.Data.Level.AllLevels.Count; i++)
            {
                ReportScore(Data.Data.Level[i].LevelNo, Data.Data.Level[i].Score.Best,
                    isSuccess => { });
            }
        }

        private void UnlockAllAchievementsAfterAuthenticate()
        {
            for (int i = 0; i < Data.Data.Level.AllLevels.Count; i++)
            {
                UnlockAchievements(Data.Data.Level[i]);
            }
        }

        private void AutoAuthenticate()
        {
            RememberStatus rememberAuthStatus = GetRememberAuthStatus();
            if (rememberAuthStatus == RememberStatus.Remember)
            {
                Authenticate(null, null);
            }
        }

        private void RememberAuthStatus(RememberStatus authStatus)
        {
            PlayerPrefs.SetInt(REMEMBER_AUTH, (int) authStatus);
        }

        private RememberStatus GetRememberAuthStatus()
        {
            // A value stored by an earlier attempt overrides the inspector default.
            if (PlayerPrefs.HasKey(REMEMBER_AUTH))
            {
                return (RememberStatus) PlayerPrefs.GetInt(REMEMBER_AUTH);
            }

            return rememberAuthentication;
        }

        private void OnDestroy()
        {
            // Removes the handlers from the static events so they stop calling into a destroyed
            // component.
            GameCenterEvents.OnAuthentication -= OnAuthenticationGameCenter;
            DataEvents.OnUpdateScore -= OnUpdateScore;
            Game.OnGameStateChange -= OnGameStateChange;
        }

        private void OnApplicationQuit()
        {
            // Persists the achievement completion flags set during play.
            Save();
        }

        private static void Load()
        {
            // If the load fails, the inspector-configured levels stay in place.
            if (DataFile.Load(self.fileDirectory, self.fileName, out SerializeGameCenterData data))
            {
                self.levels = data.levels;
            }
        }

        private static void Save()
        {
            SerializeGameCenterData data = new SerializeGameCenterData();
            data.levels = self.levels;

            DataFile.Save(self.fileDirectory, self.fileName, data);
        }
    }

    [Serializable]
    internal class SerializeGameCenterData
    {
        public Level[] levels;
    }
}
