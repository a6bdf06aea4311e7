// Fighting; enemies and hazards.
using System;
using UnityEngine;
using Xunit;
using static Scenes;

public class EnemyTests : SceneTest
{
    /// <summary>
    /// Makes a 0.2-unit box with a gravity-free body and a T set up by set at the origin, and
    /// returns what Host.Prefab makes of it, for an enemy's shot field.
    /// </summary>
    static GameObject Shot<T>(string name, Action<T> set) where T : Component, new()
    {
        var shot = Make(name, 0f, 0f).Box(0.2f, 0.2f, true);
        shot.Add<Rigidbody2D>(r => r.gravityScale = 0f);
        shot.Add(set);
        return Host.Prefab(shot);
    }

    [Fact]
    public void Sword_PlaysSoundAndAnimation_SlicerHurtsWithBlood_DeadEnemyGivesPointsLeavesEffectsAndGoes()
    {
        var level = LevelOne();
        var p = level.player;
        Run(0.1f);
        p.Sword();
        Assert.True(p.GetComponent<Animator>().GetBool("SwordA1"));
        Assert.True(p.swordAttackSound.isPlaying);
        p.ResetSword();
        Assert.False(p.GetComponent<Animator>().GetBool("SwordA1"));
        // x = 7.8 lies inside the stretch the Catrun walks (6.7 to 9.6 in Catrun_PatrolsItsLedge),
        // so the slicer meets the enemy within the next 0.1 s.
        var blade = Make("Slicer", 7.8f, 0.4f).Box(0.5f, 0.5f, true);
        blade.Add<Slicer>(s => { s.damageToGive = 1; s.bloodeffect = Effect("Blood"); s.bloodSpot = blade.transform; });
        Run(0.1f);
        Assert.Equal(1, Count("Blood"));
        Assert.True(level.enemy == null);
        Assert.Equal("5", level.score.text);
        // A product of three non-negative counts is 1 only when each count is exactly 1, so each
        // effect must appear once.
        Assert.Equal(1, Count("Death Effect") * Count("Coin Effect") * Count("Blood Splash"));
    }

    [Fact]
    public void Stomp_HurtsTheEnemy_AndBouncesThePlayer()
    {
        var level = LevelOne();
        level.player.transform.position = new Vector3(8f, 3f);
        // Stops as soon as the enemy's health reaches 0; the 100-frame cap keeps the loop finite,
        // and the assert below fails if the stomp never landed.
        for (int i = 0; i < 100 && level.enemy.enemyHealth > 0; i++)
            Frame();
        Assert.Equal(0, level.enemy.enemyHealth);
        Assert.Equal(8f, level.player.GetComponent<Rigidbody2D>().velocity.y);
        // Health stays at 3, the full health the health tests restore to, so landing on the enemy
        // costs the player nothing.
        Assert.Equal("3", level.health.text);
    }

    [Fact]
    public void Catrun_PatrolsItsLedge()
    {
        var cat = LevelOne().enemy.transform;
        // Both start values lie beyond the expected patrol ends, so the first frame replaces them.
        float least = 9f, most = 0f;
        for (int i = 0; i < 600; i++)
        {
            Frame();
            least = Math.Min(least, cat.position.x);
            most = Math.Max(most, cat.position.x);
        }
        Near(6.7f, least);
        Near(9.6f, most);
    }

    [Fact]
    public void BootMon_WakesForThePlayer_TurnsToIt_AndHopsAtIt()
    {
        var p = LevelOne().player;
        var boot = Make("Boot", 3f, 0.5f, layer: "Enemy").Box(0.8f, 1f);
        var rb = boot.Add<Rigidbody2D>();
        var anim = boot.Add<Animator>();
        var feet = Make("Boot Feet", 3f, 0f, boot);
        boot.Add<BootMon>(b =>
        {
            b.speed = 2f;
            b.jumpSpeed = 5f;
            b.attackrange = 4f;
            b.resetwait = 1f;
            b.whatIsPlayer = Mask("Player");
            b.playerRange = 6f;
            b.groundcheck = feet.transform;
            b.groundCheckRadius = 0.1f;
            b.whatIsGround = Mask("Ground");
        });
        Run(0.1f);
        Assert.True(anim.GetBool("BootWokeUp") && anim.GetBool("Attacking"));
        // -2 is the speed of 2 toward the left, where the player is, since the boot starts at x =
        // 3; the y check leaves room for gravity eating into jumpSpeed 5 during the run.
        Assert.Equal(-2f, rb.velocity.x);
        Assert.True(rb.velocity.y > 3f);
        // Facing is read from localScale.x: 1 while the player is on the left, -1 once the player
        // is moved to x = 5, right of the boot.
        Assert.Equal(1f, boot.transform.localScale.x);
        p.transform.position = new Vector3(5f, 0.5f);
        Run(0.1f);
        Assert.Equal(-1f, boot.transform.localScale.x);
    }

