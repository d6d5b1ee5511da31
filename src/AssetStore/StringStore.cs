using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Il2CppTMPro;
using UnityEngine;

namespace PVZ_Fusion_RU.AssetStore
{
    /// <summary>
    /// The Russian translations of the game's texts, read from "Mods/PVZ_Fusion_RU/Strings.json": a
    /// JSON object whose keys are the texts as the game shows them and whose values are their
    /// translations.
    /// </summary>
    public static class StringStore
    {
        private static Dictionary<string, string> strings = new();

        /// <summary>
        /// A missing file is logged and leaves no translations, so every text stays as it is.
        /// </summary>
        public static void LoadStrings()
        {
            string stringsPath = Path.Combine("Mods", typeof(Core).Namespace, "Strings.json");
            if (!File.Exists(stringsPath))
            {
                Log.LogInfo("No translations: " + stringsPath + " is missing");
                return;
            }
            strings = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(stringsPath));
        }

        /// <summary>
        /// Returns the translation of text, or text itself when there is none. With log, a text
        /// that has no translation is written to the log, so that the file can be completed.
        /// </summary>
        public static string TranslateText(string text, bool log = false)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            if (strings.TryGetValue(text, out string translation))
            {
                return translation;
            }
            if (log)
            {
                Log.LogInfo("No translation: " + text);
            }
            return text;
        }

        public static void TranslateTextUI(TMP_Text text, bool log = false)
        {
            if (text != null)
            {
                text.text = TranslateText(text.text, log);
            }
        }

        /// <summary>
        /// Translates the text component on transform, if it has one.
        /// </summary>
        public static void TranslateTransform(Transform transform)
        {
            if (transform != null)
            {
                TranslateTextUI(transform.GetComponent<TMP_Text>());
            }
        }

        /// <summary>
        /// Translates the text on each direct child of transform, such as a button's labels.
        /// </summary>
        public static void TranslateTextTransform(Transform transform)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                TranslateTransform(transform.GetChild(i));
            }
        }
    }
}
