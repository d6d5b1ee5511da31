/*
 * Harmony patches run after game UI components start, wake, enable, update or are clicked, and
 * pass their TextMeshPro labels to StringStore translation calls. FontLoader loads a font from an
 * asset bundle on first use and caches both that font and a TMP font asset built from it in static
 * fields shared by all callers. The difficulty and zombie-count patches rewrite their label text
 * every frame and assign that shared font asset. The other patches only translate text already
 * present on the components.
 */
using System.IO;
using HarmonyLib;
using Il2Cpp;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

using Il2CppTMPro;
using MelonLoader;
using PVZ_Fusion_RU.AssetStore;
using UnityEngine;

namespace PVZ_Fusion_RU.Patches
{
    public class FontLoader
    {
        /// <summary>
        /// Stays null until a load succeeds, so when the bundle file is missing or the font is not
        /// found, every later getFont call tries the disk again.
        /// </summary>
        private static Font font;
        private static TMP_FontAsset fontAsset;
        /// <summary>
        /// Lazily loads the font on first call and returns the cached instance afterwards.
        /// </summary>
        public static Font getFont()
        {
            if (font == null)
            {
                font = loadFontFromFile();
            }
            return font;
        }
        /// <summary>
        /// The asset is created from getFont() on any call that finds none yet.
        /// </summary>
        public static TMP_FontAsset getFontAsset()
        {
            // Built once and then reused, so every label given this asset by the patches below
            // shares one instance.
            if (fontAsset == null)
            {
                fontAsset = TMP_FontAsset.CreateFontAsset(getFont());
            }
            return fontAsset;
        }

        private static Font loadFontFromFile()
        {
            // The path is relative to the process working directory: if Core's namespace were X,
            // the bundle is read from Mods/X/Font, a file with no extension.
            string ModDirectory = Path.Combine("Mods", typeof(Core).Namespace);
            string bundlePath = Path.Combine(ModDirectory, "Font");
            Log.LogInfo(bundlePath);
            // A missing file or a bundle that fails to load falls through to return null without
            // throwing.
            if (File.Exists(bundlePath))
            {
                var assetBundle = UnityEngine.Il2CppAssetBundleManager.LoadFromFile(bundlePath);
                if (assetBundle != null)
                {
                    assetBundle.LoadAll();
                    // Picks the Font asset with this exact name from the bundle; another name or
                    // type gives whatever Load returns for no match.
                    return assetBundle.Load<Font>("Briannetod Modified");
                }
            }
            return null;
        }
    }
    [HarmonyPatch(typeof(InGameBtn))]
    public static class InGameBtn_Patch
    {

        /// <summary>
        /// Runs after every Update call, so the label is translated again each frame, including
        /// after the game resets its text.
        /// </summary>
        [HarmonyPatch(nameof(InGameBtn.Update))]
        [HarmonyPostfix]
        static void Update(InGameBtn __instance)
        {
            // Only a direct child named SceneText is searched; buttons without one are left
            // untouched.
            var textTransform = __instance.transform.FindChild("SceneText");
            if (textTransform != null){
                StringStore.TranslateTextUI(textTransform.GetComponent<TextMeshProUGUI>());
                // Also translates a nested child that carries the same SceneText name.
                StringStore.TranslateTransform(textTransform.FindChild("SceneText"));
            }
        }
    }

    [HarmonyPatch(typeof(InGameText))]
    public static class InGameText_Patch
    {
        /// <summary>
        /// The prefix rewrites the text argument by reference, so the original EnableText receives
        /// and shows the translated string.
        /// </summary>
        [HarmonyPatch(nameof(InGameText.EnableText), [typeof(string), typeof(float)])]
        [HarmonyPrefix]
        static void EnableText(InGameText __instance, ref string text)
        {
            text = StringStore.TranslateText(text, true);
        }
        /// <summary>
        /// The postfix then translates the component field t, covering text the original method
        /// builds or changes itself.
        /// </summary>
        [HarmonyPatch(nameof(InGameText.EnableText), [typeof(string), typeof(float)])]
        [HarmonyPostfix]
        static void EnableText(InGameText __instance)
        {
            StringStore.TranslateTextUI(__instance.t, true);
        }
    }
    [HarmonyPatch(typeof(InGameUIMgr))]
    public static class InGameUIMgr_Patch
    {
        [HarmonyPatch(nameof(InGameUIMgr.Start))]
        [HarmonyPostfix]
        static void Start(InGameUIMgr __instance)
        {
            // Depends on a fixed child order: children 4, 5 and 6 and the first child of each must
            // all exist, otherwise GetChild fails and the translation loop is never reached.
            TextMeshProUGUI[] textMeshProsUGUI =
            [
                __instance.transform.GetChild(4).GetComponent<TextMeshProUGUI>(),
                __instance.transform.GetChild(4).GetChild(0).GetComponent<TextMeshProUGUI>(),
                __instance.transform.GetChild(5).GetComponent<TextMeshProUGUI>(),
                __instance.transform.GetChild(5).GetChild(0).GetComponent<TextMeshProUGUI>(),
                __instance.transform.GetChild(6).GetComponent<TextMeshProUGUI>(),
                __instance.transform.GetChild(6).GetChild(0).GetComponent<TextMeshProUGUI>()
            ];
            foreach (TextMeshProUGUI textMeshProUGUI in textMeshProsUGUI)
            {
                StringStore.TranslateTextUI(textMeshProUGUI);
            }
        }
    }

