using System;
using UnityEngine;

namespace FenvaDex.Union
{
    /// <summary>
    /// Prompt of the SDK demo: shows a message, then runs the optional close action.
    /// </summary>
    public class PromptManager
    {
        public static readonly PromptManager Instance = new PromptManager();

        public string lastPrompt { get; private set; }

        public void Show(string msg, Action onClose)
        {
            lastPrompt = msg;
            Debug.Log("Prompt: " + msg);
            onClose?.Invoke();
        }
    }
}
