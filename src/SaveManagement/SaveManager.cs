/*
 * Holds game progress in static fields and stores it with PlayerPrefs. Load copies stored ints
 * into the fields, Save writes them back, and Reset clears progress and saves. Character ownership
 * is a list of 20 counts kept under numbered keys. Character 0 is raised to at least 1 on load and
 * reset. Unity calls Load once at startup, and scenes may call it again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SaveManagement {
  public static class SaveManager {
    /// <summary>
    /// This sets both the list length built in the static constructor and the number of
    /// CharacterGetCount keys read and written.
    /// </summary>
    private static readonly int MAX_CHARACTER = 20;
    public static int bestScore = 0;
    public static int getItemCount = 0;
    public static int gamePlayCount = 0;
    public static int selectedCharacterType = 0;
    /// <summary>
    /// gameOverCount, isAddedDelegate, sound and isAlreadyAdAppear are not written by Save or read
    /// by Load, so their values last only for the current run.
    /// </summary>
    public static int gameOverCount = 0;

    public static List<int> characterGetList = new List<int>();
    public static bool isAddedDelegate = false;
    public static GameObject sound = null;

    public static bool isAlreadyAdAppear = false;
    static SaveManager() {
      // Filling the list with 20 zeros lets Load and Save assign by index without going out of
      // range.
      for (int i = 0; i < MAX_CHARACTER; i++) {
        characterGetList.Add(0);
      }
    }

    /// <summary>
    /// セーブ処理
    /// </summary>
    public static void Save() {
      PlayerPrefs.SetInt("BestScore", bestScore);
      PlayerPrefs.SetInt("GetItemCount", getItemCount);
      PlayerPrefs.SetInt("GamePlayCount", gamePlayCount);
      SaveForCharacterGetCount();
      SaveForCurrentCharacterType();
    }

    /// <summary>
    /// ロード処理
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    public static void Load() {
      bestScore = PlayerPrefs.GetInt("BestScore", 0);
      getItemCount = PlayerPrefs.GetInt("GetItemCount", 0);
      gamePlayCount = PlayerPrefs.GetInt("GamePlayCount", 0);
      LoadForCharacterGetCount();
      LoadForCurrentCharacterType();
    }

    /// <summary>
    /// キャラクターのガチャガチャ獲得数をロードを行います
    /// </summary>
    private static void LoadForCharacterGetCount() {
      for (int i = 0; i < MAX_CHARACTER; i++) {
        // Keys run from CharacterGetCount0 to CharacterGetCount19; a missing key reads as 0.
        characterGetList[i] = PlayerPrefs.GetInt("CharacterGetCount" + i, 0);
      }
      // Character 0 always counts as owned after loading, even on a first run where its key is
      // missing.
      if(characterGetList[0] <= 0) {
        characterGetList[0] = 1;
      }
    }

    /// <summary>
    /// キャラクターのガチャガチャ獲得数のセーブを行います
    /// </summary>
    private static void SaveForCharacterGetCount() {
      for (int i = 0; i < MAX_CHARACTER; i++) {
        PlayerPrefs.SetInt("CharacterGetCount" + i, characterGetList[i]);
      }
      // This check comes after the writes, so it changes only the in-memory list; the next Save
      // stores the corrected value.
      if (characterGetList[0] <= 0) {
        characterGetList[0] = 1;
      }
    }

    /// <summary>
    /// 選択しているキャラタイプのセーブを行います
    /// </summary>
    private static void SaveForCurrentCharacterType() {
      PlayerPrefs.SetInt("CharacterType", selectedCharacterType);
    }
    /// <summary>
    /// 選択しているキャラタイプのロードを行います
    /// </summary>
    private static void LoadForCurrentCharacterType() {
      selectedCharacterType = PlayerPrefs.GetInt("CharacterType", 0);
    }

    /// <summary>
    /// Reset leaves character 0 owned and selected, then saves so that PlayerPrefs match the
    /// cleared fields.
    /// </summary>
    public static void Reset() {
      bestScore = 0;
      getItemCount = 0;
      gamePlayCount = 0;
      for (int i = 0; i < MAX_CHARACTER; i++) {
        characterGetList[i] = 0;
      }
      characterGetList[0] = 1;
      selectedCharacterType = 0;
      Save();
    }
  }
}
