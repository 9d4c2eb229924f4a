/*
 * Checks the driving scene by starting it with chosen saved values, feeding keys and frames
 * through Play, then reading positions, PlayerPrefs, the active scene and the engine's log. Each
 * test calls StartGame first, so item flags, costumeDele and score are reset before the scene
 * loads. Sounds are checked as log lines of the form "sound: name", and pooled objects by whether
 * they are in a spawner's pool list.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The driving game scene, as play/ builds it.
public class GameTests
{
    static Transform Player => Find("Player").transform;
    static Transform Mover => Find("Mover").transform;

    /// <summary>
    /// Every item flag and costumeDele are set to zero and score to the given value, so the run
    /// starts with nothing collected and the timer counts on from that score.
    /// </summary>
    static void StartGame(int score = 0)
    {
        Flags(0);
        PlayerPrefs.SetInt("costumeDele", 0);
        PlayerPrefs.SetInt("score", score);
        Engine.Start("game");
    }

    static int Count(string text) => Engine.Lines.Count(l => l.Contains(text));

    [Fact]
    public void KeysMoveThePlayerWithinBoundsAndOntoTheSidewalk()
    {
        StartGame();
        Hold(KeyCode.D, 2);
        // Two seconds of D put the player near x 4.05 to 4.1; the upper bound allows up to three
        // frames of overshoot.
        Assert.InRange(Player.position.x, 4.05f, 4.1f + 3 * Engine.dt);
        Assert.Equal(-1.8f, Player.position.y, 3);
        Assert.InRange(Player.eulerAngles.z, 2f, 30f);
        Hold(KeyCode.W, 4);
        // Distances are taken from Mover because the world keeps scrolling: W leaves the player
        // about 5 behind it, the down arrow about 13.5 behind, and the lean returns to zero once
        // the keys are released.
        Assert.InRange(Player.position.z - Mover.position.z, -5.1f, -4.9f);
        Hold(KeyCode.DownArrow, 4);
        Assert.InRange(Player.position.z - Mover.position.z, -13.6f, -13.4f);
        Assert.Equal(0f, Player.eulerAngles.z);
        Press(KeyCode.Space);
        Assert.True(Logged("sound: horn"));
    }

    [Fact]
    public void TimerShowsTheSavedScorePlusTheSecondsInTheScene()
    {
        StartGame(65);
        Engine.Run(2);
        // Worked example: 65 saved seconds plus 2 in the scene make 67, shown as 01:07.
        Assert.Equal("01:07", Get<Text>("Timer").text);
    }

    [Fact]
    public void WorldScrollsRoadTilesJumpAheadAndLampsStop()
    {
        StartGame();
        Engine.Run(15);
        Assert.Equal(45.06f, Mover.position.z, 1);
        // Every road tile must stay between 20 behind and 18 ahead of Mover, so tiles are moved
        // forward rather than left behind.
        Assert.All(Engine.Objects.Where(g => g.name.StartsWith("Road ")), road => Assert.InRange(road.transform.position.z, Mover.position.z - 20, Mover.position.z + 18));
        ScrollLight[] lamps = All<ScrollLight>().Where(l => l.gameObject.name == "lamp").ToArray();
        Assert.Equal(2, lamps.Length);
        Assert.False(lamps[0].isMoving);
        Assert.True(lamps[1].isMoving);
        Assert.All(lamps, l => Assert.Equal(270f, l.transform.eulerAngles.y, 2));
    }

    [Fact]
    public void TrafficIsSentOnBothSidesAndReturnsToThePool()
    {
        StartGame();
        var road = Get<roadSpawnerScript>("RoadSpawner");
        // Five cars wait in the pool, and exactly one car is already moving each way: yaw 180
        // marks the oncoming one, yaw 0 the one going with the player.
        Assert.Equal(5, road.spawnPool.Count);
        scrollCar[] sent = All<scrollCar>().Where(c => c.isMoving).ToArray();
        scrollCar oncoming = sent.Single(c => c.transform.eulerAngles.y == 180f), same = sent.Single(c => c.transform.eulerAngles.y == 0f);
        float oncomingZ = oncoming.transform.position.z, sameZ = same.transform.position.z;
        Engine.Run(2);
        // Over two seconds the oncoming car's z falls by 9 and the other's rises by 3.
        Assert.Equal(oncomingZ - 9f, oncoming.transform.position.z, 1);
        Assert.Equal(sameZ + 3f, same.transform.position.z, 1);
        Assert.True(oncoming.transform.position.x < 0 && same.transform.position.x > 0);
        Engine.Run(8.3f);
        // The oncoming car is back in the pool by 10.3 seconds, while the same-way car needs a
        // further 60.
        Assert.Contains(oncoming.gameObject, road.spawnPool);
        Assert.InRange(Find("StreetLight").transform.position.z, Mover.position.z, Mover.position.z + 5);
        Engine.Run(60);
        Assert.Contains(same.gameObject, road.spawnPool);
        Assert.DoesNotContain(Engine.Lines, l => l.Contains("error"));
    }

    [Fact]
    public void PickupsArePlacedCountedOnceAndTheTwelfthEndsTheLevel()
    {
        StartGame(30);
        var road = Get<roadSpawnerScript>("RoadSpawner");
        Engine.Run(6.5f);
        Assert.Equal(11, road.pickupPool.Count);
        // After 6.5 seconds exactly one item has left the pickup pool, leaving 11.
        GameObject placed = Scenes.Items.Select(Find).Single(g => !road.pickupPool.Contains(g));
        Assert.InRange(placed.transform.position.z - Mover.position.z, -3f, 5f);
        var bil = Get<bilScript>("Player");
        OntoPlayer(Find("GangsterHat"));
        Engine.Step(1);
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("GangsterHat"), bil.costumeDele));
        Engine.Run(0.6f);
        Assert.True(Logged("sound: pickup") && (Logged("sound: pickup line") || Logged("sound: GangsterHat line")));
        // With RobinHat already flagged, touching it plays the pickup sound again but leaves
        // costumeDele at 1, so a piece counts only once.
        PlayerPrefs.SetInt("RobinHat", 1);
        OntoPlayer(Find("RobinHat"));
        Engine.Step(1);
        Assert.Equal((2, 1), (Engine.Lines.Count(l => l.EndsWith("sound: pickup")), bil.costumeDele));
        // At 11 the LimoSign becomes the twelfth piece, so the scene switches to end and saves 12
        // pieces and a score of 37, the saved 30 plus about seven seconds played.
        bil.costumeDele = 11;
        OntoPlayer(Find("LimoSign"));
        Engine.Step(1);
        Assert.Equal("end", Scene);
        Assert.Equal((12, 37), (PlayerPrefs.GetInt("costumeDele"), PlayerPrefs.GetInt("score")));
    }

    [Fact]
    public void CrashPlaysTheClipAndEndsTheLevelAfterIt()
    {
        StartGame(30);
        Engine.Run(1);
        OntoPlayer(Get<roadSpawnerScript>("RoadSpawner").spawnPool[0]);
        Engine.Step(1);
        Assert.True(Logged("sound: crash"));
        Engine.Run(0.8f);
        Assert.Equal("game", Scene);
        Engine.Run(0.2f);
        // The end scene loads after a full second, not after 0.8, and the saved score rises only
        // from 30 to 31.
        Assert.Equal(("end", 31), (Scene, PlayerPrefs.GetInt("score")));
    }

    [Fact]
    public void SidewalkObjectsArePooledReusedAndSmashed()
    {
        StartGame();
        var side = Get<SidewalkSpawner>("SidewalkSpawner");
        Engine.Run(60);
        Assert.InRange(Engine.Objects.Count(g => g.name == "mailbox") + side.spawnPool.Count, 3, 6);
        GameObject box = Engine.Objects.First(g => g.name == "mailbox");
        int drops = 0;
        for (int i = 0; i < 8; i++)
        {
            // The same box each time, turned off and on again as the pool reuses it.
            box.SetActive(false);
            box.transform.eulerAngles = new Vector3(0, 270, 0);
            box.SetActive(true);
            OntoPlayer(box);
            Engine.Step(1);
            // Each hit tips the box to 45 degrees on x; a costume piece found near the box at x 3
            // counts as a drop.
            Assert.Equal(45f, box.transform.eulerAngles.x, 1);
            box.transform.position = new Vector3(3, -2, Player.position.z);
            Engine.Run(1.1f);
            if (All<CostumeScript>().Any(c => Math.Abs(c.transform.position.x - 3) < 0.01f && Math.Abs(c.transform.position.z - box.transform.position.z) < 1)) drops++;
        }
        Assert.InRange(drops, 2, 8);
        Assert.True(Logged("sound: smash") && Logged("sound: smash line"));
    }

    [Fact]
    public void HornNearATruckPlaysItsSoundAndThePoliceSayALine()
    {
        StartGame();
        TruckScript truck = All<TruckScript>().First(t => !t.isPolice), police = All<TruckScript>().First(t => t.isPolice);
        // One honk with the ordinary truck 14 behind Mover and the police truck alongside makes
        // both play their horns and the police speak a line.
        truck.transform.position = new Vector3(-3, -2, Mover.position.z - 14);
        police.transform.position = new Vector3(-4, -2, Mover.position.z);
        Press(KeyCode.Space);
        Engine.Run(0.6f);
        Assert.True(Logged("sound: truck horn") && Logged("sound: police truck horn") && Logged("sound: police line"));
        Engine.Run(2);
        // With policeAudio emptied, a second honk still sounds the police horn but adds no line.
        police.policeAudio.Clear();
        Press(KeyCode.Space);
        Engine.Run(2);
        Assert.Equal((2, 1), (Count("sound: police truck horn"), Count("sound: police line")));
    }

    [Fact]
    public void WavingAtTheLimoTakesFiveSecondsOnceAPassAndTheGreetingWaitsItsTurn()
    {
        StartGame(65);
        // The spawner is stopped and the other limos are moved 100 back, so only this driver is
        // near the player.
        Find("RoadSpawner").SetActive(false);
        LimoGuy driver = All<LimoGuy>().First();
        foreach (LimoGuy other in All<LimoGuy>().Skip(1)) other.transform.parent.position = new Vector3(0, -2, -100);
        Transform limo = driver.transform.parent;
        limo.position = new Vector3(-3, -2, Mover.position.z);
        Vector3 frame = driver.transform.localPosition;
        Engine.Run(1.5f);
        Assert.NotEqual(frame, driver.transform.localPosition);
        limo.position = new Vector3(-3, -2, Mover.position.z);
        Assert.Equal("01:06", Get<Text>("Timer").text);
        Press(KeyCode.Space);
        Engine.Step(1);
        // A wave costs five seconds: 01:06 drops to 01:01. A second wave in the same pass changes
        // nothing, leaving cumulativeTime at 65 − 5 = 60 and one greeting.
        Assert.Equal("01:01", Get<Text>("Timer").text);
        Press(KeyCode.Space);
        Engine.Run(0.6f);
        Assert.Equal((60, 1), (Get<bilScript>("Player").cumulativeTime, Count("sound: hey limo")));

        limo.position = new Vector3(-3, -2, Mover.position.z - 20);
        Engine.Run(1.2f);
        limo.position = new Vector3(-3, -2, Mover.position.z);
        // Moving the limo back and returning starts a new pass. The two-second line already
        // playing makes the greeting wait until after it.
        Get<bilScript>("Player").InvokeOtherReplik(new AudioClip("busy line", 2f));
        Press(KeyCode.Space);
        Engine.Run(2);
        Assert.Equal(1, Count("sound: hey limo"));
        Engine.Run(1);
        Assert.True(Count("sound: hey limo") == 2 && Engine.Lines.FindIndex(l => l.Contains("busy line")) < Engine.Lines.FindLastIndex(l => l.Contains("hey limo")));
    }

    [Fact]
    public void OtherSpawnersPoolOrKeepMakingTheirObjects()
    {
        StartGame();
        Engine.Run(120);
        GameObject[] signs = Engine.Objects.Where(g => g.name == "sign").ToArray();
        // Two minutes in there are still exactly three signs, all ahead of z 0, so signs are
        // reused rather than made anew.
        Assert.Equal(3, signs.Length);
        Assert.All(signs, s => Assert.True(s.transform.position.z > 0));
        Assert.InRange(All<scrollObject>().Length - 3, 40, 60);
        Assert.Contains(All<scrollObject>(), o => o.gameObject.name == "LimoHat");
        Assert.InRange(All<CostumeScript>().Count(c => c.gameObject.name == "RobinBow"), 21, 31);
        Assert.Equal(13, Engine.Objects.Count(g => g.name == "lamp"));
    }
}
