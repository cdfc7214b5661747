/*
 * Loads saved data on start, tints the player sprite by the selected character type, then saves
 * again.
 */
using SaveManagement;
using UnityEngine;

public class CharacterSelectManager : MonoBehaviour {
  [SerializeField]
  private SpriteRenderer playerSpriteRenderer;

  private void Start() {
    SaveManager.Load();
    ChangePlayerAppearance();
  }

  private void SetUpButtons(int index) {

  }

  private void ChangePlayerAppearance() {
    Color color = Color.white;
    // Types 0 to 7 each map to a fixed colour; any other value takes the default branch and keeps
    // white, so type 12 shows white.
    switch (SaveManager.selectedCharacterType) {
      case 0:
        color = Color.white;
        break;
      case 1:
        color = Color.red;
        break;
      case 2:
        color = Color.green;
        break;
      case 3:
        color = Color.blue;
        break;
      case 4:
        color = Color.grey;
        break;
      case 5:
        color = Color.cyan;
        break;
      case 6:
        color = Color.magenta;
        break;
      case 7:
        color = Color.yellow;
        break;
      default: break;
    }
    playerSpriteRenderer.color = color;
    SaveManager.Save();
  }
}
