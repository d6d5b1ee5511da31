using Il2CppTMPro;
using MelonLoader;
using PVZ_Fusion_RU;
using UnityEngine;

/// <summary>
/// Starts the mod once for the whole test run, through ModLoader.Load as the game's MelonLoader does.
/// </summary>
static class Game
{
    public static readonly MelonMod Mod = ModLoader.Load(typeof(Core).Assembly);

    // An explicit static constructor starts the mod on the first use of any member, Text included.
    static Game() { }

    /// <summary>
    /// A text component on a new object named name, placed under parent.
    /// </summary>
    public static TextMeshProUGUI Text(Transform parent, string name, string text)
    {
        var textObject = new GameObject(name);
        textObject.transform.SetParent(parent);
        var component = textObject.AddComponent<TextMeshProUGUI>();
        component.text = text;
        return component;
    }
}
