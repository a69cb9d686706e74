/*
 * Queues popups and opens the oldest through GlobalUIAgent.instance on each ShowPopUpReserved
 * call; an empty queue does nothing, and a popup reserved twice opens once per reservation.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupManager : MonoBehaviour {

    public static PopupManager instance;

    Queue<GameObject> _reserved_popups = new Queue<GameObject>();

    private void Awake() {
        instance = this;
    }

    public void ReservePopUp(GameObject popup) {
        _reserved_popups.Enqueue(popup);
    }

    public void ShowPopUpReserved() {
        if (_reserved_popups.Count > 0) {
            GlobalUIAgent.instance.OpenMenu(_reserved_popups.Dequeue());
        }
    }
}
