/*
 * Checks the two MainStage panels opened from the title state: character select and the gacha.
 * Each test sets owned counts and items through prefs, opens a panel, taps, and then checks both
 * the screen and the saved file. Draws cost 20 items, owned counts stop at 99, and a fixed Random
 * seed makes two draws give the same character.
 */
using System.Linq;
using Xunit;

public class ScreenTests : GameTest
{
    [Fact]
    public void CharacterSelectShowsOwnedCharactersAndSavesTheChoice()
    {
        // Character 2 is owned, character 0 is owned by default and character 1 stays locked.
        Start("CharacterGetCount2=1", "CharacterType=0");
        Play("scene MainStage", "wait 0.1", "tap CharacterSelectButton", "wait 0.6");

        Assert.Contains("sprite icon_locked_1", Show("CharacterIcon1"));
        Assert.Contains("sprite icon_2", Show("CharacterIcon2"));
        // The cursor starts on icon 0, the saved choice.
        Assert.Equal(Find("CharacterIcon0").transform.position.ToString(), Find("Cursor").transform.position.ToString());
        Assert.Contains("skin fire_0", Show("SelectedBody"));

        Play("tap CharacterIcon2");
        Assert.Equal(2, Saved("CharacterType"));
        // The name shows index plus one, and CursorText shows the owned count, 1.
        Assert.Contains("text \"Character 3\"", Show("CharacterNameText"));
        Assert.Contains("text \"1\"", Show("CursorText"));
        Play("wait 0.6");
        Assert.Contains("skin fire_2", Show("SelectedBody"));
        Assert.Contains("sprite face_2", Show("SelectedFace"));
        Assert.Contains("skin takibi_2", Show("Takibi"));

        Play("tap CharacterSelectBackButton", "wait 0.3");
        Assert.Contains("skin fire_2", Show("Player"));
        Assert.Contains("sprite face_2", Show("Face"));
        Assert.Contains("alpha 1.00", Show("TouchToStartPanel"));
    }

    [Fact]
    public void ALockedIconTakesNoTap()
    {
        Start("CharacterType=0");
        // Character 5 is not owned, so tapping its icon changes neither the saved type nor the
        // preview.
        Play("scene MainStage", "wait 0.1", "tap CharacterSelectButton", "wait 0.6", "tap CharacterIcon5");
        Assert.Equal(0, Saved("CharacterType"));
        Assert.Contains("skin fire_0", Show("SelectedBody"));
    }

    /// <summary>
    /// Sprite names take the form "character_" followed by the index.
    /// </summary>
    static int Drawn => int.Parse(Get<UnityEngine.SpriteRenderer>("GachaCharacter").sprite.name.Substring("character_".Length));

    int Draw()
    {
        // The 2 s wait lets the reveal finish before the sprite is read.
        Play("tap RouletteStartButton", "wait 2");
        return Drawn;
    }

    void OpenGacha(params string[] prefs)
    {
        Start(prefs);
        Play("scene MainStage", "wait 0.1", "tap RouletteButton", "wait 0.6");
    }

    [Fact]
    public void TheGachaSpendsItemsAndRevealsACharacter()
    {
        OpenGacha("GetItemCount=45");
        Assert.Contains("text \"タップでガチャスタート\"", Show("AttentionText"));
        Assert.Contains("text \"45\"", Show("GachaItemCountText"));

        Play("tap RouletteStartButton");
        // One draw takes 45 down to 25, a cost of 20.
        Assert.Equal(25, Saved("GetItemCount"));
        Assert.Contains("text \"25\"", Show("GachaItemCountText"));
        Assert.Contains("inactive", Show("GachaBackButton"));
        Play("wait 2");

        var index = Drawn;
        // Character 0 already starts with one, so a draw of it gives 2.
        Assert.Equal(index == 0 ? 2 : 1, Saved("CharacterGetCount" + index));
        Assert.Contains("text \"Character " + (index + 1) + "\"", Show("GachaCharacterName"));
        Assert.Contains("text \"もう一度ガチャをまわす！！\"", Show("AttentionText"));
        Assert.Contains(" active", Show("RouletteStartButton"));
        Play("wait 1");
        Assert.Contains("alpha 0.00", Show("WhiteOut"));

        Play("tap GachaEndButton");
        Assert.Contains("inactive", Show("GetCharacterObjects"));
        Assert.Contains(" active", Show("GachaBanner"));
        Play("tap GachaBackButton", "wait 0.3");
        Assert.Contains("alpha 1.00", Show("TouchToStartPanel"));
    }

    [Fact]
    public void TooFewItemsOnlyPlaysTheFailureSound()
    {
        // 19 items is one short of the cost, so the start tap only plays UselessSE.
        OpenGacha("GetItemCount=19");
        Assert.Contains("text \"たねびの数が足りません\"", Show("AttentionText"));
        Play("tap RouletteStartButton", "wait 2");

        Assert.True(Get<UnityEngine.AudioSource>("UselessSE").isPlaying);
        Assert.Equal(19, Saved("GetItemCount"));
        Assert.Contains("inactive", Show("GetCharacterObjects"));
    }

    [Fact]
    public void OnlyAFirstDrawShowsTheGetText()
    {
        OpenGacha(new[] { "GetItemCount=40" }.Concat(Enumerable.Range(1, 19).Select(i => "CharacterGetCount" + i + "=0")).ToArray());
        // Seeding with 3 before each draw makes both draws give the same character, so the get
        // text shows only the first time. Character 0 is owned from the start, so it never shows
        // that text.
        UnityEngine.Random.InitState(3);
        var first = Draw();
        Assert.Equal(first != 0, Find("CharacterGetText").activeSelf);

        Play("tap GachaEndButton");
        UnityEngine.Random.InitState(3);
        Assert.Equal(first, Draw());
        Assert.False(Find("CharacterGetText").activeSelf);
    }

    [Fact]
    public void ACharactersCountIsHeldAt99()
    {
        // Every count is at 99, so the drawn one stays there; 20 items buys exactly one draw and
        // leaves 0.
        OpenGacha(new[] { "GetItemCount=20" }.Concat(Enumerable.Range(0, 20).Select(i => "CharacterGetCount" + i + "=99")).ToArray());
        var index = Draw();
        Assert.Equal(99, Saved("CharacterGetCount" + index));
        Assert.Equal(0, Saved("GetItemCount"));
        Assert.Contains("text \"たねびの数が足りません\"", Show("AttentionText"));
    }
}
