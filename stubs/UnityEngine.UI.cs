// Stand-in for Unity's UI: a checkbox and a text.
using System;

namespace UnityEngine.UI;

public class Toggle : MonoBehaviour
{
    private bool on;

    public ToggleEvent onValueChanged { get; } = new();

    public bool isOn
    {
        get => on;
        set
        {
            if (on != value)
            {
                onValueChanged.listeners?.Invoke(on = value);
            }
        }
    }

    public class ToggleEvent
    {
        internal Action<bool> listeners;

        /// <summary>
        /// Listeners here can never be removed, unlike Unity's event, which has RemoveListener.
        /// </summary>
        public void AddListener(Action<bool> call) => listeners += call;
    }
}

public class Text : MonoBehaviour
{
    public string text;
}
