/*
 * Shows a randomly chosen promotional banner when the menu is activated and, on click, opens the
 * store page for the app tied to that banner, then closes. The choice is kept in _current_event so
 * the click handler can map it to a bundle identifier through the same enum. A delayed action can
 * arrive through the messenger, and closing runs it once before asking the popup manager for any
 * reserved popup.
 */
using System;
using UnityEngine;

public class Menu_EventPromotionPopup : MonoBehaviour {

    public UITexture _texture_event;
    public TweenRotation _tween_rot;
    public TweenPosition _tween_pos;

    /// <summary>
    /// Set through the messenger, then invoked at most once per assignment by OnCloseMenu, which
    /// clears it afterwards.
    /// </summary>
    public System.Action _function;

    // Private Variables
    EventCompany _current_event = EventCompany.None;
    string _url_for_event;

    private enum EventCompany {
        None = -1,
        Dreamplay,
        GolfTrix,
        Bloomy2,
    }

    private void Awake()
    {
        // Removed in OnDestroy with the same key and handler, so the subscription ends with this
        // component.
        WhaleBird.Messenger<System.Action>.AddListener("update_event_promotion_popup_delayed_func", UpdateEventPromotionPopupDelayedFunction);
    }
    private void OnDestroy()
    {
        WhaleBird.Messenger<System.Action>.RemoveListener("update_event_promotion_popup_delayed_func", UpdateEventPromotionPopupDelayedFunction);
    }
    private void UpdateEventPromotionPopupDelayedFunction(System.Action delayed_func)
    {
        _function = delayed_func;   
    }

    public void OnActivateMenu()
    {
        SaveDisplayedEventPromotionPopup();
        SelectEventAndShowEvent();
        StartTweenPanel();
    }

    private void SaveDisplayedEventPromotionPopup()
    {
        GlobalUIAgent.instance.OnShowEventPopup();
    }

    private void SelectEventAndShowEvent()
    {
        // The integer overload excludes the upper bound, so this yields 0, 1 or 2, the three
        // members after None; for example 2 casts to the third one.
        _current_event = (EventCompany)UnityEngine.Random.Range(0, 3);
        ShowEventTexture(_current_event);
    }

    private void ShowEventTexture(EventCompany current_event)
    {
        _texture_event.mainTexture = Resources.Load(GetTexturePath(current_event)) as Texture2D;
    }

    private string GetTexturePath(EventCompany current_event)
    {
        switch (current_event)
        {
            case EventCompany.Bloomy2:
                return "01_ui/15_popup_image/banner_bloomy2";
            case EventCompany.Dreamplay:
                return "01_ui/15_popup_image/banner_dreamplay";
            case EventCompany.GolfTrix:
                return "01_ui/15_popup_image/banner_golftrix";
            default:
                return string.Empty;
        }
    }

    private string GetBundleIdentifierForEvent(EventCompany current_event)
    {
        switch (current_event)
        {
            case EventCompany.Bloomy2:
                return "com.Bicore.Bloomy2";
            case EventCompany.Dreamplay:
                return "com.dreamplay.dynastyconquest.google";
            case EventCompany.GolfTrix:
                return "com.Ludus501.GolfTrix";
            default:
                return string.Empty;
        }
    }

    private void StartTweenPanel()
    {
        // Resetting first makes each activation replay the slide and spin from the start instead
        // of staying at the end state.
        _tween_pos.ResetToBeginning();
        _tween_rot.ResetToBeginning();

        _tween_pos.PlayForward();
        _tween_rot.PlayForward();
    }

	public void OnCloseMenu()
    {
        // Clearing after the call keeps a second close from repeating the action.
        if (_function != null)
        {
            _function();
            _function = null;
        }

        PopupManager.instance.ShowPopUpReserved();		
	}

    void Start()
    {
        
    }

	void Update()
    {
		
	}

	public void OnClick_MoveToEventWebPage()
    {
        string bundle_identifier = GetBundleIdentifierForEvent(_current_event);

        Action open_market_intent = () =>
        {
            // If opening the market scheme throws, the same identifier is retried as a Google Play
            // web URL.
            try {
                Application.OpenURL(string.Format("market://details?id={0}", bundle_identifier));
            }
            catch(Exception) {
                Application.OpenURL(string.Format("https://play.google.com/store/apps/details?id={0}", bundle_identifier));
            }
        };

        open_market_intent();



        ClosePanel();
    }



	public void OnClick_ClosePanel()
    {
        ClosePanel();
    }

    private void ClosePanel()
    {
        GlobalUIAgent.instance.CloseMenu(this.gameObject);
    }
}
