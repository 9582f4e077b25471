/*
 * Builds each playable scene from empty game objects and the game's own components, and registers
 * the builders under the names Reporter, SampleScene and HomeCreator. Builders run inside
 * Host.Load, which holds back Awake until the builder returns, so fields set right after
 * AddComponent are in place before any Awake runs. Objects meant to be spawned later (ball, decal,
 * score indicator, stars, win panels, box) are handed to Host.Asset, which takes them out of the
 * scene. Those given a path are then found by Resources.Load. Ground is shared by two scenes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Builds in code what the game's scene files would hold, with blank placeholders for the art.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        Host.Scene("Reporter", Reporter);
        Host.Scene("SampleScene", SampleScene);
        Host.Scene("HomeCreator", HomeCreator);
    }

    /// <summary>
    /// Positions are local. Under a parent they are offsets from it; without one they are world
    /// positions.
    /// </summary>
    private static GameObject Make(string name, Transform parent, Vector3 position, params Type[] components)
    {
        GameObject gameObject = new GameObject(name, components);
        gameObject.transform.SetParent(parent, false);
        gameObject.transform.localPosition = position;
        return gameObject;
    }

    private static void Reporter()
    {
        GameObject dialogBox = Make("Dialog Box", null, Vector3.zero, typeof(RectTransform));
        HumanLanguage humanLanguage = dialogBox.AddComponent<HumanLanguage>();
        humanLanguage.dialogBoxRectTransform = (RectTransform)dialogBox.transform;
        humanLanguage.translatedText = Make("Dialog Text", dialogBox.transform, Vector3.zero, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        Make("Reporter Scene", null, Vector3.zero, typeof(ReporterSceneController));
    }

    private static void SampleScene()
    {
        // Resources.Load finds these two prefabs only by these exact path strings.
        Host.Asset(new GameObject("points_stars"), "Prefabs/points_stars");
        Host.Asset(new GameObject("BoxScoreIndicator", typeof(RectTransform), typeof(TextMeshPro), typeof(BoxScoreIndicator)), "Prefabs/BoxScoreIndicator");
        // Make puts the ball into the scene and Asset takes it back out. With no path, the ball is
        // reachable only through this reference.
        GameObject ballPrefab = Host.Asset(Make("Ball", null, Vector3.zero, typeof(Rigidbody), typeof(Collider)));
        // NameToLayer reads the layer list from ProjectSettings/TagManager.asset beside the
        // program. A name not listed there gives -1.
        ballPrefab.layer = LayerMask.NameToLayer("Ball");
        GameObject decalPrefab = Host.Asset(Make("Decal", null, Vector3.zero));

        // This is the scene's only Camera, so Camera.main, which returns the first Camera found,
        // resolves to it.
        Make("Main Camera", null, new Vector3(0f, 2f, -5f), typeof(Camera), typeof(CursorController), typeof(CameraBallFollower));
        GameObject menuCanvas = Make("Menu Canvas", null, Vector3.zero, typeof(RectTransform));
        MenuController menu = menuCanvas.AddComponent<MenuController>();
        menu.menuCanvas = menuCanvas;
        menu.creditsImage = Make("Credits Image", menuCanvas.transform, Vector3.zero, typeof(RectTransform), typeof(Image)).GetComponent<Image>();
        // The credits image starts inactive, so Describe leaves it and its line out until
        // something activates it.
        menu.creditsImage.gameObject.SetActive(false);
        GameObject reporterCanvas = Make("Reporter Canvas", null, Vector3.zero, typeof(RectTransform));
        Transform scoreCanvas = Make("Score Canvas", null, Vector3.zero, typeof(RectTransform), typeof(ScoreCanvasController)).transform;
        Text score1 = Make("Score 1", scoreCanvas, new Vector3(-100f, 200f, 0f), typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        Text score2 = Make("Score 2", scoreCanvas, new Vector3(100f, 200f, 0f), typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        Ground();

        // ScorePerShotController is added before GameRoundController, so on this object Awake
        // reaches it first.
        GameRoundController round = Make("Game Round", null, Vector3.zero, typeof(ScorePerShotController)).AddComponent<GameRoundController>();
        round.player1 = Player(1, -3f, score1, ballPrefab, decalPrefab);
        round.player2 = Player(2, 3f, score2, ballPrefab, decalPrefab);
        // Each stack shares its player's x, 8 units ahead along z.
        round.player1.boxConstruction = Stack("A", -3f);
        round.player2.boxConstruction = Stack("B", 3f);
        round.reporterCanvas = reporterCanvas;
        // Win panels are withdrawn as assets, so they exist in the scene only once something
        // spawns them.
        round.player1WinPanel = WinPanel(1);
        round.player2WinPanel = WinPanel(2);
    }

    private static void Ground()
    {
        GameObject ground = Make("Ground", null, new Vector3(0f, -0.5f, 0f), typeof(Collider));
        ground.layer = LayerMask.NameToLayer("Ground");
        ground.transform.localScale = new Vector3(100f, 1f, 100f);
    }

    /// <summary>
    /// Player 1 stands at x -3 and player 2 at x 3. The Cat sits 0.5 above the player, and its Ball
    /// Spawner 0.5 above and 0.5 ahead of the cat. For player 1 that puts the spawner at world (-3,
    /// 1, 0.5).
    /// </summary>
    private static PlayerController Player(int number, float x, Text scoreText, GameObject ballPrefab, GameObject decalPrefab)
    {
        GameObject player = Make("Player " + number, null, new Vector3(x, 0f, 0f));
        PlayerController controller = player.AddComponent<PlayerController>();
        CharacterRotationController rotation = player.AddComponent<CharacterRotationController>();
        player.AddComponent<PlayerScore>().scoreText = scoreText;

        rotation.cameraOrigin = Make("Camera Origin", player.transform, new Vector3(0f, 1.2f, -1f)).transform;
        rotation.cameraOrigin.gameObject.AddComponent<AimDecal>().decalPrefab = decalPrefab;
        controller.catCharacter = Make("Cat", player.transform, new Vector3(0f, 0.5f, 0f));
        ShootBall shootBall = controller.catCharacter.AddComponent<ShootBall>();
        shootBall.ballPrefab = ballPrefab;
        shootBall.ballSpawnerTransform = Make("Ball Spawner", controller.catCharacter.transform, new Vector3(0f, 0.5f, 0.5f), typeof(AngleIndicator), typeof(ShotAngleController)).transform;

        GameObject sprite = Make("Sprite", player.transform, new Vector3(0f, 0.5f, 0f), typeof(SpriteRenderer), typeof(LookAtCamera));
        controller.spritesController = sprite.AddComponent<CharacterSpriteController>();
        // The sprites are blank placeholders told apart only by name, which Describe prints after
        // "sprite=".
        controller.spritesController.backIdleSprite = new Sprite { name = "back idle" };
        controller.spritesController.backThrowingSprite = new Sprite { name = "back throwing" };
        controller.spritesController.frontSprite = new Sprite { name = "front" };
        return controller;
    }

    /// <summary>
    /// Ten boxes are laid in two rows of five. i % 5 - 2 gives x offsets from -2 to 2, and the
    /// integer division i / 5 picks row 0 or 1. So box A7 sits at local (0, 1.5, 0), which is world
    /// (-3, 1.5, 8). These names are what the hit and land commands take.
    /// </summary>
    private static GameObject Stack(string letter, float x)
    {
        GameObject stack = Make("Stack " + letter, null, new Vector3(x, 0f, 8f), typeof(BoxConstructionController));
        for (int i = 0; i < 10; i++)
            Make(letter + i, stack.transform, new Vector3(i % 5 - 2f, 0.5f + i / 5, 0f), typeof(BoxController), typeof(Collider));
        return stack;
    }

    private static GameObject WinPanel(int number)
    {
        GameObject panel = Make("Player " + number + " Win Panel", null, Vector3.zero, typeof(RectTransform), typeof(WinCanvasController));
        Make("Image", panel.transform, Vector3.zero, typeof(RectTransform), typeof(Image));
        return Host.Asset(panel);
    }

    private static void HomeCreator()
    {
        // The camera looks on from (5, 5, 0), with the HomeCreator half a unit above the ground.
        Make("Main Camera", null, new Vector3(5f, 5f, 0f), typeof(Camera));
        Ground();
        GameObject box = Make("Box", null, Vector3.zero, typeof(BoxInitializer));
        // A Material must be set here because the material property builds its own copy from
        // sharedMaterial, and Describe reads sharedMaterial's alpha.
        Make("Mesh", box.transform, Vector3.zero, typeof(MeshRenderer), typeof(Collider)).GetComponent<MeshRenderer>().sharedMaterial = new Material();
        // The box, together with its Mesh child, leaves the scene and becomes the prefab the
        // HomeCreator spawns from.
        Make("HomeCreator", null, new Vector3(0f, 0.5f, 0f)).AddComponent<HomeCreator>().boxPrefab = Host.Asset(box);
    }
}
