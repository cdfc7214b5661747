/*
 * Makes a save round trip: Start loads the prefs file, the test sets SaveManager statics and calls
 * Save, zeroes them, and then Host.Start loads them again from the same file. Reset then writes
 * defaults in which character 0 is owned once.
 */
using SaveManagement;
using Xunit;

public class SaveTests : GameTest
{
    [Fact]
    public void SavedValuesComeBackAfterAFreshStart()
    {
        Start();
        // Even with an empty prefs file, character 0 counts as owned once.
        Assert.Equal(1, SaveManager.characterGetList[0]);
        SaveManager.bestScore = 12;
        SaveManager.getItemCount = 34;
        SaveManager.gamePlayCount = 5;
        SaveManager.characterGetList[3] = 2;
        SaveManager.selectedCharacterType = 3;
        SaveManager.Save();
        // The values are zeroed so that only a reload can make the asserts below pass;
        // characterGetList[3] is not zeroed.
        SaveManager.bestScore = SaveManager.getItemCount = SaveManager.gamePlayCount = SaveManager.selectedCharacterType = 0;

        Host.Start();

        Assert.Equal((12, 34, 5, 2, 3), (SaveManager.bestScore, SaveManager.getItemCount, SaveManager.gamePlayCount,
            SaveManager.characterGetList[3], SaveManager.selectedCharacterType));
        Assert.Equal(12, Saved("BestScore"));

        SaveManager.Reset();
        Assert.Equal((0, 0, 1), (Saved("BestScore"), Saved("GetItemCount"), Saved("CharacterGetCount0")));
    }
}
