// Level one; level two.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class LevelTests : SceneTest
{
    /// <summary>
    /// These fields are shared by the helpers; xUnit makes a new instance for each test, so level
    /// stays null in the level-two tests, which never set it, and Use picks its branch by that.
    /// </summary>
    LevelOne level;
    PlayerController p;
    SecondLevelInteractableControls controls;
    Candle[] candles;
    LevelSeceondDoor1 door;
    PipeElectricPannel pipes;
    GameObject[] parts;
    ElectricBox box;
    GameObject lift;

    void At(float x)
    {
        // Puts the player straight at x on the ground, then runs 0.1 s so the contacts at the new
        // spot are found and reported.
        p.transform.position = new Vector3(x, 0.5f);
        Run(0.1f);
    }

    void Use()
    {
        // In level one the interact control is pressed for one frame and released; in level two
        // Interacting is only called.
        if (level != null)
        {
            level.controls.Interacting();
            Frame();
            level.controls.NonInteracting();
        }
        else
            controls.Interacting();
        Run(0.1f);
    }

    void Code(string digits)
    {
        foreach (char digit in digits)
            level.password.AddDigit(digit.ToString());
        Run(0.1f);
    }

    /// <summary>
    /// Makes an object named after T at (x, 1) with a 1 by 2 box, and returns the added T.
    /// </summary>
    T Zone<T>(float x) where T : Component, new() => Make(typeof(T).Name, x, 1f).Box(1f, 2f, true).Add<T>();

    void LevelTwo()
    {
        // The ground is 40 wide around x = 10, so it spans -10 to 30 and lies under every zone
        // below: candles 2 to 8, door 10, pipes 12, switch 14, lift 16, loader 18.
        Make("Ground", 10f, -0.5f, tag: "Ground", layer: "Ground").Box(40f, 1f);
        p = Player(0f, 0.5f);
        candles = new Candle[] { Zone<FirstCandle>(2f), Zone<SecondCandle>(4f), Zone<ThirdCandle>(6f), Zone<FourthCandle>(8f) };
        foreach (var candle in candles)
            candle.flame = Make("Flame", candle.transform.position.x, 2f).Hidden();
        door = Make("Door", 10f, 1f).Add<LevelSeceondDoor1>(d =>
        {
            d.firstCandle = candles[0].flame;
            d.secondCandle = candles[1].flame;
            d.thirdCandle = candles[2].flame;
            d.fourthCandle = candles[3].flame;
            d.currentPoint = Make("Door Open", 10f, 4f).transform;
            d.speed = 5f;
            d.lockSign = Make("Lock Sign", 10f, 3f);
        });
        var panel = Make("Pipe Panel", 0f, 0f).Hidden();
        // The six pipe parts under the hidden panel all start at 90 degrees; a test later sets
        // them to 0 to solve the puzzle.
        parts = Enumerable.Range(0, 6).Select(i => Make("Pipe", i, 0f, panel)).ToArray();
        foreach (var part in parts)
            part.transform.eulerAngles = new Vector3(0f, 0f, 90f);
        panel.Add<PipePuzzelPannel>(x =>
        {
            x.partFirst = parts[0];
            x.partSecond = parts[1];
            x.partThird = parts[2];
            x.partFourth = parts[3];
            x.partFifth = parts[4];
            x.partSixth = parts[5];
        });
        pipes = Zone<PipeElectricPannel>(12f);
        pipes.pipePannel = panel;
        pipes.barrier = Make("Barrier", 13f, 1f);
        box = Zone<ElectricBox>(14f);
        lift = Make("Lift", 16f, 0f);
        // The path moves the lift from y = 0 toward its single point at y = 3, at speed 1.
        Make("Lift Path", 0f, 0f).Add<MovingPlatformOnActivate>(m => { m.platform = lift; m.speed = 1f; m.points = new[] { Make("Up", 16f, 3f).transform }; });
        Zone<LevelLoaderWithLoadingBar>(18f);
        controls = Make("Controls", 0f, 0f).Add<SecondLevelInteractableControls>();
        Run(0.1f);
    }

    [Fact]
    public void LevelOne_KeypadTakes2416_BringsTheKey_AndTheExitUnlocksAndLoadsTheNextLevel()
    {
        level = LevelOne();
        p = level.player;
        // Using the machine at x = -5 opens its password panel.
        At(-5f);
        Use();
        Assert.True(level.machine.passwordPannel.activeSelf);
        Code("2416");
        Assert.False(level.machine.passwordPannel.activeSelf);
        // After the right code, walking to -7 picks up the key; the exit at -10 then stores Level2
        // and, within 2 s, loads scene 2.
        At(-7f);
        Assert.True(level.exit.gotKey);
        At(-10f);
        Use();
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Run(2f);
        Assert.Equal("2", Host.scene);
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void WrongCodeClearsAndBringsNoKey_AndTheExitWithoutTheKeyLoadsNothing()
    {
        level = LevelOne();
        p = level.player;
        At(-5f);
        Use();
        // A wrong code empties the entry and brings no key, so the exit later loads nothing and
        // leaves Level2 at 0.
        Code("1234");
        Assert.Equal("", level.password.codeText.text);
        Assert.False(level.machine.key.activeSelf);
        At(-10f);
        Use();
        Run(2f);
        Assert.Null(Host.scene);
        Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
    }

    [Fact]
    public void ABoxInFront_IsPulledAlongWhileUsed_AndStaysWhereItIsLetGo()
    {
        level = LevelOne();
        p = level.player;
        var crate = Make("Crate", 1.3f, 0.5f, tag: "pushable", layer: "Box").Box(0.8f, 1f);
        crate.Add<Rigidbody2D>();
        crate.Add<FixedJoint2D>(j => j.enabled = false);
        crate.Add<boxpull>();
        Run(0.1f);
        level.controls.Interacting();
        p.Move(-1f);
        Run(0.5f);
        // The crate keeps its 1.3 gap to the player while both move left, as a FixedJoint2D holds
        // the offset its body had when joined.
        Near(1.3f, crate.transform.position.x - p.transform.position.x, 0.001f);
        Assert.True(crate.transform.position.x < 0f);
        Assert.True(p.GetComponent<Animator>().GetBool("BackWard"));
        level.controls.NonInteracting();
        float x = crate.transform.position.x;
        Run(0.5f);
        Assert.False(p.GetComponent<Animator>().GetBool("BackWard"));
        // Once let go the crate stays put, while the player keeps walking left until it is more
        // than 3 units past it.
        Assert.Equal(x, crate.transform.position.x);
        Assert.True(p.transform.position.x < x - 3f);
    }

    [Fact]
    public void LevelTwo_CandlesOneAndThreeOpenTheDoor_StraightPipesRemoveTheBarrier_TheSwitchRunsThePlatform()
    {
        LevelTwo();
        // Lighting candles 1 and 3 (x = 2 and 6) raises the door to its open point at y = 4 and
        // destroys the lock sign.
        At(2f);
        Use();
        At(6f);
        Use();
        Run(1f);
        Assert.Equal(4f, door.transform.position.y);
        Assert.True(door.lockSign == null);
        At(12f);
        Use();
        Assert.True(pipes.pipePannel.activeSelf);
        Assert.False(pipes.allDone);
        // Setting every part to 0 degrees lines the pipes up; the next 0.1 s marks them done,
        // hides the panel and destroys the barrier.
        foreach (var part in parts)
            part.transform.eulerAngles = Vector3.zero;
        Run(0.1f);
        Assert.True(pipes.allDone);
        Assert.False(pipes.pipePannel.activeSelf);
        Assert.True(pipes.barrier == null);
        At(14f);
        Use();
        Run(1f);
        Assert.True(lift.transform.position.y > 1f);
        var fire = Make("Fire Barrier", 0f, 0f);
        var machine = Make("Fire Machine", 0f, 0f);
        Make("Fire Door", 0f, 0f).Add<FireDoorOpen>(f => { f.fireMachine = machine; f.stopFire = fire; });
        Frame();
        // Destroying the fire machine makes the fire door destroy the fire barrier.
        Object.Destroy(machine);
        Run(0.1f);
        Assert.True(fire == null);
    }

    [Fact]
    public void LevelTwo_OtherCandlesKeepTheDoorShut_ASecondUsePutsACandleOut_SwitchedOffThePlatformStays()
    {
        LevelTwo();
        At(2f);
        Use();
        At(4f);
        Use();
        Run(1f);
        Assert.Equal(1f, door.transform.position.y);
        Assert.True(door.lockSign != null);
        // Using candle 2 a second time puts its flame out.
        Use();
        Assert.False(candles[1].flame.activeSelf);
        At(14f);
        Use();
        // The second use switches the platform off again, so over the next second the lift does
        // not move.
        Use();
        float y = lift.transform.position.y;
        Run(1f);
        Assert.Equal(y, lift.transform.position.y);
    }
}
