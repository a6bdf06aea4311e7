// Running, jumping and riding; aiming; shooting and changing guns.
using UnityEngine;
using Xunit;
using static Scenes;

/// <summary>
/// Each test starts from a level or a lone player and checks physics results after simulated time.
/// </summary>
public class PlayerTests : SceneTest
{
    [Fact]
    public void Run_AtMoveSpeed_FacingTheWayItRuns_WithWalkingDust()
    {
        var p = LevelOne().player;
        Run(0.1f);
        p.Move(1f);
        Run(0.5f);
        // The horizontal velocity is set straight to the move speed, 4, with no ramp.
        Assert.Equal(4f, p.GetComponent<Rigidbody2D>().velocity.x);
        // Half a second at 4 units per second falls just short of 2, and the tight tolerance pins
        // that exact distance.
        Near(1.92f, p.transform.position.x, 0.001f);
        Assert.Equal(1f, p.transform.localScale.x);
        Assert.True(Count("Walking Dust") > 10);
        p.Move(-1f);
        Run(0.1f);
        Assert.Equal(-1f, p.transform.localScale.x);
        // Zero input stops the body within a single frame.
        p.Move(0f);
        Frame();
        Assert.Equal(0f, p.GetComponent<Rigidbody2D>().velocity.x);
    }

    [Fact]
    public void Jump_OnceMoreInTheAir_GivenBackOnLanding_WithOneLandingDust()
    {
        var p = LevelOne().player;
        var rb = p.GetComponent<Rigidbody2D>();
        Run(0.1f);
        p.jump();
        Run(0.2f);
        Assert.False(p.landingSound.isPlaying);
        // The one air jump resets the vertical speed to exactly 8.
        p.jump();
        Assert.Equal(8f, rb.velocity.y);
        Run(0.1f);
        // A third jump is ignored, so gravity keeps the speed below 8.
        p.jump();
        Assert.True(rb.velocity.y < 8f);
        Run(1.5f);
        Near(0.5f, p.transform.position.y, 0.01f);
        // Two jumps still produce exactly one landing dust on touchdown.
        Assert.Equal(1, Count("Landing Dust"));
        Assert.True(p.landingSound.isPlaying);
        // Landing restores the jumps, so the full 8 is available again.
        p.jump();
        Assert.Equal(8f, rb.velocity.y);
    }

    [Fact]
    public void Furniture_PassedUpThroughWhenRising_LandedOnWhenFalling()
    {
        var p = LevelOne().player;
        // The shelf's top is at 1.35 + 0.05 = 1.4. The player rests 0.5 above it at y 1.9, the
        // same offset it keeps over the ground at y 0.5.
        Make("Shelf", 0f, 1.35f, layer: "Furniture").Box(2f, 0.1f);
        Run(0.1f);
        p.jump();
        Run(1.5f);
        Near(1.9f, p.transform.position.y, 0.01f);
    }

    [Fact]
    public void MovingPlatform_LoopsItsPoints_AndCarriesThePlayerUntilItLeaves()
    {
        var p = Player(0f, 1.5f);
        var platform = Make("Platform", 0f, 0.5f, tag: "MovingPlatform", layer: "Ground").Box(2f, 1f);
        var mover = Make("Mover", 0f, 0f).Add<MovingPlatform>(m =>
        {
            m.platform = platform;
            m.speed = 2f;
            m.points = new[] { Make("A", 0f, 0.5f).transform, Make("B", 3f, 0.5f).transform };
            m.waited = 1f;
        });
        Run(0.5f);
        // Standing on the platform parents the player to it, even while the platform is still
        // waiting out its 1 s pause at A.
        Assert.Equal(platform.transform, p.transform.parent);
        Assert.Equal(0f, platform.transform.position.x);
        Run(1f);
        // Steps frame by frame until pointSeletion moves off 1, which marks the platform leaving
        // B.
        while (mover.pointSeletion == 1)
            Frame();
        Near(3f, platform.transform.position.x, 0.001f);
        Near(3f, p.transform.position.x, 0.001f);
        Run(0.5f);
        // 3 − speed 2 × 0.5 s = 2, so the platform heads back toward A at once, carrying the
        // player.
        Near(2f, p.transform.position.x, 0.001f);
        p.jump();
        Run(0.1f);
        Assert.Null(p.transform.parent);
    }

