// The example host's scenes, built in code in place of the engine's scene files: the objects, their scripts and
// the fields that the scene sets. Art is a blank placeholder with a name.
using System.Linq;
using UnityEngine;

/// <summary>
/// Scene builders that create each scene's objects, attach scripts and fill the fields that the
/// scripts read.
/// </summary>
static class Scenes
{
    /// <summary>
    /// The keys must match the scene names passed to the loads exactly, including the lowercase
    /// "main".
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["Intro"] = Intro;
        Engine.Scenes["Explanation"] = Explanation;
        Engine.Scenes["main"] = MainScene;
    }

    /// <summary>
    /// The z coordinate stays 0, since the position is built from x and y only.
    /// </summary>
    static GameObject Make(string name, string tag, float x, float y)
    {
        GameObject gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y);
        return gameObject;
    }

    static GameObject Sprite(string name, string tag, float x, float y)
    {
        GameObject gameObject = Make(name, tag, x, y);
        // The sprite takes the object's name, so Show prints the same name after "sprite".
        gameObject.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        return gameObject;
    }

    // A GUI texture centred on its position, which is a fraction of the screen's size.
    static GUITexture Texture(string name, string tag, float x, float y, float width, float height)
    {
        GUITexture texture = Make(name, tag, x, y).AddComponent<GUITexture>();
        // The inset is centred on the position: width 100 and height 50 give (-50, -25, 100, 50),
        // so the texture reaches 50 pixels to each side and 25 pixels above and below.
        texture.pixelInset = new Rect(-width / 2, -height / 2, width, height);
        texture.texture = new Texture(name);
        return texture;
    }

    static GUIText Text(string name, string tag, float x, float y, string text)
    {
        // The position is a screen fraction, not pixels, so 0.5, 0.1 means the middle of the
        // screen, near the bottom.
        GUIText guiText = Make(name, tag, x, y).AddComponent<GUIText>();
        guiText.text = text;
        return guiText;
    }

    // A button script (ButtonScript, ToggleButtonScript or ShopButtonScript) on its texture, with its action.
    static dynamic Button<T>(string name, string tag, float x, float y, string action) where T : MonoBehaviour, new()
    {
        // Every button is 100 by 50 pixels.
        GUITexture texture = Texture(name, tag, x, y, 100, 50);
        // dynamic lets the three script types share normal, pressed and Action without a common
        // type; a field that a type lacks fails only at run time.
        dynamic button = texture.gameObject.AddComponent<T>();
        button.normal = texture.texture;
        // The pressed texture is named after the button plus " pressed", which Show prints when
        // the button's state swaps it in.
        button.pressed = new Texture(name + " pressed");
        button.Action = action;
        return button;
    }

    static GUITexture ShopButton(string name, float x, float y, string action)
    {
        // The dynamic result is converted to ShopButtonScript at run time, and every shop button
        // gets the InShopComponent tag.
        ShopButtonScript button = Button<ShopButtonScript>(name, "InShopComponent", x, y, action);
        button.lockTexture = new Texture(name + " lock");
        // The caller gets the texture, which GuiMatrix positions.
        return button.guiTexture;
    }

    static void Intro()
    {
        // Each scene builds its own camera, because loading a scene replaces the previous scene's
        // objects.
        Make("Camera", "Untagged", 0, 0).AddComponent<Camera>();
        GameObject logo = Sprite("Logo", "Untagged", 0, 0);
        Animator anim = logo.AddComponent<Animator>();
        anim.AddState("Logo", 2f);
        anim.AddState("End", 0f);
        // IntroScript reaches the logo's animator through its anim field.
        logo.AddComponent<IntroScript>().anim = anim;
    }

    static void Explanation()
    {
        Make("Camera", "Untagged", 0, 0).AddComponent<Camera>();
        GameObject slides = Sprite("Explanation", "Untagged", 0, 0);
        // The five slide sprites go into the script's fields under their own names.
        ExplanationScript explanation = slides.AddComponent<ExplanationScript>();
        explanation.ingame = new Sprite("ingame");
        explanation.ingame2 = new Sprite("ingame2");
        explanation.options = new Sprite("options");
        explanation.shop = new Sprite("shop");
        explanation.score = new Sprite("score");
        // TapHint sits near the bottom centre as a screen fraction.
        explanation.gt = Text("TapHint", "Untagged", 0.5f, 0.1f, "Tap to continue");
    }

    static void MainScene()
    {
        // The controller's object starts at the origin; its Start stores that position as
        // startPos, and during play Update moves it down.
        GraphicalUserInterface gui = Make("Game", "Game", 0, 0).AddComponent<GraphicalUserInterface>();
        gui.c = Make("Camera", "Untagged", 0, 0).AddComponent<Camera>();
        // The camera sits exactly 3 units above the ball (1.436756 minus -1.563244).
        // loadGameScreen restores these same values.
        gui.c.transform.position = new Vector3(0, 1.436756f, -10);

        // The ball, its shadow and the prefabs that it and the walls spawn.
        gui.ball = Sprite("Ball", "Untagged", 0, -1.563244f);
        gui.BallAnimator = gui.ball.AddComponent<Animator>();
        // KugelScript gets the controller and camera through its fields.
        KugelScript kugel = gui.ball.AddComponent<KugelScript>();
        kugel.Gui = gui;
        kugel.c = gui.c;
        kugel.spawnTime = 0.1f;
        // Both trail prefabs are tagged Spur, which is the tag that loadGameScreen sweeps for and
        // destroys.
        kugel.spurNorm = Engine.Prefab(Sprite("SpurNorm", "Spur", 0, 0));
        kugel.spurRobo = Engine.Prefab(Sprite("SpurRobo", "Spur", 0, 0));
        // The shadow reaches the ball through its ball field.
        Sprite("Shadow", "Untagged", 0, 0).AddComponent<Shadow>().ball = gui.ball;
        gui.startArea = Engine.Prefab(Sprite("StartArea", "Untagged", 0, 0));
        // Range(1, 3) yields 1, 2 and 3, giving Overlay1 to Overlay3.
        GameObject[] overlays = Enumerable.Range(1, 3).Select(i => Engine.Prefab(Sprite("Overlay" + i, "Untagged", 0, 0))).ToArray();
        // Six prefabs get MovementAndDelete: the three overlays, the start area and both trails.
        foreach (GameObject scrolling in overlays.Concat(new[] { gui.startArea, kugel.spurNorm, kugel.spurRobo }))
        {
            scrolling.AddComponent<MovementAndDelete>();
        }
        gui.title = Sprite("Title", "Untagged", 0, 3);
        gui.KevinSymbol = Sprite("KevinSymbol", "Untagged", 2.6f, -3.1f);

        // Five walls 4 apart, so that they come one after another on the path's 20 units; the side walls and
        // the ground tiles follow the same path.
        WallReplication[] walls = new WallReplication[5];
        for (int i = 0; i < 5; i++)
        {
            // The offsets are 8, 12, 16, 20 and 24.
            int offset = 8 + 4 * i;
            GameObject wall = Make("Wall" + (i + 1), "Untagged", 0, offset);
            walls[i] = wall.AddComponent<WallReplication>();
            walls[i].Gui = gui;
            // All five walls share one overlay array.
            walls[i].overlay = overlays;
            // Side pieces sit at x -2 and 2 at the wall's height, tagged CollisionObject.
            walls[i].sideTexture1 = Sprite(wall.name + "Left", "CollisionObject", -2, offset);
            walls[i].sideTexture2 = Sprite(wall.name + "Right", "CollisionObject", 2, offset);
            Movement movement = wall.AddComponent<Movement>();
            // Movement gets the same offset and side pieces as the wall script.
            movement.PositionOffset = offset;
            movement.sideTexture1 = walls[i].sideTexture1;
            movement.sideTexture2 = walls[i].sideTexture2;
        }
        // The controller keeps the five walls so that loadGameScreen can reset each one with
        // loadStartPos.
        gui.w1 = walls[0];
        gui.w2 = walls[1];
        gui.w3 = walls[2];
        gui.w4 = walls[3];
        gui.w5 = walls[4];
        // The outer side walls stand at x -2.8 and 2.8, outside the wall pieces at ±2.
        Sprite("SideWallLeft", "CollisionObject", -2.8f, 0).AddComponent<SideWallMovement>();
        Sprite("SideWallRight", "CollisionObject", 2.8f, 0).AddComponent<SideWallMovement>();
        // The ground tiles start at y 0, 10, 20 and 30.
        GroundMovement[] ground = Enumerable.Range(0, 4).Select(i => Sprite("Ground" + (i + 1), "Untagged", 0, 10 * i).AddComponent<GroundMovement>()).ToArray();
        for (int i = 0; i < 4; i++)
        {
            // The offset repeats the start height, so for i = 3 it is 30.
            ground[i].offset = 10 * i;
        }
        gui.g1 = ground[0];
        gui.g2 = ground[1];
        gui.g3 = ground[2];
        gui.g4 = ground[3];

        // MenuMusic and GameMusic end in "Music", which Show's music line matches; ButtonSound
        // does not.
        gui.ButtonAudio = Make("ButtonSound", "Untagged", 0, 0).AddComponent<AudioSource>();
        gui.InMenuAudio = Make("MenuMusic", "Untagged", 0, 0).AddComponent<AudioSource>();
        gui.IngameAudio = Make("GameMusic", "Untagged", 0, 0).AddComponent<AudioSource>();

        // Menu
        Texture("Logo", "InMenuComponent", 0.5f, 0.75f, 240, 100).gameObject.AddComponent<GUIScale>();
        // The menu buttons step down by 0.1, from 0.6 to 0.2. Their tag matches the one that
        // loadMenuScreen enables.
        Button<ButtonScript>("Play", "InMenuComponent", 0.5f, 0.6f, "toGame");
        Button<ButtonScript>("Scores", "InMenuComponent", 0.5f, 0.5f, "toScore");
        Button<ButtonScript>("Shop", "InMenuComponent", 0.5f, 0.4f, "toShop");
        Button<ButtonScript>("Options", "InMenuComponent", 0.5f, 0.3f, "toOptions");
        Button<ButtonScript>("Credits", "InMenuComponent", 0.5f, 0.2f, "toCredits");
        Button<ButtonScript>("Tutorial", "InMenuComponent", 0.25f, 0.08f, "showTutorial");
        Button<ButtonScript>("Quit", "InMenuComponent", 0.75f, 0.08f, "Quit");
        Button<ButtonScript>("SignIn", "InMenuComponent", 0.12f, 0.92f, "signIn");
        Button<ButtonScript>("Submit", "InMenuComponent", 0.37f, 0.92f, "submit");
        Button<ButtonScript>("Leaderboard", "InMenuComponent", 0.63f, 0.92f, "showLeaderboard");
        Button<ButtonScript>("Achievements", "InMenuComponent", 0.88f, 0.92f, "showAchievements");
        // KevinText is Untagged, so every tag sweep turns it off until a load method re-enables
        // it.
        gui.KevinText = Text("KevinText", "Untagged", 0.85f, 0.05f, "");
        gui.KevinText.gameObject.AddComponent<GUIScale>().targetBoundsW = 24;

        // Game, pause and game over
        gui.pauseButton = Button<ToggleButtonScript>("Pause", "InGameComponent", 0.85f, 0.95f, "pause").guiTexture;
        // Both score texts share one position, and inGame fills both with Score.
        gui.ScoreText = Text("ScoreText", "InGameComponent", 0.5f, 0.95f, "");
        gui.ScoreText2 = Text("ScoreText2", "InGameComponent", 0.5f, 0.95f, "");
        // inGame writes the Ready and GO texts into both attention texts.
        gui.AttentionText = Text("AttentionText", "InGameComponent", 0.5f, 0.65f, "");
        gui.AttentionText2 = Text("AttentionText2", "InGameComponent", 0.5f, 0.65f, "");
        Text("PauseText", "InPauseComponent", 0.5f, 0.6f, "Pause");
        Button<ButtonScript>("PauseMenu", "InPauseComponent", 0.2f, 0.8f, "loadMenu");
        // The game-over score text carries ScoreGameOverScreen.
        Text("GameOverScore", "InGameOverComponent", 0.5f, 0.6f, "").gameObject.AddComponent<ScoreGameOverScreen>();
        // Tagged InGameOverComponent, the record texts are enabled by the game-over sweep;
        // loadGameOverScreen then turns them off unless NewHighscore is set.
        gui.NewHighscoreText = Text("NewHighscoreText", "InGameOverComponent", 0.5f, 0.7f, "new highscore");
        gui.NewHighscoreText2 = Text("NewHighscoreText2", "InGameOverComponent", 0.5f, 0.7f, "new highscore");
        Button<ButtonScript>("Retry", "InGameOverComponent", 0.5f, 0.4f, "retry");
        Button<ButtonScript>("GameOverMenu", "InGameOverComponent", 0.2f, 0.8f, "toMenu");

        // The explanation elements of the main scene, shown by no screen
        gui.LeftArrowExplanation = Texture("LeftArrowExplanation", "Untagged", 0.25f, 0.5f, 60, 60);
        gui.RightArrowExplanation = Texture("RightArrowExplanation", "Untagged", 0.75f, 0.5f, 60, 60);
        gui.TapToStartInfo = Text("TapToStartInfo", "Untagged", 0.5f, 0.3f, "Tap to start");
        gui.TouchControl1Explanation = Text("TouchControl1Explanation", "Untagged", 0.25f, 0.4f, "Touch left");
        gui.TouchControl2Explanation = Text("TouchControl2Explanation", "Untagged", 0.75f, 0.4f, "Touch right");
        gui.MovementControlExplanation = Text("MovementControlExplanation", "Untagged", 0.5f, 0.2f, "Tilt to steer");

        // Highscores
        gui.Highscore = Texture("HighscoreBackground", "InScoreComponent", 0.5f, 0.5f, 300, 400);
        // The lines sit at y 0.7 - 0.08 × i: 0.62 for the best entry down to 0.30 for the fifth.
        GUIText[] lines = Enumerable.Range(1, 5).Select(i => Text("Highscore" + i, "InScoreComponent", 0.5f, 0.7f - 0.08f * i, "")).ToArray();
        gui.highscore1Text = lines[0];
        gui.highscore2Text = lines[1];
        gui.highscore3Text = lines[2];
        gui.highscore4Text = lines[3];
        gui.highscore5Text = lines[4];
        Button<ButtonScript>("ScoreMenu", "InScoreComponent", 0.2f, 0.8f, "toMenu");

        // Shop, laid out by GuiMatrix for the screen's size
        GuiMatrix matrix = Make("ShopLayout", "Untagged", 0, 0).AddComponent<GuiMatrix>();
        // The shop textures start with zero position and size; only GuiMatrix gives them a place.
        matrix.bg = Texture("ShopBackground", "InShopComponent", 0, 0, 0, 0);
        matrix.ShopItem1 = Texture("ShopItem1", "InShopComponent", 0, 0, 0, 0);
        matrix.shopItem2 = Texture("ShopItem2", "InShopComponent", 0, 0, 0, 0);
        matrix.shopItem3 = Texture("ShopItem3", "InShopComponent", 0, 0, 0, 0);
        matrix.shopItem4 = Texture("ShopItem4", "InShopComponent", 0, 0, 0, 0);
        // Stone, 8-Ball, Orange and Gold are the names that loadMenuScreen maps to CurrentBall 0
        // to 3.
        matrix.ToggleLock1 = ShopButton("Stone", 0, 0, "Item1");
        matrix.ToggleLock2 = ShopButton("8-Ball", 0, 0, "Item2");
        matrix.ToggleLock3 = ShopButton("Orange", 0, 0, "Item3");
        matrix.ToggleLock4 = ShopButton("Gold", 0, 0, "Item4");
        matrix.Item1Pic = Texture("Item1Pic", "InShopComponent", 0, 0, 0, 0);
        matrix.Item2Pic = Texture("Item2Pic", "InShopComponent", 0, 0, 0, 0);
        matrix.Item3Pic = Texture("Item3Pic", "InShopComponent", 0, 0, 0, 0);
        matrix.Item4Pic = Texture("Item4Pic", "InShopComponent", 0, 0, 0, 0);
        // Robocorn, which maps to CurrentBall 4, is placed here directly, not through GuiMatrix.
        ShopButton("Robocorn", 0.5f, 0.1f, "Robocorn");
        // The active-item marker is 40 by 40 pixels, near the bottom right.
        gui.ShopItemActive = Texture("ShopItemActive", "InShopComponent", 0.9f, 0.1f, 40, 40);
        Button<ButtonScript>("ShopMenu", "InShopComponent", 0.2f, 0.8f, "toMenu");

        // Options and credits
        Button<ToggleButtonScript>("Sound", "InOptionsComponent", 0.5f, 0.6f, "sound");
        Button<ToggleButtonScript>("MovementControl", "InOptionsComponent", 0.5f, 0.5f, "movementcontrol");
        Button<ButtonScript>("OptionsMenu", "InOptionsComponent", 0.2f, 0.8f, "toMenu");
        // The credits text is enabled only by the InCreditsComponent sweep in loadCreditScreen.
        Text("CreditsText", "InCreditsComponent", 0.5f, 0.5f, "Made by the developers");
        Button<ButtonScript>("CreditsMenu", "InCreditsComponent", 0.2f, 0.8f, "toMenu");
    }
}
