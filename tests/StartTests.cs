/*
 * Checks the mod's start-up: the number of patched methods and a loaded translation. It also
 * checks StringStore's helpers on their own, with an untranslated text and null arguments.
 */
using System.Linq;
using PVZ_Fusion_RU.AssetStore;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartPatchesEveryGameMethodAndLoadsTheStrings()
    {
        // Twenty game methods are patched; TextMeshPro's OnEnable and TextMeshProUGUI's count apart.
        Assert.Equal(20, Game.Mod.HarmonyInstance.GetPatchedMethods().Count());
        // Game.Text itself starts the mod, so the patched Awake already translates.
        var text = Game.Text(null, "Menu", "主菜单");
        text.Awake();
        Assert.Equal("Главное меню", text.text);
    }

    [Fact]
    public void TranslateTextGivesTheTranslationOrTheTextAsItIs()
    {
        _ = Game.Mod;
        Assert.Equal("Назад", StringStore.TranslateText("返回"));
        Assert.Equal("Not in the file", StringStore.TranslateText("Not in the file", true));
    }

    [Fact]
    public void ButtonLabelsAreTranslatedAndNullsLeftAlone()
    {
        var button = new GameObject("Button").transform;
        var label = Game.Text(button, "Label", "确定");
        var shadow = Game.Text(button, "Shadow", "取消");
        // A child without a text component is passed over without error.
        new GameObject("Icon").transform.SetParent(button);
        StringStore.TranslateTextTransform(button);
        Assert.Equal(["ОК", "Отмена"], new[] { label.text, shadow.text });
        // Null arguments are expected to return without throwing.
        StringStore.TranslateTextUI(null);
        StringStore.TranslateTransform(null);
    }
}