    [Fact]
    public void Butler_Patrols_ShootsEyeBullet2AtRange_AndHandAttacksClose()
    {
        var level = LevelOne();
        var butler = Make("Butler", 4f, 0.5f, layer: "Enemy").Box(0.8f, 1f);
        var rb = butler.Add<Rigidbody2D>();
        var anim = butler.Add<Animator>();
        var edge = Make("Butler Edge", 3.5f, -0.1f, butler);
        var b = butler.Add<Butler>(x =>
        {
            x.resetSpeed = 1f;
            x.shootdis = 8f;
            x.dashAttack = 3f;
            x.closeToAttack = 1f;
            x.eyebullet = Shot<EyeBullet2>("Eye Shot", e => { e.speed = 5f; e.impactEffect = Effect("Impact"); e.damageToGive = 1; });
            x.shootTime = 0.5f;
            x.firePoint = butler.transform;
            x.whatIsPlayer = Mask("Player");
            x.playerRange = 2f;
            x.edgeCheck = edge.transform;
            x.edgecheckRadius = 0.1f;
            x.whatIsGround = Mask("Ground");
        });
        Run(0.1f);
        // With playerRange 2 the player is out of reach, so the butler patrols left at resetSpeed
        // 1.
        Assert.Equal(-1f, rb.velocity.x);
        // Widening the range to 6 brings the player in: the butler stops, and 1.3 s with shootTime
        // 0.5 leaves time for a shot to land, taking health from 3 to 2 and knocking the player
        // back as if hit from the right, the butler's side.
        b.playerRange = 6f;
        Run(1.3f);
        Assert.Equal(0f, rb.velocity.x);
        Assert.Equal("2", level.health.text);
        Assert.True(level.player.knockBackFromRight);
        // This is half a unit from the butler's start, inside closeToAttack 1, which switches it
        // to the hand attack.
        level.player.transform.position = new Vector3(3.5f, 0.5f);
        Run(0.1f);
        Assert.True(anim.GetBool("butlerhandattack"));
    }

    [Fact]
    public void Ghost_DivesAtThePlayer_ThenFliesBackAtItsReturnSpeed()
    {
        LevelOne();
        var post = Make("Post", 3f, 3f);
        var ghost = Make("Ghost", 3f, 3f).Add<GhostAttck1>(g =>
        {
            g.batPetrolingSpeed = 1f;
            g.batAttackSpeed = 4f;
            g.attackReturnSpeed = 2f;
            g.rotateSpeed = 5f;
            g.startTimeBtwAttacks = 1f;
            g.playerRange = 5f;
            g.whatIsPlayer = Mask("Player");
            g.petrolPosition = post.transform;
        });
        Frame();
        Vector3 start = ghost.transform.position;
        Frame();
        // The expected steps, 0.08 here and 0.04 below, are batAttackSpeed 4 and attackReturnSpeed
        // 2 times the same 0.02, so one frame's movement scales with whichever speed is in use.
        Near(0.08f, Vector2.Distance(start, ghost.transform.position), 0.001f);
        // Waits until timeBtwAttacks turns positive, which the test takes as the end of the dive
        // and the start of the way back; the loop is capped at 100 frames.
        for (int i = 0; i < 100 && ghost.timeBtwAttacks <= 0f; i++)
            Frame();
        start = ghost.transform.position;
        Frame();
        Near(0.04f, Vector2.Distance(start, ghost.transform.position), 0.001f);
    }

