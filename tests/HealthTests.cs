// Health, death and respawn; lives and game over; score and coins.
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Scenes;

public class HealthTests : SceneTest
{
    [Fact]
    public void HitAndHeal_ThenAKillZone_DiesWithEffectsAndPenalty_AndRespawnsAtTheCheckpoint()
    {
        var level = LevelOne();
        var p = level.player;
        Run(0.1f);
        // Playing the level for 0.1 s asks for exactly one banner.
        Assert.Equal(1, Find<AdmobAdsManager>().bannersAsked);
        var spikes = Make("Spikes", 0.6f, 0.5f).Box(0.5f, 0.5f, true);
        spikes.Add<HurtOnContact>(h => h.damageToGive = 2);
        Run(0.5f);
        // Spikes doing 2 take health from 3 to 1.
        Assert.Equal("1", level.health.text);
        // The spikes are destroyed before the heal, so they cannot hurt the player again.
        Object.Destroy(spikes);
        var sound = Make("Heal Sound", 0f, 0f).Add<AudioSource>();
        Make("Heart", p.transform.position.x, 0.5f).Box(0.5f, 0.5f, true).Add<Healthpickup>(h => { h.healthToGive = 5; h.healthPickUp = sound; });
        Run(0.1f);
        // The heart gives 5, yet 1 + 5 ends at 3, so healing stops at full health.
        Assert.Equal("3", level.health.text);
        // Dying here hides the renderer, plays each death effect once and costs 2 points; after 1
        // s the player is back near x = 0 with full health and all three lives.
        p.transform.position = new Vector3(11f, -2.5f);
        Run(0.1f);
        Assert.False(p.GetComponent<Renderer>().enabled);
        Assert.Equal(1, Count("Death Particle") * Count("Blood Particles"));
        Assert.Equal("-2", level.score.text);
        Run(1f);
        Assert.True(p.GetComponent<Renderer>().enabled);
        Near(0f, p.transform.position.x);
        Assert.Equal("3", level.health.text);
        Assert.Equal("X 3", level.lives.text);
    }

    [Fact]
    public void HealthAtZero_DiesOnce_AndCostsOneLife()
    {
        var level = LevelOne();
        Run(0.1f);
        HealthManager.HurtPlayer(3);
        Run(0.5f);
        // The second lethal hit lands within the second that respawning takes in the test above,
        // and only one life and one death effect may be used.
        HealthManager.HurtPlayer(3);
        Run(0.2f);
        Assert.Equal("X 2", level.lives.text);
        Assert.Equal(1, Count("Death Particle"));
        Run(1f);
        Assert.Equal("3", level.health.text);
        Assert.False(Find<HealthManager>().isDead);
    }

    [Fact]
    public void LifePickUpAddsOne_NoLivesShowGameOverAndStopTime_ResetTimeScaleStartsItAgain()
    {
        var level = LevelOne();
        // PauseMenu sets the time scale every frame while it is active.
        level.pause.gameObject.SetActive(false);
        Make("Extra Life", 0f, 0.5f).Box(0.5f, 0.5f, true).Add<LifePickUp>();
        Run(0.1f);
        Assert.Equal("X 4", level.lives.text);
        // With one life left, the next lethal hit brings the counter to 0 and shows game over.
        Find<LifeManager>().lifeCounter = 1;
        HealthManager.HurtPlayer(3);
        Run(0.1f);
        Assert.Equal("X 0", level.lives.text);
        Assert.True(Find<LifeManager>().gameOverScreen.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        SceneManager.LoadScene("MainMenu");
        Frame();
        // MainMenu builds the menu scene's objects; after its first frame time runs at scale 1
        // again and PlayerPrefs holds 1 for Level1.
        MainMenu();
        Frame();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
    }

    [Fact]
    public void ACoinAddsItsPoints_AndABouncedCoinFliesToTheReceiverAndBursts()
    {
        var level = LevelOne();
        level.player.Move(1f);
        Run(1f);
        Assert.Equal("1", level.score.text);
        // Moving right for 1 s collects level one's coin, worth 1 point, and removes it.
        Assert.Null(Find<CoinPickUp>());
        Make("Receiver", 5f, 5f, tag: "Coinreceiver");
        var coin = Make("Bounced Coin", 2f, 1f);
        coin.Add<Rigidbody2D>(r => r.gravityScale = 0f);
        coin.Add<CoinTarget>(c => { c.speed = 10f; c.coineffect = Effect("Coin Burst"); c.coinbounceend = 0.3f; c.jumpheight = 0.1f; });
        Run(0.2f);
        // The coin first rises past its start plus jumpheight 0.1; within the next second it
        // reaches the receiver and is destroyed.
        Assert.True(coin.transform.position.y > 1.1f);
        Run(1f);
        Assert.True(coin == null);
        Assert.Equal(2, Count("Coin Burst"));
    }
}
