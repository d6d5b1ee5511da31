using MelonLoader;
using PVZ_Fusion_RU.AssetStore;

[assembly: MelonInfo(typeof(PVZ_Fusion_RU.Core), "PVZ_Fusion_RU", "1.0.0", "PVZ_Fusion_RU")]

namespace PVZ_Fusion_RU
{
    /// <summary>
    /// The mod that MelonLoader starts. MelonLoader applies the Harmony patches itself; Core only
    /// loads the strings that they translate with.
    /// </summary>
    public class Core : MelonMod
    {
        public override void OnInitializeMelon()
        {
            StringStore.LoadStrings();
        }
    }

    public static class Log
    {
        public static void LogInfo(string message)
        {
            MelonLogger.Msg(message);
        }
    }
}
