using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads the example's level and plays it through the stand-in's frames and input, as
/// the example does. The scene is static, so the tests of this one class run one at a time.
/// </summary>
public class GameTests
{
    private readonly StringWriter log = new StringWriter();

    public GameTests()
    {
        Console.SetOut(log);
    }

    private static GameObject Player(int n) { return GameObject.Find("Player" + n); }
    private static Character_handler Turn(int n) { return Player(n).GetComponent<Character_handler>(); }
    private static Game_Handler Handler { get { return GameObject.Find("GameHandler").GetComponent<Game_Handler>(); } }
    private static Settings Rules { get { return GameObject.Find("Settings").GetComponent<Settings>(); } }
    private static bool CameraOn(string name) { return GameObject.Find(name).GetComponent<Camera>().enabled; }
    private static int Icons() { return GUI.Drawn.Count(l => l == "AP"); }

    private static Transform Room(int floor, int index)
    {
        Transform room = GameObject.Find("FloorP" + floor).transform.Find("Room");
        for (int i = 0; i < index; i++)
            room = room.Find("Room");
        return room;
    }

    private static GameObject[] Hazards(Transform room)
    {
        return new[] { "Breach", "Fire", "Wires" }.Select(h => room.Find(h).gameObject).ToArray();
    }

    /// <summary>
    /// Loads the level with only that hazard active in player 1's first room, and runs the first
    /// frame, in which player 1's turn begins.
    /// </summary>
    private static void Begin(string hazard)
    {
        Level.Load();
        foreach (GameObject h in Hazards(Room(1, 0)))
            h.SetActive(h.name == hazard);
        Level.Play("");
    }

    private static void StepOn(string name)
    {
        Player(1).transform.position = Room(1, 0).Find(name).position;
        Level.Play("");
    }

    [Fact]
    public void Load_PutsEachPlayerInItsFirstRoomWithOneHazard()
    {
        Level.Load();
        for (int n = 1; n <= 4; n++)
        {
            Assert.Equal(Room(n, 0).position, Player(n).transform.position);
            Assert.Single(Hazards(Room(n, 0)), h => h.activeSelf);
        }
    }

    [Fact]
    public void Turns_PassOnC1sAndWrapAfterPlayer4()
    {
        Level.Load();
        Level.Play("");
        for (int n = 1; n <= 5; n++)
        {
            int current = n > 4 ? 1 : n;
            Assert.Equal(new[] { current }, Enumerable.Range(1, 4).Where(i => Turn(i).enabled));
            Assert.Same(Player(current), GameObject.Find("Cam_Controller").GetComponent<CameraController>().trackee);
            Assert.InRange(Handler.turnTimer, Handler.timeOut - 1, Handler.timeOut);
            Assert.Equal(4, Icons());
            // A point spent now is given back when player 1's turn comes round again.
            if (n == 1)
                StepOn("Door_Col");
            // Released on the first frame of the second line; the turn passes after 3 s.
            Level.Play("c1s");
            Level.Play("100");
        }
    }

    [Fact]
    public void Moving_WalksTurnedByTheAxesAndStopsInTheDeadZone()
    {
        Level.Load();
        Level.Play("");
        Animation animation = Player(1).GetComponent<Animation>();
        // The first frame turns the player, the next ten move it 3 units a second.
        Level.Play("11 c1y=1");
        Vector3 moved = Player(1).transform.position - Room(1, 0).position;
        // The stick is turned by 45 degrees, so pushing it up walks as far along x as along z.
        Assert.Equal(Math.Sqrt(0.5), moved.x, 3);
        Assert.Equal(Math.Sqrt(0.5), moved.z, 3);
        Assert.True(animation.IsPlaying("Walk"));

        Level.Play("2 c1x=0.05");
        Vector3 stopped = Player(1).transform.position;
        Level.Play("5 c1x=0.05");
        Assert.Equal(stopped, Player(1).transform.position);
        Assert.False(animation.IsPlaying("Walk"));
    }

    [Fact]
    public void FireOrWires_MashingWinsTheMasherAndTogglesSideEffects()
    {
        Begin("Fire");
        HazardManager pool = Rules.GetHazardManager();
        pool.TakeHazardsFromPool(3);
        GameObject fire = Room(1, 0).Find("Fire").gameObject;
        // Every hazard is a side effect, so each is toggled once: the fixed Fire comes back on.
        bool[] expected = pool.GetAllHazards().Select(h => h == fire || !h.activeSelf).ToArray();
        Rules.SideEffectsLimit = expected.Length;
        StepOn("Fire");
        Level.Play("c1i");
        Assert.Equal(3, Icons());
        Assert.NotNull(GameObject.Find("FireGame"));
        Assert.True(CameraOn("MashCamera"));

        for (int i = 0; i < 10; i++)
        {
            Level.Play("");
            Level.Play("c1i");
        }
        Assert.Null(GameObject.Find("FireGame"));
        Assert.True(CameraOn("Main Camera"));
        Assert.Equal(8, pool.TotalReadyHazards());
        Assert.Equal(expected, pool.GetAllHazards().Select(h => h.activeSelf));

        // The player acts again: the door costs the next point.
        StepOn("Door_Col");
        Level.Play("");
        Assert.Equal(2, Icons());
    }

