// Stand-in for the game's own classes (Il2Cpp): only the members that the mod reads or patches.
// Every patched method is kept from inlining, so that its patch always runs.
using System.Runtime.CompilerServices;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppTMPro;
using UnityEngine;

namespace Il2Cpp
{
    public class InGameBtn : MonoBehaviour
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public void Update() { }
    }

    public class InGameText : MonoBehaviour
    {
        public TextMeshProUGUI t;
        [MethodImpl(MethodImplOptions.NoInlining)] public void EnableText(string text, float time) => t.text = text;
    }

    public class InGameUIMgr : MonoBehaviour
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public void Start() { }
    }

    public class IZEMgr : MonoBehaviour
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public void Start() { }
    }

    public class OptionBtn : MonoBehaviour
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public void Awake() { }
        [MethodImpl(MethodImplOptions.NoInlining)] public void OnMouseUpAsButton() { }
    }

    public class PauseMenu_Btn : MonoBehaviour
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public void Start() { }
    }

    public class PlayerName : MonoBehaviour
    {
        public TextMeshProUGUI textMesh;
        [MethodImpl(MethodImplOptions.NoInlining)] public void Update() { }
    }

    public class SelectYourPlants : MonoBehaviour
    {
        public TextMeshProUGUI TextMeshProUGUI;
        public TextMeshProUGUI TextMeshProUGUI2;
        [MethodImpl(MethodImplOptions.NoInlining)] public void Awake() { }
    }

    public class TravelBuffMgr : MonoBehaviour
    {
        public static TravelBuffMgr Instance;
        public TextMeshProUGUI text;
        public TextMeshProUGUI text2;
        [MethodImpl(MethodImplOptions.NoInlining)] public void Awake() { }
        [MethodImpl(MethodImplOptions.NoInlining)] public void OnEnable() { }
        [MethodImpl(MethodImplOptions.NoInlining)] public void ShowText(int index, int level) { }
    }

    public class TravelBuff : MonoBehaviour
    {
        [MethodImpl(MethodImplOptions.NoInlining)] public void OnMouseUpAsButton() { }
    }

    public class TravelMenuMgr : MonoBehaviour
    {
        public Il2CppReferenceArray<TextMeshProUGUI> textMesh;
        public Il2CppReferenceArray<TextMeshProUGUI> textMeshShadow;
        [MethodImpl(MethodImplOptions.NoInlining)] public void Start() { }
        [MethodImpl(MethodImplOptions.NoInlining)] public void SetText() { }
    }

    public class UIDifficulty : MonoBehaviour
    {
        public TextMeshProUGUI t;
        [MethodImpl(MethodImplOptions.NoInlining)] public void Update() { }
    }

    public class UIZombieNum : MonoBehaviour
    {
        public TextMeshProUGUI t;
        [MethodImpl(MethodImplOptions.NoInlining)] public void Update() { }
    }

    public class GameAPP : MonoBehaviour
    {
        public static int difficulty;
    }

    public class Board : MonoBehaviour
    {
        public static Board Instance;
        public int theCurrentNumOfZombieUncontroled;
    }
}
