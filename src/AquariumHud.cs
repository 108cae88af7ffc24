/*
 * Keeps the aquarium screen's title in step with what was loaded and turns Escape into leaving the
 * aquarium. Handlers are hooked to static events while the component is enabled. A museum load
 * shows the world's name, and an aquarium load shows either the friend title or the aquarium id.
 * Escape quits through the aquarium manager unless loading is in progress or a popup is open.
 */
using UnityEngine;

public class AquariumHud : MonoBehaviour
{
	[SerializeField] private WidgetLocalizedText _title;

    private void OnEnable()
    {
        // Each subscription is paired with a removal in OnDisable, so a disabled or destroyed HUD
        // stops receiving the static events.
        SystemEvents.EscapeKeyPressedEvent += OnEscapeKeyPressed;
        GameEvents.FishbookAquariumLoadedEvent += OnMuseumLoaded;
        GameEvents.AquariumLoadedEvent += OnAquariumLoaded;
    }

    private void OnDisable()
    {
        SystemEvents.EscapeKeyPressedEvent -= OnEscapeKeyPressed;
        GameEvents.FishbookAquariumLoadedEvent -= OnMuseumLoaded;
        GameEvents.AquariumLoadedEvent -= OnAquariumLoaded;
    }

    void OnMuseumLoaded(WorldConfig world)
    {
        if (_title != null)
        {
            _title.SetTextId(world.GetName());
        }
    }

    void OnAquariumLoaded(AquariumProfile aquarium, bool isFriendsAquarium)
    {
        if (_title != null)
        {
            if(isFriendsAquarium)
            {
                // The friend's name comes from the current loading config; when that is not an
                // aquarium config or has no name, the generic friend text is used instead.
                LoadConfigAquarium cfg = AutoSingleton<LoadingManager>.Instance.GetCurrentConfig() as LoadConfigAquarium;
                if(cfg != null && !string.IsNullOrEmpty(cfg.FriendName))
                {
                    _title.SetText(new LocalizedText("txt_aquariumFriendTitle", cfg.FriendName));
                }
                else
                {
                    _title.SetText(new LocalizedText("txt_aquariumFriendTitle", new LocalizedText("txt_friend")));
                }
            }
            else
            {
                _title.SetText(new LocalizedText().Add(aquarium.Id));
            }
        }
    }

    public void OnEscapeKeyPressed()
    {
        if(AutoSingleton<LoadingManager>.Instance.IsLoading)
        {
            return;
        }

        // Escape only quits when no popups are open; otherwise PopupManager closes the top one.
        if(AutoSingleton<PopupManager>.Instance.Count <= 0)
        {
            Quit();
        }
    }

    public void Quit()
    {
        Singleton<AquariumManager>.Instance.Quit();
    }
}