    [Fact]
    public void AimStick_MovesOrTurnsThePointers_InsideTheView_ReturningSendsBack()
    {
        LevelOne();
        var stick = Find<Joystick>();
        var pointer = Find<AimingPointer2>();
        var hand = Make("Aim Hand", 0f, 0f).Add<Aiminghand>(h => h.joystick = stick);
        var turning = Make("Turning Pointer", 40f, 0f).Add<AimingPointer>(a => a.joystick = stick);
        Run(0.1f);
        stick.Drag(3f, 0f);
        for (int i = 0; i < 10; i++)
        {
            pointer.Aiming();
            Frame();
        }
        Near(3.6f, pointer.transform.position.x);
        for (int i = 0; i < 100; i++)
        {
            pointer.Aiming();
            Frame();
        }
        // After 100 more frames the pointer is held at the right edge of the viewport.
        Near(1f, Camera.main.WorldToViewportPoint(pointer.transform.position).x, 0.001f);
        // Returning moves the pointer back to x 2 within one frame.
        pointer.Returning();
        Frame();
        Near(2f, pointer.transform.position.x, 0.001f);
        stick.Drag(-1f, 0f);
        turning.Aiming();
        Frame();
        Near(90f, hand.transform.eulerAngles.z, 0.1f);
        Near(90f, turning.transform.eulerAngles.z, 0.1f);
        // The turning pointer starts at x 40 but is held inside the view at its right edge.
        Near(1f, Camera.main.WorldToViewportPoint(turning.transform.position).x, 0.001f);
    }

    [Fact]
    public void HandAndPlayer_FaceThePointer_AndTheRotatingPointerTrailsThePlayer()
    {
        var p = LevelOne().player;
        var hand = Find<Hand>().transform;
        var trailing = Make("Trailing Pointer", 5f, 0.5f).Add<RotatingAimingPointer>(r => r.playerFollowingSpeed = 2f);
        Run(1f);
        // The trailing pointer starts 5 units from the player and closes 2 units in 1 s at its
        // following speed: 5 − 2 = 3.
        Near(3f, trailing.transform.position.x, 0.03f);
        Assert.Equal(1f, hand.localScale.x);
        Near(6.3f, hand.eulerAngles.z, 0.5f);
        var pointer = Find<AimingPointer2>();
        Find<Joystick>().Drag(-1f, 0f);
        for (int i = 0; i < 20; i++)
        {
            pointer.Aiming();
            Frame();
        }
        Assert.Equal(-1f, hand.localScale.x);
        // While targeting, the player keeps facing the pointer on the left, even while running
        // right. After NotFliponTargeting, the run direction decides its facing again.
        p.FliponTargeting();
        p.Move(1f);
        Run(0.2f);
        Assert.Equal(-1f, p.transform.localScale.x);
        p.NotFliponTargeting();
        Run(0.1f);
        Assert.Equal(1f, p.transform.localScale.x);
    }

