// Scene 2, MainStage: the objects, components, inspector values and event wiring of the game's
// main scene, with blank placeholder art. No game logic: that is all in src/.
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using static Build;

static partial class Scenes
{
    /// <summary>
    /// Sets how many skins, faces, icons, effect sprites and names every list in MainStage and its
    /// screens is built with. Changing it changes all of them together.
    /// </summary>
    const int Characters = 20;
    /// <summary>
    /// Display names count from 1 ("Character 1" to "Character 20"), while the art and skin lists
    /// count from 0 (fire_0 to fire_19). Index i therefore pairs with name i+1.
    /// </summary>
    static readonly string[] CharacterNames = Enumerable.Range(1, Characters).Select(i => "Character " + i).ToArray();

    /// <summary>
    /// Builds every object first and assigns most cross-references at the end. Many components
    /// point at objects created later, so the final Set calls must stay after everything they name.
    /// </summary>
    public static void MainStage()
    {
        Add<Camera>(Obj("Main Camera", tag: "MainCamera"));
        var mainBGM = Sound("MainBGM");
        var rainBGM = Sound("RainBGM");
        // The invincible music starts silent; the int-free 0f goes straight into the float volume
        // field.
        var invincibleBGM = Add<AudioSource>(Obj("InvincibleBGM"), "volume", 0f);

        // The player: body, light circle (first child), face, and the abilities.
        var player = Obj("Player", tag: "Player");
        // The player's skeleton gets 21 skins, fire_0 to fire_19 plus onibichan_rainbow, and three
        // animations: animation (1 s), tap (0.4 s) and damage (0.5 s).
        var body = Skeleton(player, Names("fire_", Characters).Append("onibichan_rainbow"), ("animation", 1f), ("tap", 0.4f), ("damage", 0.5f));
        var rb2d = player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        var controller = player.AddComponent<PlayerController>();
        player.AddComponent<InvisibleMode>();
        // The FireController's skin list leaves out the rainbow skin, so it holds only the 20
        // fire_ skins.
        var fire = Add<FireController>(player, "skinNameList", Names("fire_", Characters));
        var jumping = player.AddComponent<Jumping>();
        player.AddComponent<HorizontalMove>();
        var collision = player.AddComponent<CharacterCollision>();
        var useless = player.AddComponent<ToBeUseless>();

        // Created as the first object parented to Player, which makes it the player's first child.
        var light = Obj("LightCircle", player);
        SpriteOn(light, "light_circle_0");
        var barrier = Obj("Barrier", light);
        // The barrier sprite starts disabled.
        var barrierRenderer = Add<SpriteRenderer>(barrier, "sprite", Art("barrier"), "enabled", false);
        Add<InvincibleBarrier>(barrier, "duration", 2f, "rotateValue", 360f);
        // Shine is a top-level, inactive object; ShinyEffect follows the player's transform,
        // shifted up by offsetY 0.5.
        var shine = Obj("Shine", active: false);
        SpriteOn(shine, "shine");
        Add<ShinyEffect>(shine, "target", player.transform, "offsetY", 0.5f);
        // Two circle sprites, light_circle_0 and light_circle_1. The renderer above starts on the
        // first.
        Add<LightCircle>(light, "barrier", barrierRenderer, "shine", shine, "lightCircleSpriteList", Arts("light_circle_", 2));
        var lightFade = light.AddComponent<LightCircleFadeAnimation>();

        // Face is not parented to the player; TraceFace is given the controller and a 0.1 vertical
        // offset instead.
        var face = Obj("Face");
        var faceRenderer = SpriteOn(face);
        var faceAnimation = Add<FaceAnimation>(face, "playerNormalFaceList", Arts("face_", Characters), "playerInvincibleFaceList", Arts("face_rainbow_", Characters));
        Add<TraceFace>(face, "player", controller, "offset", new Vector2(0, 0.1f));

        var fxParent = Obj("JumpEffectParent");
        Add<JumpEffectParent>(fxParent, "player", controller);
        var flyingFx = Obj("FlyingFx");
        SpriteOn(flyingFx);
        Add<FlyingFx>(flyingFx, "effectSpriteList", Arts("flying_fx_", Characters), "invincibleSprite", Art("flying_fx_rainbow"));
        // Made into a prefab only after its components and values are set, so the template carries
        // them.
        Prefab(flyingFx);

        // The stage: walls, hazards, item, star, water, rain and lights.
        foreach (var (side, x) in new[] { ("Left", -2.8f), ("Right", 2.8f) })
            Obj(side + "Wall", tag: "Wall", x: x).AddComponent<Collider2D>();
        // Left uses x -2.5 with direction 1 and Right uses x 2.5 with direction -1. Each gets five
        // DontTouch slots at local y -3, -1.5, 0, 1.5 and 3 (for i = 1: -4.5 + 1.5 = -3).
        var spawnPoints = new[] { ("Left", -2.5f, 1), ("Right", 2.5f, -1) }.Select(s =>
        {
            var (side, x, direction) = s;
            var spawnPoint = Obj("SpawnPoint" + side, x: x);
            for (int i = 1; i <= 5; i++)
            {
                var slot = Obj(side + "SpawnPoint" + i, spawnPoint, "DontTouch", y: -4.5f + 1.5f * i);
                // The slots start at zero width and height.
                slot.transform.localScale = new Vector3(0, 0, 1);
                SpriteOn(slot, "liquid");
                slot.AddComponent<Collider2D>();
                Add<LiquidTweenAnimation>(slot, "directionX", direction);
            }
            return spawnPoint.AddComponent<SpawnPoint>();
        }).ToArray();
        // Index 0 is the left spawn point and index 1 the right, following the order of the tuple
        // array above.
        var dontTouch = Add<DontTouchObjects>(Obj("DontTouchObjects"), "spawnPointLeft", spawnPoints[0], "spawnPointRight", spawnPoints[1]);

        var itemSpawnPoint = Obj("ItemSpawnPoint");
        var item = Obj("Item", tag: "Item");
        SpriteOn(item, "item");
        item.AddComponent<Collider2D>();
        item.AddComponent<FloatingObject>();
        Prefab(item);
        // Lazy query; the ToList below creates the three positions (-1, 2), (1, -1) and (0, 3)
        // exactly once, as children of ItemSpawnPoint.
        var itemPositions = new[] { (-1f, 2f), (1f, -1f), (0f, 3f) }.Select((p, i) => Obj("ItemPosition" + (i + 1), itemSpawnPoint, x: p.Item1, y: p.Item2).transform);
        var itemSpawner = Add<ItemSpawnPoint>(itemSpawnPoint, "item", item, "spawnPositionList", itemPositions.ToList());

        // Vertical layout of the stage edges: leaves at y 5.5, water at -5.5, bounce water at -5,
        // the Bottom collider at -6.
        var leaves = Obj("Leaves", tag: "DontTouch", y: 5.5f);
        SpriteOn(leaves, "leaves");
        leaves.AddComponent<Collider2D>();
        leaves.AddComponent<TopTreesTweenAnim>();
        var water = Obj("BottomWater", tag: "DontTouch", y: -5.5f);
        SpriteOn(water, "water");
        water.AddComponent<Collider2D>();
        water.AddComponent<WaterScrollController>();
        var bounceWater = Obj("BounceWater", active: false, y: -5f);
        SpriteOn(bounceWater, "bounce_water");
        Obj("Bottom", tag: "Bottom", y: -6f).AddComponent<Collider2D>();
        var wave = Obj("BottomWave", y: -5f);
        SpriteOn(wave, "wave");
        var bottomWave = wave.AddComponent<BottomWave>();

        var star = Obj("InvisibleStar", y: 6f);
        SpriteOn(star, "star");
        Add<Rigidbody2D>(star, "isKinematic", true);
        star.AddComponent<Collider2D>();
        // The star receives two sounds: StarGetSE in its star field and StarFallSE in audioSource.
        var invisibleStar = Add<InvisibleStar>(star, "player", controller, "star", Sound("StarGetSE"), "audioSource", Sound("StarFallSE"));

        var rainDrop = Obj("RainDrop");
        SpriteOn(rainDrop, "rain_drop");
        Add<Rigidbody2D>(rainDrop, "isKinematic", true);
        rainDrop.AddComponent<Collider2D>();
        Add<RainDrop>(rainDrop, "fallSpeed", 3f);
        // The rain drop is made a prefab after its kinematic body, collider and fall speed of 3
        // are set. DropShooter at y 6 then receives it.
        Prefab(rainDrop);
        Add<DropShooter>(Obj("DropShooter", y: 6f), "rainDrop", rainDrop);

        var splashedDrop = Obj("SplashedDrop");
        // No skins, and a single 0.5 s animation.
        Skeleton(splashedDrop, new string[0], ("animation", 0.5f));
        splashedDrop.AddComponent<SplashedDrop>();
        Prefab(splashedDrop);

        var lights = Obj("FloatingLights");
        for (int i = 1; i <= 3; i++)
        {
            // The three lights sit at x -1, 0 and 1, all at y 1.
            var titleLight = Obj("FloatingLight" + i, lights, x: i - 2, y: 1);
            SpriteOn(titleLight, "title_light");
            Add<TitleLightCircle>(titleLight, "duration", 1f, "moveValueY", 0.2f, "endOpacity", 0.3f);
        }
        var floatingLights = lights.AddComponent<FloatingLights>();

        var burntWood = Obj("BurntWood", active: false, y: -4f);
        SpriteOn(burntWood, "burnt_wood");
        var takibi = Obj("Takibi", y: -4.5f);
        // A skeleton with takibi_0 to takibi_19 skins and no animations.
        Skeleton(takibi, Names("takibi_", Characters));
        var takibiSkin = Add<SkinChanger>(takibi, "skinList", Names("takibi_", Characters));
        // The player's SkinChanger has startActivation set to false; the takibi one keeps its
        // default.
        var playerSkin = Add<SkinChanger>(player, "skinList", Names("fire_", Characters), "startActivation", false);
        var smoke = Obj("Smoke", active: false);
        Skeleton(smoke, new string[0], ("animation", 2f));
        // SmokeAppear's gameOverPanel is filled in further down, once that panel exists.
        var smokeAppear = Add<SmokeAppear>(smoke, "smokeSE", Sound("SmokeSE"));

        // The UI canvas.
        var canvas = Obj("Canvas", ui: true);
        // The canvas is sized 1080 by 1920; every canvas child below gets a RectTransform from
        // Obj.
        var canvasRect = Set((RectTransform)canvas.transform, "sizeDelta", new Vector2(1080, 1920));
        var inputPanel = Obj("InputPanel", canvas);
        Img(inputPanel, alpha: 0);
        // A fully transparent image with a Button; each click calls Jumping.VerticalMoving.
        inputPanel.AddComponent<Button>().onClick.AddListener(jumping.VerticalMoving);
        var touchToStart = Obj("TouchToStartPanel", canvas);
        Group(touchToStart);
        var touchToStartPanel = touchToStart.AddComponent<TouchToStartPanel>();
        var backUI = Obj("BackUICanvas", canvas);
        Group(backUI);
        var backUICanvas = backUI.AddComponent<BackUserInterfaceCanvas>();
        var mainUI = Obj("MainUIPanel", canvas);
        Group(mainUI);
        var mainUIPanel = mainUI.AddComponent<MainUIPanel>();
        var score = Obj("ScoreLabel", mainUI);
        Txt(score, "0");
        var scoreLabel = score.AddComponent<ScoreLabel>();
        var fps = Obj("DebugFPSLabel", canvas);
        Txt(fps);
        fps.AddComponent<DebugFPSLabel>();
        // The pause text, black layer and pause button all start inactive.
        var pauseText = Obj("PauseText", canvas, active: false);
        Txt(pauseText, "PAUSE");
        var blackLayer = Obj("BlackLayer", canvas, active: false);
        Img(blackLayer, alpha: 0.5f);
        var pause = Obj("PauseButton", canvas, active: false);
        Img(pause, "pause_button");
        var pauseButton = Add<PauseButton>(pause, "player", controller, "audioSource", Sound("PauseSE"));
        var itemGet = Obj("ItemGetText", canvas);
        // Starts at alpha 0.
        Txt(itemGet, "+1", 0);
        itemGet.AddComponent<Outline>();
        // Given the canvas RectTransform, the controller and the score label.
        var itemGetText = Add<ItemGetText>(itemGet, "canvasRect", canvasRect, "player", controller, "scoreLabel", scoreLabel);

        // The game over panel, opened by the smoke.
        var gameOver = Obj("GameOverPanel", canvas, active: false);
        // The panel starts inactive.
        Group(gameOver);
        var resultLayer = Obj("ResultBackLayer", gameOver);
        // Starts at alpha 0; ResultBackLayer gets duration 0.5, endValue 0.8 and delay 1.
        SpriteOn(resultLayer, "result_back", 0);
        Add<ResultBackLayer>(resultLayer, "duration", 0.5f, "endValue", 0.8f, "delay", 1f);
        var newRecord = Obj("NewRecordText", gameOver, active: false);
        Txt(newRecord, "NEW RECORD");
        Add<NewRecordTweenAnim>(newRecord, "duration", 0.5f, "endValue", 0.2f);
        // Makes a child of the game over panel showing "0", with a TextCountUp of the given type
        // tied to the score label. Any extra name/value pairs are applied afterwards.
        TextCountUp CountUp(string name, TextCountUp.CountType type, params object[] fields)
        {
            var counter = Obj(name, gameOver);
            Txt(counter, "0");
            return Set(Add<TextCountUp>(counter, "countType", type, "scoreLabel", scoreLabel), fields);
        }
        // Only the current-score counter gets the new record text and the two result sounds.
        CountUp("ScoreText", TextCountUp.CountType.CurrentScore, "newRecordText", newRecord,
            "newRecordAudio", Sound("NewRecordSE"), "normalAudio", Sound("NormalResultSE"));
        var best = CountUp("BestScoreText", TextCountUp.CountType.BestScore);
        var items = CountUp("ItemCountText", TextCountUp.CountType.Items);
        var plays = CountUp("PlayCountText", TextCountUp.CountType.PlayCount);
        var retry = Obj("RetryButton", gameOver);
        Img(retry, "retry_button");
        Group(retry);
        // The retry button starts with isActive false and is handed to the share button below.
        var retryButton = Add<RetryButton>(retry, "audioSource", Sound("RetrySE"), "isActive", false);
        var share = Obj("ShareButton", gameOver);
        Img(share, "share_button");
        Group(share);
        Add<ShareButton>(share, "audioSource", Sound("ShareSE"), "retryButton", retryButton, "score", scoreLabel, "isActive", false);
        // The menu item list holds retry first, then share.
        var gameOverPanel = Add<GameOverPanel>(gameOver, "bestScoreText", best, "itemGetText", items, "playCountText", plays,
            "gameOverMenuItemList", List(retry.AddComponent<GameOverMenuItem>(), share.AddComponent<GameOverMenuItem>()));
        // Assigned here because the panel did not exist when SmokeAppear was added.
        Set(smokeAppear, "gameOverPanel", gameOverPanel);

        // The select button and the roulette button refer to each other. The select button is
        // built first and passed into the gacha builder, then receives the roulette button's
        // object.
        var selectButton = MainStageCharacterSelect(canvas, inputPanel, faceAnimation, fire, takibiSkin, playerSkin);
        var rouletteButton = MainStageGacha(canvas, inputPanel, selectButton.gameObject);
        Set(selectButton, "rouletteButton", rouletteButton.gameObject);

        Set(jumping, "flyingFx", flyingFx, "mainUIPanel", mainUIPanel, "backUICanvas", backUICanvas, "touchToStartPanel", touchToStartPanel,
            "characterSelectButton", selectButton, "rouletteButton", rouletteButton, "fxParent", fxParent.transform,
            "jumpingSE", Sound("JumpSE"), "floatingLights", floatingLights, "playerFaceMesh", faceRenderer);
        // The invincibleBarrier field receives the InvisibleStar component.
        Set(controller, "pauseText", pauseText, "blackLayer", blackLayer, "pauseButton", pauseButton, "invincibleBarrier", invisibleStar);
        Set(player.GetComponent<InvisibleMode>(), "mainBGM", mainBGM, "invincibleBGM", invincibleBGM, "face", faceAnimation);
        Set(collision, "dontTouchObjects", dontTouch, "itemSpawner", itemSpawner, "scoreLabel", scoreLabel, "itemGetText", itemGetText,
            "splashedDrop", splashedDrop, "bounceSE", Sound("BounceSE"), "sideOutSE", Sound("SideOutSE"), "extinguishedSE", Sound("ExtinguishedSE"),
            "eatSE", Sound("EatSE"), "wallHitSE", Sound("WallHitSE"), "invisibleStar", invisibleStar, "bounceWater", bounceWater, "face", faceAnimation);
        // Hands ToBeUseless the smoke, burnt wood, music, UI panels and other objects built above,
        // using the field names as the component declares them. It must stay after all of them.
        Set(useless, "smokeObject", smoke, "elasedWood", burntWood, "blackLayer", blackLayer, "mainUIPanel", mainUIPanel,
            "backUICanvas", backUICanvas, "currentScoreText", scoreLabel, "mainBGM", mainBGM, "rainBGM", rainBGM, "invincibleBGM", invincibleBGM,
            "uselessSprite", Art("useless"), "lightCircleAnim", lightFade, "bottomWave", bottomWave, "inputPanel", inputPanel,
            "pauseButton", pauseButton, "face", face);
    }
}
