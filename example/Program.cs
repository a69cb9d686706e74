/*
 * Builds a scene with the UI agent, the popup manager and two hidden popups. It then turns each
 * console line into one call on a popup, and prints both popups' state and the event banner, or
 * usage when a line is rejected. The tests reuse BuildScene and reach the popups through the
 * static fields.
 */
using System;
using UnityEngine;
using WhaleBird;

public static class Program {

    public static Menu_FirstSalePopup _sale;
    public static Menu_EventPromotionPopup _event;

    public static void BuildScene() {
        // AddComponent runs Awake at once, so these two lines set GlobalUIAgent.instance and
        // PopupManager.instance, which the open and reserve commands rely on.
        new GameObject().AddComponent<GlobalUIAgent>();
        new GameObject().AddComponent<PopupManager>();
        GameObject sale = new GameObject();
        _sale = sale.AddComponent<Menu_FirstSalePopup>();
        _sale._tween_pos = sale.AddComponent<TweenPosition>();
        _sale._tween_rot = sale.AddComponent<TweenRotation>();
        GameObject promotion = new GameObject();
        _event = promotion.AddComponent<Menu_EventPromotionPopup>();
        _event._tween_pos = promotion.AddComponent<TweenPosition>();
        _event._tween_rot = promotion.AddComponent<TweenRotation>();
        _event._texture_event = promotion.AddComponent<UITexture>();
        sale.SetActive(false);
        promotion.SetActive(false);
    }

    public static void Main() {
        BuildScene();
        Messenger.AddListener("momve_to_player_manager", () => Console.WriteLine("player manager asked"));
        string line;
        while ((line = Console.ReadLine()) != null) {
            // Splitting into at most three words keeps the spaces in the third, so "queue sale hi
            // there" gives queue, sale and "hi there".
            if (Run(line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries))) {
                Texture banner = _event._texture_event.mainTexture;
                Console.WriteLine("sale active=" + _sale.gameObject.activeSelf);
                Console.WriteLine("event active=" + _event.gameObject.activeSelf + " banner=" + (banner == null ? "none" : banner.name));
            } else {
                Console.WriteLine("usage: open|reserve|destroy POPUP, queue POPUP TEXT, click POPUP METHOD; POPUP: sale|event");
            }
        }
    }

    static bool Run(string[] words) {
        if (words.Length < 2 || (words[1] != "sale" && words[1] != "event")) {
            return false;
        }
        bool sale = words[1] == "sale";
        GameObject popup = sale ? _sale.gameObject : _event.gameObject;
        if (words[0] == "open") {
            GlobalUIAgent.instance.OpenMenu(popup);
        } else if (words[0] == "reserve") {
            PopupManager.instance.ReservePopUp(popup);
        } else if (words[0] == "destroy") {
            UnityEngine.Object.Destroy(popup);
        } else if (words.Length < 3) {
            return false;
        } else if (words[0] == "queue") {
            // Hands the popup's channel a callback, so "ran TEXT" prints only when whoever keeps
            // that callback invokes it, not here.
            Messenger<Action>.Broadcast(sale ? "update_first_sale_popup_delayed_func" : "update_event_promotion_popup_delayed_func", () => Console.WriteLine("ran " + words[2]));
        } else if (words[0] == "click") {
            popup.SendMessage(words[2]);
        } else {
            return false;
        }
        return true;
    }
}