    [Fact]
    public void FireStar_SpawnsBulletAndSparksAtFirePoint_ThenWaitsShotDelay()
    {
        var p = LevelOne().player;
        var firePoint = p.firePoint;
        var single = firePoint.gameObject.Add<Shootbullet>(s => { s.firePoint = firePoint; s.bullet = Effect("Shot"); s.shotDelay = 0.3f; s.fireSparkels = Effect("Shot Sparks"); });
        var both = firePoint.gameObject.Add<ShootDiffBullets>(s =>
        {
            s.firePoint = firePoint;
            s.bullet = Effect("Revolver Shot");
            s.fireSparkels = Effect("Sparks");
            s.shotDelay = 0.3f;
            s.revolver = firePoint.gameObject;
            s.waterGun = Make("Water Gun", 0f, 0f).Hidden();
        });
        Run(0.1f);
        // A single call keeps this shooter firing every shotDelay until StopShooting.
        both.FireStar();
        // FireStar is called every frame, but the 0.3 s shotDelay allows only two spawns from each
        // shooter in 25 frames.
        for (int i = 0; i < 25; i++)
        {
            p.FireStar();
            single.FireStar();
            Frame();
        }
        Assert.Equal(2, Count("Bullet"));
        Assert.Equal(2, Count("Fire Sparkles"));
        Assert.Equal(2, Count("Shot"));
        Assert.Equal(2, Count("Revolver Shot"));
        Assert.Contains(Host.sceneObjects, g => g.name == "Bullet(Clone)" && g.transform.position == firePoint.position);
        both.StopShooting();
        Run(1f);
        // No further revolver shots appear after StopShooting.
        Assert.Equal(2, Count("Revolver Shot"));
    }

    [Fact]
    public void WaterGun_ShotsFlyToPointer_HurtOnlySecondTypeEnemies_AndTheRevolverComesBackAfterThree()
    {
        var p = LevelOne().player;
        var revolver = Make("Revolver", 0.3f, 0.6f, p.gameObject);
        var water = Make("Water Gun", 0.3f, 0.6f, p.gameObject).Hidden();
        var shot = Make("Water Shot", 0f, 0f).Box(0.2f, 0.2f, true);
        shot.Add<Rigidbody2D>(r => r.gravityScale = 0f);
        shot.Add<WaterBullet>(w => { w.speed = 10f; w.impactEffect = Effect("Splash"); w.damageToGive = 1; });
        var gun = p.gameObject.Add<ChangeGun>(c => { c.singleGun = revolver; c.watergun = water; });
        var shooter = p.gameObject.Add<ShootDiffBullets>(s =>
        {
            s.firePoint = s.waterBulletPoint = p.firePoint;
            s.bullet = Effect("Revolver Shot");
            s.fireSparkels = s.waterSparkels = Effect("Sparks");
            s.waterBullet = Host.Prefab(shot);
            s.shotDelay = 0.5f;
            s.revolver = revolver;
            s.waterGun = water;
        });
        // The pickup sits where the player is placed, so touching it switches the active gun to
        // the water gun.
        Make("Pickup", 1f, 0.5f, tag: "WaterGun").Box(0.5f, 0.5f, true);
        // Targets are built at y 9, away from the first shot's path. Each starts with 5 health.
        EnemyHealth Target(string tag) => Make(tag, 1f, 9f, tag: tag).Box(0.6f, 0.6f, true).Add<AudioSource>().gameObject.Add<EnemyHealth>(e => e.enemyHealth = 5);
        var second = Target("SecondTypeEnemy");
        var first = Target("Enemy");
        p.transform.position = new Vector3(1f, 0.5f);
        Run(0.1f);
        Assert.True(water.activeSelf);
        shooter.FireStar();
        Frame();
        shooter.StopShooting();
        Run(1.5f);
        // A water shot with no target lives somewhere between 1.5 s and 1.7 s.
        Assert.Equal(1, Count("Water Shot"));
        Run(0.2f);
        Assert.Equal(0, Count("Water Shot"));
        second.transform.position = first.transform.position = new Vector3(2.5f, 0.8f);
        shooter.FireStar();
        // Shots at 0 s and 0.5 s make three water shots in total. Each one hits both targets for 1
        // damage, but only the second-type enemy loses health: 5 − 2 = 3.
        Run(0.9f);
        Assert.Equal(3, second.enemyHealth);
        Assert.Equal(5, first.enemyHealth);
        Assert.True(revolver.activeSelf);
        Assert.False(water.activeSelf);
        Assert.Equal(0f, gun.waterBulletCount);
        water.SetActive(true);
        // ResetGun hides the water gun again, even after it has been switched on by hand.
        gun.ResetGun();
        Assert.False(water.activeSelf);
    }
}
