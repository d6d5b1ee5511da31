/*
 * Checks that the mod's font comes from its own bundle even after another bundle file has been
 * loaded. It also checks that the patched difficulty and zombie counters get a Russian label with
 * their number and that same font asset.
 */
using System.IO;
using Il2Cpp;
using PVZ_Fusion_RU.Patches;
using UnityEngine;
using Xunit;

public class FontTests
{
    // One test, so that getFont is surely the first call that loads the font in this process.
    [Fact]
    public void FontLoadsFromTheModsBundleAndLabelsBothCounters()
    {
        // Reading Game.Mod starts the mod before anything else, so its patches and strings are in
        // place.
        _ = Game.Mod;
        var otherBundle = Path.GetTempFileName();
        File.WriteAllText(otherBundle, "Other font");
        Il2CppAssetBundleManager.LoadFromFile(otherBundle);
        Assert.Equal("Briannetod Modified", FontLoader.getFont().name);
        Assert.Equal("Briannetod Modified", FontLoader.getFontAsset().name);

        GameAPP.difficulty = 3;
        var difficulty = new UIDifficulty { t = Game.Text(null, "Difficulty", "难度") };
        difficulty.Update();
        Assert.Equal("Сложность: 3", difficulty.t.text);
        Assert.Same(FontLoader.getFontAsset(), difficulty.t.font);

        Board.Instance = new Board { theCurrentNumOfZombieUncontroled = 12 };
        var zombies = new UIZombieNum { t = Game.Text(null, "Zombies", "僵尸") };
        zombies.Update();
        Assert.Equal("Зомби: 12", zombies.t.text);
        Assert.Same(FontLoader.getFontAsset(), zombies.t.font);
    }
}