    [HarmonyPatch(typeof(IZEMgr))]
    public static class IZEMgr_Patch
    {
        [HarmonyPatch(nameof(IZEMgr.Start))]
        [HarmonyPostfix]
        public static void Start(IZEMgr __instance)
        {
            TextMeshProUGUI[] textMeshProsUGUI =
            [
                __instance.transform.GetChild(0).GetComponent<TextMeshProUGUI>(),
                __instance.transform.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>()
            ];

            // Translation comes first, then newlines become spaces, so a result like "A\nB" is
            // shown as "A B".
            for (int i = 0; i < textMeshProsUGUI.Length; i++)
            {
                StringStore.TranslateTextUI(textMeshProsUGUI[i]);
                textMeshProsUGUI[i].text = textMeshProsUGUI[i].text.Replace("\n", " ");
            }
        }
    }

    [HarmonyPatch(typeof(OptionBtn))]
    public static class OptionBtn_Patch
    {
        [HarmonyPatch(nameof(OptionBtn.Awake))]
        [HarmonyPostfix]
        static void Awake(OptionBtn __instance)
        {
            // The same three children are translated on Awake and again below after each click.
            var textTransformChildZero = __instance.transform.GetChild(0)?.transform;
            StringStore.TranslateTransform(textTransformChildZero);
            var textTransformChildOne = __instance.transform.GetChild(1)?.transform;
            StringStore.TranslateTransform(textTransformChildOne);
            var textTransformChildTwo = __instance.transform.GetChild(2)?.transform;
            StringStore.TranslateTransform(textTransformChildTwo);
        }

        [HarmonyPatch(nameof(OptionBtn.OnMouseUpAsButton))]
        [HarmonyPostfix]
        static void OnMouseUpAsButton(OptionBtn __instance)
        {
            // Because this is a postfix, any label text set by the click handler is translated
            // after it runs.
            var textTransformChildZero = __instance.transform.GetChild(0)?.transform;
            StringStore.TranslateTransform(textTransformChildZero);
            var textTransformChildOne = __instance.transform.GetChild(1)?.transform;
            StringStore.TranslateTransform(textTransformChildOne);
            var textTransformChildTwo = __instance.transform.GetChild(2)?.transform;
            StringStore.TranslateTransform(textTransformChildTwo);
        }
    }

    [HarmonyPatch(typeof(PauseMenu_Btn))]
    public static class PauseMenu_Btn_Patch
    {
        [HarmonyPatch(nameof(PauseMenu_Btn.Start))]
        [HarmonyPostfix]
        static void Start(PauseMenu_Btn __instance)
        {
            // The button's own transform is passed, leaving it to StringStore to find the text
            // under it.
            StringStore.TranslateTextTransform(__instance.transform);
        }
    }

    [HarmonyPatch(typeof(PlayerName))]
    public static class PlayerName_patch
    {
        [HarmonyPostfix]
        [HarmonyPatch(nameof(PlayerName.Update))]
        static void Update(PlayerName __instance)
        {
            // Applied after every Update, so the name text is translated each frame.
            StringStore.TranslateTextUI(__instance.textMesh);
        }
    }

    [HarmonyPatch(typeof(SelectYourPlants))]
    public static class SelectYourPlants_Patch
    {
        [HarmonyPatch(nameof(SelectYourPlants.Awake))]
        [HarmonyPostfix]
        static void Awake(SelectYourPlants __instance)
        {
            // Both labels are passed with the same true flag used by the InGameText and
            // TextMeshPro patches.
            StringStore.TranslateTextUI(__instance.TextMeshProUGUI, true);
            StringStore.TranslateTextUI(__instance.TextMeshProUGUI2, true);
        }
    }

    [HarmonyPatch(typeof(TextMeshPro))]
    public static class TextMeshPro_Patch
    {
        [HarmonyPatch(nameof(TextMeshPro.OnEnable))]
        [HarmonyPostfix]
        static void OnEnable(TextMeshPro __instance)
        {
            // Components with null or empty text are skipped, so translation only sees real
            // strings.
            if (!string.IsNullOrEmpty(__instance.text))
            {
                StringStore.TranslateTextUI(__instance, true);
            }
        }
    }

    [HarmonyPatch(typeof(TextMeshProUGUI))]
    public static class TextMeshProUGUI_Patch
    {
        [HarmonyPatch(nameof(TextMeshProUGUI.OnEnable))]
        [HarmonyPostfix]
        static void OnEnable(TextMeshProUGUI __instance)
        {
            // Same null or empty guard as the TextMeshPro patch, but TranslateTextUI is called
            // without the extra flag.
            if (!string.IsNullOrEmpty(__instance.text))
            {
                StringStore.TranslateTextUI(__instance);
                // Only objects whose name starts with LevelName have newlines turned into spaces
                // after translation.
                if (__instance.name.StartsWith("LevelName")) { __instance.text = __instance.text.Replace("\n", " "); }

            }
        }

