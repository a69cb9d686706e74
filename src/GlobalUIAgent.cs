/*
 * Becomes the static singleton in Awake, records one-time flags in PlayerPrefs, and shows or hides
 * menu objects.
 */
using UnityEngine;

public class GlobalUIAgent : MonoBehaviour {

    public static GlobalUIAgent instance;

    private void Awake() {
        instance = this;
    }

    public void OnShowSalePopup() {
        PlayerPrefs.SetInt("shown_first_sale_popup", 1);
    }

    public void OnShowEventPopup() {
        PlayerPrefs.SetInt("shown_event_promotion_popup", 1);
    }

    public void OnMovedToPlayerManagingPanel() {
        PlayerPrefs.SetInt("moved_to_player_managing_panel", 1);
    }

    /// <summary>
    /// Activation comes before OnActivateMenu, and OnCloseMenu comes before deactivation, so both
    /// handlers run while the menu is active.
    /// </summary>
    public void OpenMenu(GameObject menu) {
        menu.SetActive(true);
        menu.SendMessage("OnActivateMenu");
    }

    public void CloseMenu(GameObject menu) {
        menu.SendMessage("OnCloseMenu");
        menu.SetActive(false);
    }
}