    [Fact]
    public void Breach_HoldingC1iWeldsThePatch()
    {
        Begin("Breach");
        Rules.SideEffectsLimit = 0;
        StepOn("Breach");
        Level.Play("c1i");
        Assert.True(CameraOn("BreachCam"));
        // Letting go after 1.5 s starts the 2 s weld again.
        Level.Play("45 c1i");
        Level.Play("");
        Level.Play("45 c1i");
        Assert.NotNull(GameObject.Find("BreachGame"));

        Level.Play("20 c1i");
        Assert.Null(GameObject.Find("BreachGame"));
        Assert.False(Room(1, 0).Find("Breach").gameObject.activeSelf);
        Assert.True(CameraOn("Main Camera"));
    }

    [Fact]
    public void LostMiniGame_EndsTheTurn()
    {
        Begin("Wires");
        StepOn("Wires");
        Level.Play("c1i");
        Assert.True(CameraOn("WireCam"));
        // One press short of the ten, then the 5 s run out.
        for (int i = 0; i < 9; i++)
        {
            Level.Play("");
            Level.Play("c1i");
        }
        Level.Play("240");
        Assert.Null(GameObject.Find("WireGame"));
        Assert.False(Turn(1).enabled);
        Assert.True(Turn(2).enabled);
    }

    [Fact]
    public void Door_MovesOnToTheNextRoomAndChargesThePool()
    {
        Begin("Fire");
        HazardManager pool = Rules.GetHazardManager();
        StepOn("Door_Col");
        Level.Play("");
        Assert.Equal(3, Icons());
        Assert.False(Room(1, 0).Find("Fire").gameObject.activeSelf);
        int spawned = Hazards(Room(1, 1)).Count(h => h.activeSelf);
        Assert.InRange(spawned, 1, 3);
        Assert.Equal(10 - spawned, pool.TotalReadyHazards());
        Assert.Null(Room(1, 0).Find("Door_Col"));
        Assert.NotNull(GameObject.Find("OpenDoor(Clone)"));

        // An empty pool can't cover any roll, so the room after next stays clear.
        pool.TakeHazardsFromPool(10);
        foreach (GameObject h in Hazards(Room(1, 1)))
            h.SetActive(false);
        Player(1).transform.position = Room(1, 1).Find("Door_Col").position;
        Level.Play("");
        Level.Play("");
        Assert.DoesNotContain(Hazards(Room(1, 2)), h => h.activeSelf);
    }

    [Fact]
    public void RoomWithoutHazards_IsPassedForFree()
    {
        Begin(null);
        Assert.Equal(4, Icons());
        Assert.False(Room(1, 0).Find("Door_Col").gameObject.activeSelf);
        Assert.InRange(Hazards(Room(1, 1)).Count(h => h.activeSelf), 1, 3);
    }

    [Fact]
    public void EndOfTurn_DamagesTheShipPerHazardAndRepairsPerFix()
    {
        Begin("Breach");
        Rules.SideEffectsLimit = 0;
        Room(1, 0).Find("Fire").gameObject.SetActive(true);
        Room(1, 0).Find("Wires").gameObject.SetActive(true);
        StepOn("Breach");
        Level.Play("c1i");
        Level.Play("70 c1i");
        Level.Play("c1s");
        Level.Play("100");
        // Two hazards left and one fixed: 180 - 2 * 30 + 30.
        Assert.Equal(150, Handler.shipHealth);
        Assert.DoesNotContain(Hazards(Room(1, 0)), h => h.activeSelf);

        Handler.shipHealth = 30;
        Level.Play("c1s");
        Level.Play("100");
        Assert.Equal(0, Handler.shipHealth);
        Assert.Contains("KABOOOOOOM!", log.ToString());
    }

    [Fact]
    public void TurnTimer_EndsOneTurnOnTimeAfterATurnEndedByActionPoints()
    {
        Level.Load();
        Turn(1).DefaultActionPoints = 1;
        Level.Play("");
        StepOn("Door_Col");
        Level.Play("100");
        Assert.True(Turn(2).enabled);

        Level.Play("870");
        Assert.InRange(Handler.turnTimer, 0.5f, 1.5f);
        Level.Play("130");
        Assert.Equal(3, Handler.turnNumber);
        Assert.True(Turn(3).enabled);
    }

    [Fact]
    public void LastRoom_IsABigWin()
    {
        Begin("Fire");
        for (int r = 0; r < 3; r++)
        {
            Player(1).transform.position = Room(1, r).Find("Door_Col").position;
            Level.Play("");
            Level.Play("");
        }
        Assert.Contains("BIG WIN", log.ToString());
    }

    [Fact]
    public void Hud_ShowsHealthTimerAndAnIconPerActionPoint()
    {
        Level.Load();
        Level.Play("");
        Assert.Equal(new[] { "180", Handler.turnTimer.ToString(), "AP", "AP", "AP", "AP" }, GUI.Drawn);
    }

    [Fact]
    public void HazardPool_ClampsAtZeroAndAtItsSize()
    {
        HazardManager pool = new HazardManager(3);
        pool.TakeHazardsFromPool(5);
        Assert.Equal(0, pool.TotalReadyHazards());
        pool.ReturnHazardToPool(1);
        pool.ReturnHazardToPool(5);
        Assert.Equal(3, pool.TotalReadyHazards());
    }
}
