// Stands in for the game and MelonLoader: starts the mod as MelonLoader does, builds one object of
// each game class that the mod patches, makes the game's calls and prints every text after them.
// Run from the repo root, so that the mod finds Mods/PVZ_Fusion_RU: dotnet run --project example [texts]
using Il2Cpp;
using Il2CppTMPro;
using MelonLoader;
using PVZ_Fusion_RU;
using UnityEngine;

ModLoader.Load(typeof(Core).Assembly);
string[] texts = args.Length > 0 ? args : ["主菜单", "开始游戏", "返回", "Not in Strings.json"];
var shown = new List<(string Where, TMP_Text Text)>();

// A text child named name under parent, holding the next of the texts.
TextMeshProUGUI Text(Component parent, string name)
{
    var child = new GameObject(name);
    child.transform.SetParent(parent?.transform);
    var text = child.AddComponent<TextMeshProUGUI>();
    text.text = texts[shown.Count % texts.Length];
    shown.Add((parent?.name + "/" + name, text));
    return text;
}
T Make<T>() where T : Component, new() => new GameObject(typeof(T).Name).AddComponent<T>();

var button = Make<InGameBtn>();
Text(Text(button, "SceneText"), "SceneText");
button.Update();

var inGameText = Make<InGameText>();
inGameText.t = Text(inGameText, "t");
inGameText.EnableText(inGameText.t.text, 3f);

var inGameUI = Make<InGameUIMgr>();
for (int i = 0; i < 4; i++) new GameObject("Child" + i).transform.SetParent(inGameUI.transform);
for (int i = 4; i < 7; i++) Text(Text(inGameUI, "Child" + i), "Shadow");
inGameUI.Start();

var ize = Make<IZEMgr>();
Text(Text(ize, "Title"), "Shadow");
ize.Start();

var option = Make<OptionBtn>();
for (int i = 0; i < 3; i++) Text(option, "Label" + i);
option.Awake();
option.OnMouseUpAsButton();

var pause = Make<PauseMenu_Btn>();
Text(pause, "Text");
Text(pause, "Shadow");
pause.Start();

var player = Make<PlayerName>();
player.textMesh = Text(player, "textMesh");
player.Update();

var select = Make<SelectYourPlants>();
select.TextMeshProUGUI = Text(select, "TextMeshProUGUI");
select.TextMeshProUGUI2 = Text(select, "TextMeshProUGUI2");
select.Awake();

var worldText = Make<TextMeshPro>();
worldText.text = texts[0];
shown.Add(("/TextMeshPro", worldText));
worldText.OnEnable();
var levelName = Text(null, "LevelName");
levelName.Awake();
levelName.OnEnable();

var buffs = TravelBuffMgr.Instance = Make<TravelBuffMgr>();
buffs.text = Text(buffs, "text");
buffs.text2 = Text(buffs, "text2");
buffs.Awake();
buffs.OnEnable();
buffs.ShowText(0, 1);
Make<TravelBuff>().OnMouseUpAsButton();

var travelMenu = Make<TravelMenuMgr>();
travelMenu.textMesh = new([Text(travelMenu, "textMesh")]);
travelMenu.textMeshShadow = new([Text(travelMenu, "textMeshShadow")]);
travelMenu.Start();
travelMenu.SetText();

GameAPP.difficulty = 3;
Board.Instance = Make<Board>();
Board.Instance.theCurrentNumOfZombieUncontroled = 12;
var difficulty = Make<UIDifficulty>();
difficulty.t = Text(difficulty, "t");
difficulty.Update();
var zombies = Make<UIZombieNum>();
zombies.t = Text(zombies, "t");
zombies.Update();

foreach (var (where, text) in shown)
{
    Console.WriteLine($"{where}: {text.text}" + (text.font == null ? "" : $" (font: {text.font.name})"));
}