    [Fact]
    public void WallSticky_TurnsAndFiresEyeBullet_FireBreather_OpensAndBreathes()
    {
        var level = LevelOne();
        var sticky = Make("Sticky", 4f, 2f).Add<WallSticky>(w =>
        {
            w.rotateSpeed = 50f;
            w.eyebullet = Shot<EyeBullet>("Eye", e => { e.speed = 5f; e.impactEffect = Effect("Impact"); e.damageToGive = 1; });
            w.playerRange = 6f;
            w.whatIsPlayer = Mask("Player");
            w.shootLength = 0.2f;
        });
        Run(0.3f);
        Near(200.6f, sticky.transform.eulerAngles.z, 0.1f);
        Run(0.9f);
        Assert.Equal("2", level.health.text);
        var breather = Make("Breather", -3f, 0.5f);
        var anim = breather.Add<Animator>();
        breather.Add<FireBreather>(f =>
        {
            f.firePoint = breather.transform;
            f.fireBullet = Shot<projectile>("Fire", e => { e.speed = 5f; e.impactEffect = Effect("Impact"); e.damageToGive = 1; });
            f.firetimerReset = 0.3f;
            f.dooropen = 3.5f;
            f.playerEntryRadius = 5f;
            f.whatIsPlayer = Mask("Player");
        });
        // The sticky is switched off so that the next lost point of health, 2 to 1, can only come
        // from the breather's fire.
        sticky.gameObject.SetActive(false);
        Run(1f);
        Assert.True(anim.GetBool("PlayerInRange") && anim.GetBool("OpenDoor"));
        Assert.Equal("1", level.health.text);
    }

    [Fact]
    public void SpiderLight_DropsAfterItsWait_AndGoesBackAtReturnSpeed()
    {
        var p = LevelOne().player;
        var light = Make("Spider Light", 0f, 4f);
        Make("Spider", 0f, 0.5f).Box(2f, 2f, true).Add<LightSpiderGrabber>(s =>
        {
            s.spiderLight = light;
            s.attackSpeed = 3f;
            s.returnSpeed = 1f;
            s.waitingPoint = Make("Web", 0f, 4f).transform;
            s.attackPoint = Make("Drop", 0f, 1f).transform;
            s.waitingTime = 0.5f;
        });
        Run(0.4f);
        // At 0.4 s the light still hangs at the web, since waitingTime 0.5 has not passed.
        Assert.Equal(4f, light.transform.position.y);
        Run(0.6f);
        // By 1.0 s the light has dropped for about 0.5 s at attackSpeed 3, so 4 - 1.5 = 2.5.
        Near(2.5f, light.transform.position.y, 0.2f);
        // With the player gone the light heads back; its rise over one frame, 0.02, is returnSpeed
        // 1 times the same per-frame 0.02 seen in the ghost test.
        p.transform.position = new Vector3(-5f, 0.5f);
        Frame();
        float y = light.transform.position.y;
        Frame();
        Near(0.02f, light.transform.position.y - y, 0.001f);
    }

    [Fact]
    public void Scratches_ShowWhileThePlayerIsNear_WithOnePuffOfDust()
    {
        LevelOne();
        var scratches = Make("Scratches", 0f, 0f).Hidden();
        Make("Scratch Spot", 0.5f, 0.5f).Add<Scrached>(s =>
        {
            s.playerRange = 1f;
            s.whatIsPlayer = Mask("Player");
            s.scratches = scratches;
            s.dustEffect = Effect("Scratch Dust");
            s.impactPoint = Make("Impact Point", 0.5f, 0.5f);
        });
        Run(0.5f);
        Assert.True(scratches.activeSelf);
        // A count of 1 after 0.5 s near the spot means the dust is made once, not on every frame
        // the player stays close.
        Assert.Equal(1, Count("Scratch Dust"));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void Hits_LowerHealth_AndKnockThePlayerAwayFromTheirSide()
    {
        var level = LevelOne();
        var rb = level.player.GetComponent<Rigidbody2D>();
        Run(0.1f);
        Make("Spikes", 0.6f, 0.5f).Box(0.5f, 0.5f, true).Add<HurtOnContact>(h => h.damageToGive = 1);
        Frame();
        Assert.Equal("2", level.health.text);
        // The spikes sit to the player's right at x = 0.6, so the knock-back points left at 4
        // units per second.
        Assert.Equal(-4f, rb.velocity.x);
        Run(1f);
        // After a one-second wait, a rock 2 units to the left at speed 10 needs 0.2 s, inside the
        // 0.3 s run, and its hit must push the player to the right.
        var rock = Make("Rock", level.player.transform.position.x - 2f, 0.5f).Box(0.2f, 0.2f, true);
        rock.Add<Rigidbody2D>(r => r.gravityScale = 0f);
        rock.Add<projectile>(e => { e.speed = 10f; e.impactEffect = Effect("Impact"); e.damageToGive = 1; });
        Run(0.3f);
        Assert.Equal("1", level.health.text);
        Assert.True(rb.velocity.x > 0f);
    }
}
