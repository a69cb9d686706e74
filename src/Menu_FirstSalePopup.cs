/*
 * Plays an entry animation for the first-sale popup and records that it was shown, then either
 * just closes or, from the buy button, marks the move to player management, closes and broadcasts
 * a message for it. A delayed action received through the messenger is run once on close, before
 * the reserved popup is shown.
 */
using System;
using UnityEngine;
using WhaleBird.Shared;

public class Menu_FirstSalePopup : MonoBehaviour {

    public TweenRotation _tween_rot;
    public TweenPosition _tween_pos;

    public System.Action _function;

    private void Awake()
    {
        WhaleBird.Messenger<System.Action>.AddListener("update_first_sale_popup_delayed_func", UpdateFirstSalePopupDelayedFunction);
    }
    private void OnDestroy() {
        WhaleBird.Messenger<System.Action>.RemoveListener("update_first_sale_popup_delayed_func", UpdateFirstSalePopupDelayedFunction);
    }
    private void UpdateFirstSalePopupDelayedFunction(System.Action delayed_func) {
        _function = delayed_func;   
    }

    public void OnActivateMenu() {
        SaveDisplayedFirstSalePopup();
        StartTweenPanel();
    }

    private void SaveDisplayedFirstSalePopup() {
        GlobalUIAgent.instance.OnShowSalePopup();
    }

    private void StartTweenPanel() {
        _tween_pos.ResetToBeginning();
        _tween_rot.ResetToBeginning();

        _tween_pos.PlayForward();
        _tween_rot.PlayForward();
    }

    public void OnCloseMenu() {
        if (_function != null) {
            _function();
            _function = null;
        }

        PopupManager.instance.ShowPopUpReserved();
    }

    void Start(){}
	void Update(){}

	/// <summary>
	/// The close request comes before the broadcast, so listeners react after this menu has been
	/// asked to close.
	/// </summary>
	public void OnClick_MoveToBuyPlayer() {
        GlobalUIAgent.instance.OnMovedToPlayerManagingPanel();
        ClosePanel();
        WhaleBird.Messenger.Broadcast("momve_to_player_manager");
    }

	public void OnClick_ClosePanel() {
        ClosePanel();	
    }

    private void ClosePanel()
    {
        GlobalUIAgent.instance.CloseMenu(this.gameObject);
    }
}
