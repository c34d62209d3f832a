using System;
using UnityEngine;
using UnityEngine.UI;

namespace Elnovex
{
    public class PopupManager : MonoBehaviour {

        public static PopupManager instance;
        public GameObject popup;
        public Text message;
        public Text[] buttons;

        Action<int> onResponse;

        void Awake () {
            instance = this;
        }

        public void ShowPopup(string text, string button, Action<int> callback)
        {
            ShowPopup(text, button, null, callback);
        }

        /// <summary>
        /// Shows the popup; the second button is hidden when button2 is null.
        /// </summary>
        public void ShowPopup(string text, string button1, string button2, Action<int> callback)
        {
            message.text = text;
            buttons[0].text = button1;
            buttons[1].text = button2;
            buttons[1].gameObject.SetActive(button2 != null);
            onResponse = callback;
            popup.SetActive(true);
        }

        /// <summary>
        /// Called by the popup's buttons with their index, 0 for the first and 1 for the second.
        /// </summary>
        public void ButtonPressed(int index)
        {
            popup.SetActive(false);
            onResponse(index);
        }
    }
}
