// Scenes 0 Title, 1 Loading, 3 CharacterSelect, and Roulette and States (reached with `scene`):
// objects, inspector values and wiring only.
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
    public static void Title() { }
    public static void Loading() { }
    public static void CharacterSelect() { }
    public static void Roulette() { }
    public static void States() { }
}
