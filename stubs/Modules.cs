// Stand-in for the Unity modules that the scripts use.
using System;

namespace UnityEngine.SceneManagement
{
    // The scene is replaced when the next frame starts.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
        /// <summary>
        /// Unlike Unity, which returns an AsyncOperation, this stub returns nothing and loads
        /// exactly as LoadScene does.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) => LoadScene(sceneName);
    }
}

namespace UnityEngine.InputSystem
{
    public class InputAction(string name, string binding)
    {
        internal static readonly System.Collections.Generic.List<InputAction> enabled = new();
        public event Action<CallbackContext> performed;
        public void Enable() => enabled.Add(this);
        public void Disable() => enabled.Remove(this);

        internal void Press(KeyCode key)
        {
            if (binding == "<Keyboard>/" + key.ToString().ToLower())
                performed?.Invoke(default);
        }

        public struct CallbackContext { }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component { public readonly UnityEvent onClick = new(); }

    public class UnityEvent
    {
        event Action calls;
        public void AddListener(Action call) => calls += call;
        public void Invoke() => Engine.Safe(calls);
    }
}

namespace TMPro
{
    public class TextMeshPro : UnityEngine.Component { public string text; }
}
