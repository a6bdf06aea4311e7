// The host's part of a scene load, which Unity does from its scene files: builds the main menu and
// level one with the objects, components and inspector values that their scenes hold. Every effect
// prefab is a blank placeholder object.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// x and y are world coordinates. The parent is set first, and the Transform's parent setter
    /// keeps the world position, so the position set next is not shifted by the parent. z is always
    /// 0.
    /// </summary>
    public static GameObject Make(string name, float x, float y, GameObject parent = null, string tag = "Untagged", string layer = "Default")
    {
        var g = new GameObject(name) { tag = tag, layer = LayerMask.NameToLayer(layer) };
        g.transform.parent = parent?.transform;
        g.transform.position = new Vector3(x, y);
        return g;
    }

    /// <summary>
    /// set runs straight after AddComponent and before any frame, so the inspector values are in
    /// place when the host's next frame calls Awake and Start.
    /// </summary>
    public static T Add<T>(this GameObject g, Action<T> set = null) where T : Component, new()
    {
        var component = g.AddComponent<T>();
        set?.Invoke(component);
        return component;
    }

    /// <summary>
    /// Returns the object itself so calls chain, as in Make(...).Box(...).Add&lt;...&gt;().
    /// </summary>
    public static GameObject Box(this GameObject g, float width, float height, bool trigger = false)
    {
        g.Add<BoxCollider2D>(c => { c.size = new Vector2(width, height); c.isTrigger = trigger; });
        return g;
    }

    /// <summary>
    /// The host lists no scripts of an inactive object, so they get no Awake until something
    /// activates it.
    /// </summary>
    public static GameObject Hidden(this GameObject g)
    {
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// Prefab takes the new object out of the scene list, so it never runs. Only copies made by
    /// Instantiate enter the scene.
    /// </summary>
    public static GameObject Effect(string name) => Host.Prefab(new GameObject(name));

    /// <summary>
    /// Each name gives one bit. The sum equals a bitwise or only while the names are distinct, so
    /// Mask("Ground", "Box") sets exactly two bits.
    /// </summary>
    public static int Mask(params string[] layers) => layers.Sum(l => 1 << LayerMask.NameToLayer(l));

    public static void MainMenu()
    {
        // startLevel names Level1, the one level that Program's Build can make.
        Make("Menu", 0f, 0f).Add<Mainmenu>(m => m.startLevel = "Level1");
        Make("Time Reset", 0f, 0f).Add<ResetTimeScale>(r => r.level1Tag = "Level1");
    }

    // The player with its ground check, fire point, stomper, hand and aiming pointer.
    public static PlayerController Player(float x, float y)
    {
        // The 0.8 by 1 box is centred on the player, so at y 0.5 its bottom edge lies at 0, the
        // top of the ground.
        var player = Make("Player", x, y, tag: "Player", layer: "Player").Box(0.8f, 1f);
        player.Add<Rigidbody2D>(r => r.gravityScale = 2f);
        player.Add<Animator>();
        player.Add<Renderer>();
        // One AudioSource serves both the landing and the sword sound.
        var sound = player.Add<AudioSource>();
        // The children are placed by world offsets from x and y and keep those offsets as the
        // player moves. The ground check sits at the feet and the fire point 0.6 ahead.
        var groundCheck = Make("Ground Check", x, y - 0.5f, player);
        var firePoint = Make("Fire Point", x + 0.6f, y + 0.1f, player);
        // The trigger runs from 0.65 to 0.45 below the player's centre, so it overlaps the bottom
        // 0.05 of the player's box and reaches 0.15 below it.
        Make("Stomper", x, y - 0.55f, player).Box(0.6f, 0.2f, true).Add<EnemyStomper>(s => { s.damageToGive = 1; s.bounceOnEnemy = 8f; });
        Make("Hand", x + 0.2f, y + 0.1f, player).Add<Hand>(h => h.rotateSpeed = 10f);
        var aimStart = Make("Aim Start", x + 2f, y + 0.3f, player);
        // The stick and the pointer are not children of the player. The pointer follows the player
        // only through aimStart, which is a child.
        var stick = Make("Aim Stick", 0f, 0f).Add<Joystick>();
        Make("Pointer", x + 2f, y + 0.3f, tag: "Pointer").Add<AimingPointer2>(p => { p.joystick = stick; p.startPoint = aimStart.transform; });
        // Movable is added before PlayerController, and the host calls an object's scripts in the
        // order they were added.
        player.Add<Movable>(m => m.boxMask = Mask("Box"));
        return player.Add<PlayerController>(p =>
        {
            p.moveSpeed = 4f;
            p.jumpHeight = 8f;
            p.groundChek = groundCheck.transform;
            p.grounfCheckRadius = 0.1f;
            // The Furniture and Box layers count as ground as well.
            p.whatIsGround = Mask("Ground", "Furniture", "Box");
            p.landingSound = sound;
            p.swordAttackSound = sound;
            p.firePoint = firePoint.transform;
            p.bullet = Effect("Bullet");
            p.shotDelay = 0.3f;
            p.fireSparkels = Effect("Fire Sparkles");
            p.knockBack = 4f;
            p.knockBackLength = 0.2f;
            p.dustEffectOnGrounded = Effect("Landing Dust");
            p.dustEffectOnWalking = Effect("Walking Dust");
        });
    }

    // Ground from x -12 to 6, the enemy's ledge from 6.3 to 10, the pit to 12, ground again to 20.
    public static LevelOne LevelOne()
    {
        var level = new LevelOne();
        // The ground's top is at 0. The gap between ground and ledge is 0.3 wide, and the pit's
        // trigger spans y -4 to -2 under the gap from 10 to 12.
        Make("Ground", -3f, -0.5f, tag: "Ground", layer: "Ground").Box(18f, 1f);
        Make("Ledge", 8.15f, -0.5f, tag: "Ground", layer: "Ground").Box(3.7f, 1f);
        Make("Pit", 11f, -3f).Box(2f, 2f, true).Add<KillPlayer>();
        Make("Far Ground", 16f, -0.5f, tag: "Ground", layer: "Ground").Box(8f, 1f);
        level.player = Player(0f, 0.5f);
        // The player's hand is the only Hand in the scene, so the first one found is it.
        var hand = UnityEngine.Object.FindObjectOfType<Hand>().gameObject;

        var camera = Make("Main Camera", 0f, 1.5f, tag: "MainCamera", layer: "Camera");
        // Make always gives z 0, so the camera is moved back to z -10 here. Its Camera layer is
        // what the zoom-out's whatIsCamera mask looks for.
        camera.transform.position = new Vector3(0f, 1.5f, -10f);
        camera.Add<Camera>();
        camera.Add<RippleProcessor>();
        camera.Add<CircleCollider2D>(c => c.isTrigger = true);
        camera.Add<CameraFollow>(c => { c.smoothSpeed = 0.1f; c.offcet = new Vector3(0f, 1f, -10f); });
        // The zoom-out sits over the far ground at x 16.
        Make("Zoom Out", 16f, 1f).Add<CameraZoomOut>(z => { z.cameraRange = 3f; z.whatIsCamera = Mask("Camera"); z.cameraOffcet = new Vector3(0f, 2.5f, -10f); });

        level.health = Make("Health", 0f, 0f).Add<Text>();
        // Each manager shares its object with the Text that Program's status line reads.
        level.health.gameObject.Add<HealthManager>(h => h.maxPlayerHealth = 3);
        level.lives = Make("Lives", 0f, 0f).Add<Text>();
        var gameOver = Make("Game Over Screen", 0f, 0f).Hidden();
        level.lives.gameObject.Add<LifeManager>(l => { l.startingLife = 3; l.gameOverScreen = gameOver; l.player = level.player.gameObject; l.afterGameOverLoad = "MainMenu"; });
        level.score = Make("Score", 0f, 0f).Add<Text>();
        level.score.gameObject.Add<ScoreManager>();

        // The checkpoint stands at the spawn point, x 0, and is the level manager's first
        // checkpoint.
        var checkpoint = Make("Checkpoint", 0f, 1f).Box(1f, 2f, true);
        checkpoint.Add<Checkpoint>();
        Make("Ads", 0f, 0f).Add<AdmobAdsManager>();
        Make("Level Manager", 0f, 0f).Add<LevelManager>(m =>
        {
            m.currentCheckpoint = checkpoint;
            m.deathParticle = Effect("Death Particle");
            m.bloodParticles = Effect("Blood Particles");
            m.respawnDelay = 1f;
            m.pointPenaltyOnDeath = 2;
            m.hand = hand;
        });

        var coinSound = Make("Coin Sound", 0f, 0f).Add<AudioSource>();
        // The coin lies at x 3, on the ground between the spawn and the ledge.
        Make("Coin", 3f, 0.5f).Box(0.5f, 0.5f, true).Add<CoinPickUp>(c => { c.pointsToAdd = 1; c.coinPickUp = coinSound; });

        // The cat starts on the ledge at x 8, 2 short of its right end. Its box is a trigger and
        // its gravity scale is 0.
        var cat = Make("Cat", 8f, 0.4f, tag: "Enemy", layer: "Enemy").Box(0.8f, 0.8f, true);
        cat.Add<Rigidbody2D>(r => r.gravityScale = 0f);
        cat.Add<Animator>();
        cat.Add<AudioSource>();
        // The edge check is 0.5 ahead of the cat and 0.1 below the ledge's top, so the point lies
        // inside the ledge while it is between x 6.3 and 10.
        var edgeCheck = Make("Edge Check", 8.5f, -0.1f, cat);
        cat.Add<Catrun>(c => { c.moveSpeed = 1f; c.edgeCheck = edgeCheck.transform; c.edgecheckRadius = 0.1f; c.whatIsGround = Mask("Ground"); });
        cat.Add<HurtOnContact>(h => h.damageToGive = 1);
        level.enemy = cat.Add<EnemyHealth>(e =>
        {
            e.enemyHealth = 1;
            e.pointsAddOnDeath = 5;
            e.coineffect = Effect("Coin Effect");
            e.deathanim = Effect("Death Effect");
            e.bloodsplash = Effect("Blood Splash");
        });

        var panel = Make("Password Panel", 0f, 0f).Hidden();
        // The Text is added to the panel inside the setter, so codeText is the panel's own Text.
        level.password = panel.Add<FirstLevelPassword>(p => p.codeText = panel.Add<Text>());
        // The key starts inactive at x -7, left of the machine at -5.
        var key = Make("Key", -7f, 0.5f).Box(0.5f, 0.5f, true).Hidden();
        key.Add<KeyActivated>();
        level.machine = Make("Password Machine", -5f, 1f).Box(1.5f, 2f, true).Add<PasswordMachine>(m => { m.passwordPannel = panel; m.key = key; });

        var loadingScreen = Make("Loading Screen", 0f, 0f).Hidden();
        // The door stands at the far left, x -10. Program builds only MainMenu and Level1, so a
        // load for the next level that completes ends the run.
        level.exit = Make("Exit Door", -10f, 1f).Box(1.5f, 2f, true).Add<LevelLoaderWithLoadingBar>(d =>
        {
            d.loadingScreen = loadingScreen;
            d.slider = Make("Loading Bar", 0f, 0f).Add<Slider>();
            d.nextLevelIndex = 2;
            d.nextLevelTag = "Level2";
        });

        level.controls = Make("Controls", 0f, 0f).Add<FirstLevelInteractableControls>();
        // The pause canvas starts inactive. mainMenu names the scene that Program builds first.
        level.pause = Make("Pause Menu", 0f, 0f).Add<PauseMenu>(p => { p.mainMenu = "MainMenu"; p.pauseMenuCanvas = Make("Pause Canvas", 0f, 0f).Hidden(); });
        return level;
    }
}

// What the buttons and the status line reach in level one.
public class LevelOne
{
    public PlayerController player;
    public Text health, lives, score;
    public EnemyHealth enemy;
    public FirstLevelPassword password;
    public PasswordMachine machine;
    public LevelLoaderWithLoadingBar exit;
    public FirstLevelInteractableControls controls;
    public PauseMenu pause;
}
