/*
 * Two static registries map a message name to a combined delegate: Messenger<T> passes one
 * argument and keeps a separate dictionary for each T, while Messenger passes none. Listeners run
 * in the order they were added, and one added twice runs twice.
 */
using System;
using System.Collections.Generic;

namespace WhaleBird.Shared {
}

namespace WhaleBird {

    public static class Messenger<T> {
        static Dictionary<string, Action<T>> _listeners = new Dictionary<string, Action<T>>();

        public static void AddListener(string message, Action<T> listener) {
            // Adding to a missing entry works because null plus a delegate is that delegate;
            // removing the last listener leaves a null entry, which Broadcast skips.
            _listeners[message] = _listeners.GetValueOrDefault(message) + listener;
        }

        public static void RemoveListener(string message, Action<T> listener) {
            _listeners[message] = _listeners.GetValueOrDefault(message) - listener;
        }

        public static void Broadcast(string message, T argument) {
            _listeners.GetValueOrDefault(message)?.Invoke(argument);
        }
    }

    public static class Messenger {
        static Dictionary<string, Action> _listeners = new Dictionary<string, Action>();

        public static void AddListener(string message, Action listener) {
            _listeners[message] = _listeners.GetValueOrDefault(message) + listener;
        }

        public static void Broadcast(string message) {
            _listeners.GetValueOrDefault(message)?.Invoke();
        }
    }
}
