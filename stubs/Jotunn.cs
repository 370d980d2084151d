// Stand-in for the Jotunn modding library: its log, network attribute, GUI and prefab managers.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Jotunn
{
    public static class Logger
    {
        public static void LogInfo(object data) => Console.WriteLine("[Info: Jotunn] " + data);
    }
}

namespace Jotunn.Utils
{
    public enum CompatibilityLevel
    {
        EveryoneMustHaveMod
    }

    public enum VersionStrictness
    {
        Minor
    }

    public class NetworkCompatibilityAttribute(CompatibilityLevel level, VersionStrictness strictness) : Attribute;
}

namespace Jotunn.Managers
{
    public class GUIManager
    {
        public static GUIManager Instance { get; } = new();
        public Font AveriaSerifBold { get; } = new();
        public Color ValheimOrange { get; } = new(1f, 0.6f, 0.2f);

        /// <summary>
        /// Position, width and height are ignored in this stub, whereas Jotunn places and sizes the
        /// toggle with them.
        /// </summary>
        public GameObject CreateToggle(Transform parent, Vector2 position, float width, float height)
        {
            var toggle = new GameObject("Toggle");
            toggle.transform.SetParent(parent);
            toggle.AddComponent<Toggle>();
            return toggle;
        }

        /// <summary>
        /// Only the text is used; the anchors, position, font, size, colours, outline and fitter
        /// are ignored here, which Jotunn's version applies.
        /// </summary>
        public GameObject CreateText(string text, Transform parent, Vector2 anchorMin, Vector2 anchorMax,
            Vector2 position, Font font, int fontSize, Color color, bool outline, Color outlineColor,
            float width, float height, bool addContentSizeFitter)
        {
            var label = new GameObject("Text");
            label.transform.SetParent(parent);
            label.AddComponent<Text>().text = text;
            return label;
        }
    }

    public class PrefabManager
    {
        private readonly Dictionary<string, GameObject> prefabs = [];

        public static PrefabManager Instance { get; } = new();

        public void AddPrefab(GameObject prefab) => prefabs[prefab.name] = prefab;

        public GameObject GetPrefab(string name) => prefabs.GetValueOrDefault(name);
    }
}
