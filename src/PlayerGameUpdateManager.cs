/*
 * Shows a one-time popup and reward for each listed game version. On awake it loads the player's
 * update profile and marks every listed version as seen for players with zero XP. Each time the
 * main menu is shown, it reduces the running version to major.minor. If that version is listed and
 * not yet seen, it queues the popup and marks the version seen. The reward is created only when
 * the player presses continue.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerGameUpdateManager : AutoSingleton<PlayerGameUpdateManager>  {

    // Using Dictionary instead of simple list in case we want to set specific rewards in the future for some game updates
    private Dictionary<string, string> _gameUpdateRewards = new Dictionary<string, string>() {
        { "3.0", "rewardGameUpdate3.0" }
    };
    /// <summary>
    /// Taken from the current player on awake. Its GameVersionSeen list is the only state this
    /// manager keeps.
    /// </summary>
    private PlayerGameUpdateProfile _gameUpdateProfile;

    protected override void OnAwake() {
        _gameUpdateProfile = Player.Current.GameUpdate;

        // New players have nothing to catch up on: every update is marked as already seen
        if (Player.Current.Progress.GetXP() == 0) {
            foreach (string gameVersion in _gameUpdateRewards.Keys) {
                SetVersionSeen(gameVersion);
            }
        }

        // Kept across scene loads so the main-menu handler stays subscribed.
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable() {
        GameEvents.MainMenuShownEvent += OnMainMenuShown;
    }

    void OnDisable() {
        GameEvents.MainMenuShownEvent -= OnMainMenuShown;
    }

    private void OnMainMenuShown() {
        string shortGameVersion = GetGameShortVersion();
        if (_gameUpdateRewards.ContainsKey (shortGameVersion) &&
            !HasSeenVersion(shortGameVersion)) {
            ShowMessageAndGiveRewards(shortGameVersion, _gameUpdateRewards[shortGameVersion]); // Show "new stuff in game" notification
            // The version is marked seen as soon as the popup is queued, so later main-menu visits
            // do not queue it again.
            SetVersionSeen(shortGameVersion);
        }
    }

    private string GetGameShortVersion() {
        string[] longGameVersionSplit = GameVersion.VERSION.Split ('.');
        // Keeps the first two dot-separated parts, so 3.0.5 gives 3.0. VERSION needs at least one
        // dot.
        return string.Format ("{0}.{1}", longGameVersionSplit[0], longGameVersionSplit[1]);
    }

    private void ShowMessageAndGiveRewards(string gameVersion, string rewardId) {
        // On continue, the popup is popped first, then the reward is created and the redeemed
        // event is raised.
        System.Action onSuccessDelegate = () => {
            AutoSingleton<PopupManager>.Instance.Pop();
            IReward reward = RewardFactory.Create (rewardId, new EventContextIncomeGameUpdateReward());
            GameEvents.OnGameUpdateRewardRedeemed (reward);
        };

        // Keys follow the version string. Version 3.0 uses txt_popupGameUpdate3.0Title and
        // txt_popupGameUpdate3.0Message.
        string title = string.Format("txt_popupGameUpdate{0}Title", gameVersion);
        string message = string.Format("txt_popupGameUpdate{0}Message", gameVersion);

        Popup popup = PopupMessage.Create (title, new LocalizedText(message), "txt_popupContinue", onSuccessDelegate);
        AutoSingleton<PopupManager>.Instance.Push(popup, PopupPriority.normal);
    }

    private bool HasSeenVersion(string gameVersion) {
        return _gameUpdateProfile.GameVersionSeen.Contains(gameVersion);
    }

    private void SetVersionSeen(string gameVersion) {
        // The check keeps each version in the list only once.
        if (!HasSeenVersion(gameVersion)) {
            _gameUpdateProfile.GameVersionSeen.Add(gameVersion);
        }
    }
}
