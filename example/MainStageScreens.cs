// MainStage's character select and gacha screens (objects, inspector values, wiring; no logic).
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
    /// <summary>
    /// Builds the select canvas hidden (alpha 0, not interactable) behind a 0.5 s CanvasGroup fade,
    /// and returns the button that opens it. The caller sets the button's rouletteButton
    /// afterwards.
    /// </summary>
    static CharacterSelectButton MainStageCharacterSelect(GameObject canvas, GameObject inputPanel, FaceAnimation face, FireController fire,
        SkinChanger takibiSkin, SkinChanger playerSkin)
    {
        var button = Obj("CharacterSelectButton", canvas, x: -300, y: -700);
        Img(button, "character_select_button");
        var selectCanvas = Obj("CharacterSelectCanvas", canvas);
        // alpha 0 and interactable false.
        Group(selectCanvas, 0, false);
        var fade = Add<TransitionFade>(selectCanvas, "duration", 0.5f, "rootType", TransitionFade.RootType.CanvasGroup);
        var contents = Obj("Contents", selectCanvas);
        var cursor = Obj("Cursor", selectCanvas);
        Img(cursor, "cursor");
        // The cursor carries an empty text child.
        Txt(Obj("CursorText", cursor));
        var nameText = Txt(Obj("CharacterNameText", selectCanvas, y: 300));

        // The selected face, body and back button start inactive under this object.
        var others = Obj("CharacterSelectOthers", selectCanvas, active: false);
        var selectedFace = Obj("SelectedFace", others, y: 600);
        SpriteOn(selectedFace);
        // Faces face_0 to face_19, one per character index.
        var faceChanger = Add<SelectedFace>(selectedFace, "faceList", Arts("face_", Characters));
        var faceAnim = Add<CharacterSelectFaceAnim>(selectedFace, "duration", 0.25f);
        var selectedBody = Obj("SelectedBody", others, y: 600);
        // The body skeleton has fire_0 to fire_19 skins and one 1 s animation; SelectedBody gets
        // the same names.
        Skeleton(selectedBody, Names("fire_", Characters), ("animation", 1f));
        var bodyChanger = Add<SelectedBody>(selectedBody, "skinNameList", Names("fire_", Characters));
        var bodyAnim = Add<CharacterSelectBodyAnim>(selectedBody, "duration", 0.25f);
        var back = Obj("CharacterSelectBackButton", others, x: -400, y: 850);
        Img(back, "back_button");
        back.AddComponent<BackToMainButton>();

        var iconSE = Sound("IconSE");
        var icons = Enumerable.Range(0, Characters).Select(i =>
        {
            // A four-column grid, 200 apart. Icon 5 lands at (-100, -100) and icon 19 at (300,
            // -700), so the 20 icons fill five rows.
            var icon = Obj("CharacterIcon" + i, contents, x: -300 + 200 * (i % 4), y: 100 - 200 * (i / 4));
            Img(icon);
            icon.AddComponent<Button>();
            // Each icon gets its index, its own sprite icon_i, the two locked sprites
            // icon_locked_0 and icon_locked_1, and name CharacterNames[i] ("Character 1" for index
            // 0). All icons share the one IconSE source.
            Add<CharacterSelectIcon>(icon, "index", i, "cursorRectTransform", cursor.transform, "trueSprite", Art("icon_" + i),
                "enableSpriteList", Arts("icon_locked_", 2), "characterNameText", nameText, "characterName", CharacterNames[i],
                "faceAnimation", face, "fireController", fire, "skinChanger", playerSkin, "takibiSkin", takibiSkin,
                "characterSelectAnim", bodyAnim, "characterSelectfaceAnim", faceAnim, "audioSource", iconSE);
            // The cast holds because the icon is built under the canvas, where Obj always adds a
            // RectTransform.
            return (RectTransform)icon.transform;
        }).ToList();
        // The cursor gets the icon transforms in index order, matching each icon's index field.
        var selectCursor = Add<CharacterSelectCursor>(cursor, "iconRectTransformList", icons);

        return Add<CharacterSelectButton>(button, "inputPanel", inputPanel, "characterSelectCanvas", fade, "contents", contents,
            "characterSelectOthers", others, "cursor", selectCursor, "selectedFace", faceChanger, "selectedBody", bodyChanger,
            "characterNameText", nameText, "audioSource", Sound("CharacterSelectSE"), "nameList", CharacterNames.ToList());
    }

    /// <summary>
    /// Builds the gacha screen and its draw animation, wires the start and end buttons with the
    /// white-out between them, and returns the button that opens the screen.
    /// </summary>
    static RouletteButton MainStageGacha(GameObject canvas, GameObject inputPanel, GameObject selectButton)
    {
        var button = Obj("RouletteButton", canvas, x: 300, y: -700);
        Img(button, "roulette_button");
        // The background is a world sprite, not a canvas child, so it fades through its
        // SpriteRenderer. It starts at alpha 0.
        var background = Obj("GachaBackground");
        SpriteOn(background, "gacha_background", 0);
        var backgroundFade = Add<TransitionFade>(background, "duration", 0.5f, "rootType", TransitionFade.RootType.SpriteRenderer);
        var gachaCanvas = Obj("GachaCanvas", canvas, active: false);
        // The gacha canvas starts both inactive and hidden: alpha 0, not interactable.
        Group(gachaCanvas, 0, false);
        var canvasFade = Add<TransitionFade>(gachaCanvas, "duration", 0.5f, "rootType", TransitionFade.RootType.CanvasGroup);
        var banner = Obj("GachaBanner", gachaCanvas, y: 600);
        Img(banner, "gacha_banner");
        var attention = Obj("AttentionText", gachaCanvas, y: -400);
        var attentionText = Txt(attention);
        // The same object holds two components: the plain Text (attentionText) and
        // GachaAttensionText, whose shortage colour is red.
        var attensionText = Add<GachaAttensionText>(attention, "shortageColor", Color.red);
        var count = Obj("GachaItemCountText", gachaCanvas, y: 800);
        Txt(count);
        var countText = count.AddComponent<CurrentItemGetCountText>();
        var consume = Obj("ConsumeValueText", gachaCanvas, y: -600);
        // The "20" shown here is separate from consumeValue 20 on the start button below, so the
        // two must be changed together.
        var consumeText = Txt(consume, "20");
        var start = Obj("RouletteStartButton", gachaCanvas, y: -600);
        Img(start, "gacha_start_button");
        var end = Obj("GachaEndButton", gachaCanvas, active: false, x: 300, y: -800);
        Img(end, "gacha_end_button");
        var back = Obj("GachaBackButton", gachaCanvas, x: -400, y: 850);
        Img(back, "back_button");
        var backButton = back.AddComponent<BackToMainButton>();
        var results = Obj("GetCharacterObjects", gachaCanvas, active: false);
        var drawn = Obj("GachaCharacter", results);
        SpriteOn(drawn);
        var gachaCharacter = Add<GachaGetCharacter>(drawn, "characterSpriteList", Arts("character_", Characters));
        var drawnName = Obj("GachaCharacterName", results, y: -200);
        Txt(drawnName);
        var nameText = Add<GachaCharacterNameText>(drawnName, "nameList", CharacterNames.ToList());
        // The get text and the scrollbar sit on the main canvas, not on the gacha canvas. The get
        // text starts at alpha 0.
        var getText = Obj("CharacterGetText", canvas, y: 300);
        Txt(getText, "GET!", 0);
        var characterGetText = getText.AddComponent<CharacterGetText>();
        var scrollbar = Obj("Scrollbar", canvas);
        scrollbar.AddComponent<Scrollbar>();
        Add<ScrollbarController>(scrollbar, "rouletteCanvas", gachaCanvas);

        // The performance object starts inactive and holds the gacha animation, the fire animation
        // and the orb.
        var performance = Obj("GachaPerformance", active: false);
        var animation = Obj("GachaAnimation", performance);
        // One 2 s gacha_animation and no skins. Its MeshRenderer is passed to both the start
        // button and the roulette button.
        var gachaSpine = Skeleton(animation, new string[0], ("gacha_animation", 2f));
        var fireAnimation = Obj("FireAnimation", performance);
        var orb = Obj("FireOrb", performance);
        SpriteOn(orb, "fire_orb");
        // Top-level and at alpha 0.
        var whiteOut = Obj("WhiteOut");
        SpriteOn(whiteOut, "white", 0);
        var fireRing = orb.AddComponent<GachaFireRingAnimation>();

        var startButton = Add<RouletteStartButton>(start, "currentItemGetCount", countText, "consumeValue", 20, "backButton", backButton,
            "attentionText", attentionText, "getCharacterObjects", results, "getText", getText, "bannarImage", banner,
            "consumeValueText", consumeText, "audioSource", Sound("GachaStartSE"), "gachaAnimation", gachaSpine,
            "gachaMesh", animation.GetComponent<MeshRenderer>(), "gachaSoundA", Sound("GachaSoundA"), "gachaSoundB", Sound("GachaSoundB"),
            "uselessSound", Sound("UselessSE"));
        var endButton = Add<GachaEndButton>(end, "backButton", backButton, "consumeValueText", consume, "attentionText", attentionText,
            "fireOrb", fireRing, "getCharacterObjects", results, "getText", getText, "fireAnimation", fireAnimation, "bannarImage", banner);
        // The white-out needs both buttons, and the start button needs the white-out. The start
        // button is created first and given the white-out at the next step.
        var whiteOutAnim = Add<WhiteOutSpriteAnim>(whiteOut, "getCharacterObjects", results, "gachaGetCharacter", gachaCharacter,
            "characterNameText", nameText, "characterGetText", characterGetText, "attensionText", attensionText,
            "rouletteStartButton", startButton, "gachaEndButton", endButton);
        Set(startButton, "whiteOut", whiteOutAnim);
        // The fire ring's white-out link is assigned last, once the white-out animation exists.
        Set(fireRing, "endScaleValue", 1f, "duration", 0.5f, "offsetScaleValue", 0.1f, "subDuration", 0.5f,
            "whiteOutBeginTimer", 1f, "whiteOutSpriteAnim", whiteOutAnim);

        // Returns the roulette button after every piece it references has been built.
        return Add<RouletteButton>(button, "inputPanel", inputPanel, "charaSelectButton", selectButton, "rouletteCanvas", canvasFade,
            "gachaPerformance", performance, "currentItemGetCountText", countText, "gachaRenderer", animation.GetComponent<MeshRenderer>(),
            "gachaBannar", banner, "getText", getText, "attensionText", attensionText, "audioSource", Sound("RouletteSE"),
            "backGround", backgroundFade);
    }
}
