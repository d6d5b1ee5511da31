// Stand-in for TextMeshPro (Il2CppTMPro): text components that hold a text and a font asset.
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Il2CppTMPro
{
    public class TMP_FontAsset : Object
    {
        public static TMP_FontAsset CreateFontAsset(Font font) => font == null ? null : new TMP_FontAsset { name = font.name };
    }

    public class TMP_Text : MonoBehaviour
    {
        public string text { get; set; }
        public TMP_FontAsset font { get; set; }
    }

    // Each class declares its own lifecycle methods, as the game's do, so that each is patched apart.
    public class TextMeshPro : TMP_Text
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public void OnEnable() { }
    }

    public class TextMeshProUGUI : TMP_Text
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public void Awake() { }
        [MethodImpl(MethodImplOptions.NoInlining)] public void OnEnable() { }
    }
}