        /// <summary>
        /// Runs on Awake as well as OnEnable, so a component that is awake and then enabled is
        /// passed to translation twice.
        /// </summary>
        [HarmonyPatch(nameof(TextMeshProUGUI.Awake))]
        [HarmonyPostfix]
        static void Awake(TextMeshProUGUI __instance)
        {
            if (!string.IsNullOrEmpty(__instance.text))
            {
                StringStore.TranslateTextUI(__instance);
                if (__instance.name.StartsWith("LevelName")) { __instance.text = __instance.text.Replace("\n", " "); }
            }
        }
    }

    [HarmonyPatch(typeof(TravelBuffMgr))]
    public static class TravelBuffMgr_Patch
    {
        [HarmonyPatch(nameof(TravelBuffMgr.Awake))]
        [HarmonyPostfix]
        static void Awake(TravelBuffMgr __instance)
        {
            // Both labels are translated at Awake, OnEnable and after ShowText, covering each
            // point where the manager may set their text.
            StringStore.TranslateTextUI(__instance.text);
            StringStore.TranslateTextUI(__instance.text2);
        }
        [HarmonyPatch(nameof(TravelBuffMgr.OnEnable))]
        [HarmonyPostfix]
        static void OnEnable(TravelBuffMgr __instance)
        {
            StringStore.TranslateTextUI(__instance.text);
            StringStore.TranslateTextUI(__instance.text2);
        }

        /// <summary>
        /// Only the overload taking two ints is patched.
        /// </summary>
        [HarmonyPatch(nameof(TravelBuffMgr.ShowText), [typeof(int), typeof(int)])]
        [HarmonyPostfix]
        static void ShowText(TravelBuffMgr __instance)
        {
            StringStore.TranslateTextUI(__instance.text);
            StringStore.TranslateTextUI(__instance.text2);
        }
    }

    [HarmonyPatch(typeof(TravelBuff))]
    public static class TravelBuff_Patch
    {
        [HarmonyPatch(nameof(TravelBuff.OnMouseUpAsButton))]
        [HarmonyPostfix]
        static void OnMouseUpAsButton()
        {
            // The TravelBuffMgr singleton is read instead of the clicked buff, so any buff click
            // retranslates the manager's two labels.
            StringStore.TranslateTextUI(TravelBuffMgr.Instance.text);
            StringStore.TranslateTextUI(TravelBuffMgr.Instance.text2);
        }
    }

    [HarmonyPatch(typeof(TravelMenuMgr))]
    public static class TravelMenuMgr_Patch
    {
        [HarmonyPatch(nameof(TravelMenuMgr.Start))]
        [HarmonyPostfix]
        static void Start(TravelMenuMgr __instance)
        {
            // Main and shadow text collections are translated separately. Both are covered again
            // after SetText, so rewritten text is translated too.
            foreach (var textMesh in __instance.textMesh)
            {
                StringStore.TranslateTextUI(textMesh);
            }
            foreach (var textMesh in __instance.textMeshShadow)
            {
                StringStore.TranslateTextUI(textMesh);
            }
        }

        [HarmonyPatch(nameof(TravelMenuMgr.SetText))]
        [HarmonyPostfix]
        static void SetText(TravelMenuMgr __instance)
        {
            foreach (var textMesh in __instance.textMesh)
            {
                StringStore.TranslateTextUI(textMesh);
            }
            foreach (var textMesh in __instance.textMeshShadow)
            {
                StringStore.TranslateTextUI(textMesh);
            }
        }
    }

    [HarmonyPatch(typeof(UIDifficulty))]
    public static class UIDifficulty_Patch
    {
        [HarmonyPatch(nameof(UIDifficulty.Update))]
        [HarmonyPostfix]
        static void Update(UIDifficulty __instance)
        {
            // Overwrites the label every frame with a fixed prefix plus the current difficulty: a
            // difficulty of 3 gives "Сложность: 3". The first call also triggers FontLoader's font
            // load.
            __instance.t.text = string.Format("Сложность: {0}", GameAPP.difficulty);
            __instance.t.font = FontLoader.getFontAsset();
        }
    }

    [HarmonyPatch(typeof(UIZombieNum))]
    public static class UIZombieNum_Patch
    {
        [HarmonyPatch(nameof(UIZombieNum.Update))]
        [HarmonyPostfix]
        static void Update(UIZombieNum __instance)
        {
            // Counts theCurrentNumOfZombieUncontroled from the Board singleton, so the label
            // follows that value frame by frame, for example "Зомби: 12".
            __instance.t.text = string.Format("Зомби: {0}", Board.Instance.theCurrentNumOfZombieUncontroled);
            __instance.t.font = FontLoader.getFontAsset();
        }
    }
}
