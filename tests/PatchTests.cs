/*
 * Calls each patched game method directly on stub objects whose text components hold Chinese
 * texts, then compares the result with the Russian expected from Strings.json. That file must be
 * found under Mods/PVZ_Fusion_RU in the working directory, or every text stays as it is. The first
 * call to Game.Text starts the mod, so only a test that builds a text without it reads Game.Mod
 * first.
 */
using System.Linq;
using Il2Cpp;
using Il2CppTMPro;
using UnityEngine;
using Xunit;

public class PatchTests
{
    /// <summary>
    /// Reads each component's current text in order, so a whole group is checked with one
    /// Assert.Equal.
    /// </summary>
    static string[] Texts(params TMP_Text[] components) => components.Select(component => component.text).ToArray();

    [Fact]
    public void ButtonsAndMenusAreTranslated()
    {
        var button = new GameObject("InGameBtn").AddComponent<InGameBtn>();
        var sceneText = Game.Text(button.transform, "SceneText", "继续");
        // The SceneText child and that child's own SceneText child are both expected translated,
        // so the patch has to reach two levels down.
        var sceneTextChild = Game.Text(sceneText.transform, "SceneText", "暂停");
        button.Update();
        Assert.Equal(["Продолжить", "Пауза"], Texts(sceneText, sceneTextChild));

        var option = new GameObject("OptionBtn").AddComponent<OptionBtn>();
        var labels = new[] { "音乐", "音效", "全屏" }.Select(text => Game.Text(option.transform, "Label", text)).ToArray();
        option.Awake();
        Assert.Equal(["Музыка", "Звуки", "Полный экран"], Texts(labels));
        // Resetting the third label checks that the click translates again rather than relying on
        // what Awake did.
        labels[2].text = "全屏";
        option.OnMouseUpAsButton();
        Assert.Equal("Полный экран", labels[2].text);

        var pause = new GameObject("PauseMenu_Btn").AddComponent<PauseMenu_Btn>();
        var pauseLabels = new[] { Game.Text(pause.transform, "Text", "重新开始"), Game.Text(pause.transform, "Shadow", "退出") };
        pause.Start();
        Assert.Equal(["Начать заново", "Выход"], Texts(pauseLabels));

        // Made with new rather than AddComponent, so the stub object has no GameObject and reading
        // its transform would throw; the patch has to reach the texts through the two fields
        // alone.
        var select = new SelectYourPlants { TextMeshProUGUI = Game.Text(null, "Text", "选择你的植物"), TextMeshProUGUI2 = Game.Text(null, "Text2", "一起摇滚吧！") };
        select.Awake();
        Assert.Equal(["Выберите растения", "Начнём!"], Texts(select.TextMeshProUGUI, select.TextMeshProUGUI2));
    }

    [Fact]
    public void InGameTextsAreTranslated()
    {
        // The component starts empty, and the stub's EnableText copies its argument into t, so the
        // Russian result can only come from the patch.
        var inGameText = new InGameText { t = Game.Text(null, "t", "") };
        inGameText.EnableText("商店", 3f);
        Assert.Equal("Магазин", inGameText.t.text);

        // Only children 4 to 6 and their first children are the manager's texts.
        var inGameUI = new GameObject("InGameUIMgr").AddComponent<InGameUIMgr>();
        // Children 0 to 3 hold the same translatable text as the others, so their staying Chinese
        // shows that the patch picks children by position, not by text.
        var notTexts = Enumerable.Range(0, 4).Select(i => Game.Text(inGameUI.transform, "Child", "图鉴")).ToArray();
        // Each of children 4 to 6 gets a Shadow child, and SelectMany flattens them into six
        // components.
        var texts = Enumerable.Range(4, 3).Select(i => Game.Text(inGameUI.transform, "Child", "图鉴"))
            .SelectMany(child => new[] { child, Game.Text(child.transform, "Shadow", "图鉴") }).ToArray();
        inGameUI.Start();
        Assert.All(Texts(texts), text => Assert.Equal("Альманах", text));
        Assert.All(Texts(notTexts), text => Assert.Equal("图鉴", text));

        var ize = new GameObject("IZEMgr").AddComponent<IZEMgr>();
        var title = Game.Text(ize.transform, "Title", "冒险模式");
        // This text has no translation, yet its line break is expected to become a space.
        var shadow = Game.Text(title.transform, "Shadow", "Line\nbreak");
        ize.Start();
        Assert.Equal(["Приключения", "Line break"], Texts(title, shadow));

        var player = new PlayerName { textMesh = Game.Text(null, "Name", "小游戏") };
        player.Update();
        Assert.Equal("Мини-игры", player.textMesh.text);
    }

    [Fact]
    public void EveryTextIsTranslatedOnEnable()
    {
        // The world text comes from AddComponent, not Game.Text, so the mod has to be started
        // first or its OnEnable would run unpatched.
        _ = Game.Mod;
        var worldText = new GameObject("World").AddComponent<TextMeshPro>();
        worldText.text = "生存模式";
        worldText.OnEnable();
        Assert.Equal("Выживание", worldText.text);

        // The object named LevelName1 is expected to lose its line break, "Level\n1" giving "Level
        // 1", while the one named Label keeps "Line\nbreak" unchanged.
        var levelName = Game.Text(null, "LevelName1", "Level\n1");
        levelName.Awake();
        var label = Game.Text(null, "Label", "帮助");
        label.OnEnable();
        var labelWithBreak = Game.Text(null, "Label", "Line\nbreak");
        labelWithBreak.OnEnable();
        Assert.Equal(["Level 1", "Помощь", "Line\nbreak"], Texts(levelName, label, labelWithBreak));

        // A null text has to stay null through OnEnable rather than throw.
        var empty = Game.Text(null, "LevelName2", null);
        empty.OnEnable();
        Assert.Null(empty.text);
    }

    [Fact]
    public void TravelModeTextsAreTranslated()
    {
        // Instance is set so that the later click, made on a new TravelBuff with no link to this
        // manager, can find these texts.
        var buffs = TravelBuffMgr.Instance = new TravelBuffMgr { text = Game.Text(null, "text", "确定"), text2 = Game.Text(null, "text2", "取消") };
        buffs.ShowText(0, 1);
        Assert.Equal(["ОК", "Отмена"], Texts(buffs.text, buffs.text2));
        buffs.text.text = "返回";
        new TravelBuff().OnMouseUpAsButton();
        Assert.Equal("Назад", buffs.text.text);

        // Each array holds one text, and SetText is expected to translate both the texts and their
        // shadows.
        var travelMenu = new TravelMenuMgr { textMesh = new([Game.Text(null, "textMesh", "商店")]), textMeshShadow = new([Game.Text(null, "textMeshShadow", "商店")]) };
        travelMenu.SetText();
        Assert.Equal(["Магазин", "Магазин"], Texts(travelMenu.textMesh.Concat(travelMenu.textMeshShadow).ToArray()));
    }
}
