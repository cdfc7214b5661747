// Scenes 0 Title, 1 Loading, 3 CharacterSelect, and Roulette and States (reached with `scene`):
// objects, inspector values and wiring only.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
    /// <summary>
    /// Each of these scene builders starts here: a tagged main camera, plus the canvas that is
    /// returned.
    /// </summary>
    static GameObject Canvas()
    {
        Add<Camera>(Obj("Main Camera", tag: "MainCamera"));
        return Obj("Canvas", ui: true);
    }

    /// <summary>
    /// The button's image sprite uses the same name as the object; the Button component is
    /// returned.
    /// </summary>
    static Button UIButton(string name, GameObject parent, float y = 0, bool active = true)
    {
        var go = Obj(name, parent, y: y, active: active);
        Img(go, name);
        return go.AddComponent<Button>();
    }

    /// <summary>
    /// The quit confirmation and the main menu start inactive, and the menu image starts at alpha
    /// 0. The blinking start button reveals the menu through its ScaleOutAnimation.
    /// </summary>
    public static void Title()
    {
        var canvas = Canvas();
        var confirmation = Obj("QuitConfirmationPanel", canvas, active: false);
        Img(confirmation, "quit_confirmation");
        var menu = Obj("TitleMainMenuPanel", canvas, active: false);
        Img(menu, "menu_panel", 0);
        var buttons = new[] { "PlayButton", "CharacterSelectButton", "ConfigButton", "QuitButton" }
            .Select((name, i) => UIButton(name, menu, 300 - 200 * i)).ToArray();
        // Each button gets an appear animation numbered 0 to 3 in that same order, and the panel
        // receives them in that order.
        Add<PanelAppearAnimation>(menu, "buttonAnimationList", buttons.Select((b, i) => Add<ButtonAppearAnim>(b.gameObject, "indexNumber", i)).ToList());
        Add<TitleMainMenuPanel>(menu, "gamePlayButton", buttons[0], "characterSelectButton", buttons[1], "configButton", buttons[2],
            "quitButton", buttons[3], "appQuitComfirmationPanel", confirmation);

        var start = UIButton("StartButton", canvas, -500).gameObject;
        start.AddComponent<BlinkAnimation>();
        start.AddComponent<StartButton>();
        var scaleOut = Obj("StartButtonScaleOut", start);
        Img(scaleOut, "start_button");
        Add<ScaleOutAnimation>(scaleOut, "titleMainMenuPanel", menu);
    }

    public static void Loading()
    {
        var canvas = Canvas();
        var bar = Obj("ProgressBar", canvas);
        // The bar starts empty and the text at "0%".
        var progressImage = Set(Img(bar, "progress_bar"), "fillAmount", 0f);
        var text = Obj("ProgressText", canvas, y: 100);
        Add<LoadScene>(Obj("LoadScene"), "progressImage", progressImage, "progressText", Txt(text, "0%"));
    }

    public static void CharacterSelect()
    {
        var canvas = Canvas();
        var player = Obj("Player");
        Add<CharacterSelectManager>(Obj("CharacterSelectManager"), "playerSpriteRenderer", SpriteOn(player, "player"));
        // Goes back to scene index 0.
        Add<BackButton>(UIButton("BackButton", canvas, 850).gameObject, "backSceneIndex", 0);
    }

    /// <summary>
    /// Six reel colours. Their count also sets how many reel_ sprites the roulette bar gets: reel_0
    /// to reel_5.
    /// </summary>
    static readonly Color[] ReelColors =
        { new Color(1, 0.6f, 0.8f), Color.yellow, new Color(0.6f, 0.2f, 0.8f), Color.green, Color.cyan, Color.red };

    public static void Roulette()
    {
        var canvas = Canvas();
        // The reel panel.
        var panel = Obj("RoulettePanel", canvas);
        Group(panel);
        var roulettePanel = panel.AddComponent<RoulettePanel>();
        var fireImage = Obj("FireImage", panel);
        Img(fireImage, "fire");
        var consume = Obj("ConsumeValueText", panel, y: -600);
        Txt(consume, "20");
        var stopText = Obj("StopText", panel, y: -400, active: false);
        Txt(stopText, "STOP");
        var attention = Obj("AttentionText", panel, y: -400);
        var getText = Obj("CharacterGetText", panel, y: 300);
        Txt(getText, "GET!", 0);
        var back = Obj("RouletteBackButton", panel, x: -400, y: 850);
        Img(back, "back_button");
        var close = Obj("RouletteCloseButton", panel, x: 400, y: 850);
        Img(close, "close_button");
        var reel = Obj("RouletteReel", panel);
        SpriteOn(reel, "reel");
        // The reel's start button: a Button wired to RouletteStart that hides itself and shows the
        // stop text; the gacha's RouletteStartButton on it stays off, the reel only shows it again.
        var startButton = UIButton("ReelStartButton", panel, -800);
        var startButtonLink = startButton.gameObject.AddComponent<RouletteStartButton>();
        startButtonLink.enabled = false;
        var reelImage = Add<RouletteReelImage>(reel, "rouletteStartButton", startButtonLink, "backButton", back.AddComponent<BackToMainButton>(),
            "rouletteSpriteList", ReelColors.ToList(), "characterGetText", getText.AddComponent<CharacterGetText>(), "fireImage", fireImage,
            "consumeValueText", consume, "stopText", stopText, "attentionText", Txt(attention));
        // Listeners run in the order added: start the reel, hide this button, then show the stop
        // text.
        startButton.onClick.AddListener(reelImage.RouletteStart);
        startButton.onClick.AddListener(() => startButton.gameObject.SetActive(false));
        startButton.onClick.AddListener(() => stopText.SetActive(true));
        var stopButton = reel.AddComponent<RouletteStopButton>();
        // The close button is built inside this call with the stop button, then assigned to the
        // stop button, so each holds the other.
        Set(stopButton, "rouletteClose", Add<RouletteCloseButton>(close, "rouletteStop", stopButton, "roulettePanel", roulettePanel));

        // The wheel, the reel bar and the stage roulette.
        var wheel = Obj("RouletteWheel", y: 2);
        SpriteOn(wheel, "wheel");
        // The manager turns the wheel's transform; the WheelStopButton below calls its Stop.
        var manager = Add<RouletteManager>(Obj("RouletteManager"), "roulette", wheel.transform);
        UIButton("WheelStopButton", canvas, -700).onClick.AddListener(manager.Stop);
        var bar = Obj("RouletteBar", canvas, y: 400);
        Img(bar, "reel_0");
        // Six bar sprites, with a stopTime of 3.
        Add<RouletteBar>(bar, "rouletteSpriteList", Arts("reel_", ReelColors.Length), "stopTime", 3f);
        var stage = Obj("StageRoulette", y: -2);
        SpriteOn(stage, "stage_roulette");
        // Grows from 0.5 to 1.5 scale over 1 s, with z kept at 1.
        Add<StageRoulette>(stage, "startScale", new Vector3(0.5f, 0.5f, 1), "endScale", new Vector3(1.5f, 1.5f, 1), "duration", 1f);
    }

    public static void States()
    {
        // This scene holds only a GameStateController.
        Obj("GameStateController").AddComponent<GameStateController>();
    }
}
