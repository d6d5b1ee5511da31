// Stand-in for MelonLoader, the host that loads the mod into the game: the mod's base class, its
// info attribute, the log, and ModLoader.Load, which starts a mod's assembly as the host does.
using System;
using System.Reflection;
using HarmonyLib;

namespace MelonLoader
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class MelonInfoAttribute : Attribute
    {
        public Type SystemType { get; }
        public string Name { get; }

        public MelonInfoAttribute(Type type, string name, string version, string author)
        {
            SystemType = type;
            Name = name;
        }
    }

    public abstract class MelonMod
    {
        public Harmony HarmonyInstance { get; internal set; }

        public virtual void OnInitializeMelon() { }
    }

    public static class MelonLogger
    {
        public static void Msg(string text) => Console.WriteLine(text);
    }

    public static class ModLoader
    {
        /// <summary>
        /// Creates the mod that the assembly's MelonInfo names, applies the assembly's Harmony
        /// patches, then initializes the mod.
        /// </summary>
        public static MelonMod Load(Assembly assembly)
        {
            var info = assembly.GetCustomAttribute<MelonInfoAttribute>();
            var mod = (MelonMod)Activator.CreateInstance(info.SystemType);
            mod.HarmonyInstance = new Harmony(info.Name);
            mod.HarmonyInstance.PatchAll(assembly);
            mod.OnInitializeMelon();
            return mod;
        }
    }
}
