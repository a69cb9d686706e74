/*
 * Checks the popups against a fresh scene for each test, since xUnit builds a new instance per
 * test and the constructor calls BuildScene. Tests run one at a time because they share static
 * state, and PlayerPrefs values and Messenger listeners carry over from test to test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using WhaleBird;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PopupTests {

    public PopupTests() {
        Program.BuildScene();
    }

    /// <summary>
    /// Sets both tweens to finished and disabled first, so the assertions prove that opening reset
    /// them to 0 and enabled them again.
    /// </summary>
    static void OpenAndAssertTweensRestart(GameObject popup, UITweener position, UITweener rotation) {
        position.tweenFactor = rotation.tweenFactor = 1f;
        position.enabled = rotation.enabled = false;
        GlobalUIAgent.instance.OpenMenu(popup);
        Assert.Equal(0f, position.tweenFactor + rotation.tweenFactor);
        Assert.True(position.enabled && rotation.enabled);
    }

    [Fact]
    public void FirstSalePopupOpensAndCloses() {
        Menu_FirstSalePopup sale = Program._sale;
        PlayerPrefs.SetInt("shown_first_sale_popup", 0);
        OpenAndAssertTweensRestart(sale.gameObject, sale._tween_pos, sale._tween_rot);
        Assert.Equal(1, PlayerPrefs.GetInt("shown_first_sale_popup"));
        int earlier = 0, later = 0;
        // Two callbacks are queued. The test expects the later one to replace the earlier and run
        // once, though the panel closes twice, and expects closing to open the reserved event
        // popup.
        Messenger<Action>.Broadcast("update_first_sale_popup_delayed_func", () => earlier++);
        Messenger<Action>.Broadcast("update_first_sale_popup_delayed_func", () => later++);
        PopupManager.instance.ReservePopUp(Program._event.gameObject);
        sale.OnClick_ClosePanel();
        sale.OnClick_ClosePanel();
        Assert.Equal(0, earlier);
        Assert.Equal(1, later);
        Assert.False(sale.gameObject.activeSelf);
        Assert.True(Program._event.gameObject.activeSelf);
    }

    [Fact]
    public void BuyPlayerClosesBeforeAskingForPlayerManager() {
        Menu_FirstSalePopup sale = Program._sale;
        GlobalUIAgent.instance.OpenMenu(sale.gameObject);
        bool? closed_when_asked = null;
        // The non-generic Messenger has no RemoveListener, so this listener stays for the rest of
        // the run; null left in closed_when_asked means it never ran, and that fails Assert.True.
        Messenger.AddListener("momve_to_player_manager", () => closed_when_asked = !sale.gameObject.activeSelf);
        sale.OnClick_MoveToBuyPlayer();
        Assert.Equal(1, PlayerPrefs.GetInt("moved_to_player_managing_panel"));
        Assert.True(closed_when_asked);
    }

    [Fact]
    public void EventPopupShowsABannerAndOpensItsStorePage() {
        Menu_EventPromotionPopup promotion = Program._event;
        HashSet<string> shown = new HashSet<string>();
        int ran = 0;
        PlayerPrefs.SetInt("shown_event_promotion_popup", 0);
        // Each round queues a new callback, opens the popup and leaves through the store link. It
        // expects the callback to have run by then (ran equals i) and the popup to be closed, and
        // three distinct banners must appear over the 40 rounds.
        for (int i = 1; i <= 40; i++) {
            Messenger<Action>.Broadcast("update_event_promotion_popup_delayed_func", () => ran++);
            OpenAndAssertTweensRestart(promotion.gameObject, promotion._tween_pos, promotion._tween_rot);
            string banner = promotion._texture_event.mainTexture.name;
            shown.Add(banner);
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            promotion.OnClick_MoveToEventWebPage();
            Assert.StartsWith("OpenURL market://details?id=", output.ToString());
            // The banner name, minus its first seven characters, must appear in the URL, ignoring
            // case.
            Assert.Contains(banner.Substring(7), output.ToString(), StringComparison.OrdinalIgnoreCase);
            Assert.Equal(i, ran);
            Assert.False(promotion.gameObject.activeSelf);
        }
        Assert.Equal(3, shown.Count);
        Assert.Equal(1, PlayerPrefs.GetInt("shown_event_promotion_popup"));
        // Opening and closing with nothing newly queued must not run the last callback again, so
        // ran stays 40.
        GlobalUIAgent.instance.OpenMenu(promotion.gameObject);
        promotion.OnClick_ClosePanel();
        Assert.Equal(40, ran);
        Assert.False(promotion.gameObject.activeSelf);
    }

    [Fact]
    public void DestroyedPopupsNoLongerListen() {
        UnityEngine.Object.Destroy(Program._sale.gameObject);
        UnityEngine.Object.Destroy(Program._event.gameObject);
        Messenger<Action>.Broadcast("update_first_sale_popup_delayed_func", () => { });
        Messenger<Action>.Broadcast("update_event_promotion_popup_delayed_func", () => { });
        Assert.Null(Program._sale._function);
        Assert.Null(Program._event._function);
    }
}
