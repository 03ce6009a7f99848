/*
 * Drives the game's traffic, road, marker, signal, light and dashboard scripts inside a Scene.
 * Each test builds just the objects a script reads, then sends trigger messages by hand or
 * advances the engine by frames or seconds. It then checks the active flags, tags, positions,
 * texts or log lines that follow. Static ConstantClass flags outlive a test, so the tests that use
 * them set them first or clear them afterwards.
 */
using System;
using System.IO;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class DrivingTests : Scene
{
    /// <summary>
    /// Swaps Console.Out for a StringWriter while act runs, then restores it and returns the output
    /// as lines with blank ones dropped, so a test can compare log lines in order.
    /// </summary>
    static string[] Logged(Action act)
    {
        var (log, stdout) = (new StringWriter(), Console.Out);
        Console.SetOut(log);
        act();
        Console.SetOut(stdout);
        return log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Obj takes the name and then the tag, so the object is both named and tagged tag; its
    /// BoxCollider keeps the default size of 1 and is centred on position.
    /// </summary>
    static Collider Thing(string tag, Vector3 position = default)
    {
        var collider = Add<BoxCollider>(Obj(tag, tag));
        collider.transform.position = position;
        return collider;
    }

    [Fact]
    public void TrafficHeadsForRandomTargetsAndStopsNearTheTruck()
    {
        var truck = Obj("Truck", "Truck");
        truck.transform.position = new Vector3(0, 0, 1000);
        var targets = new[] { new Vector3(20, 0, 0), new Vector3(-20, 0, 0) }.Select(p => Thing("Target", p).transform).ToArray();
        var car = Obj("Car");
        var agent = Add<NavMeshAgent>(car);
        Script<TrafficMovement>(t => (t.Source, t.target) = (car, targets), car);
        // Samples the destination after each of 500 frames; Assert.Subset requires every sample,
        // the first one included, to be one of the two target positions.
        var headedFor = Enumerable.Range(0, 500).Select(i => { Engine.Frame(); return agent.destination; }).ToHashSet();
        Assert.Equal(10, agent.speed);
        Assert.Subset(headedFor, targets.Select(t => t.position).ToHashSet());
        Assert.False(agent.isStopped);
        // With the truck 15 units ahead on z the agent must stop; once the truck is back at z
        // 1000, the agent must be released on the next frame.
        truck.transform.position = car.transform.position + new Vector3(0, 0, 15);
        Engine.Frame();
        Assert.True(agent.isStopped);
        truck.transform.position = new Vector3(0, 0, 1000);
        Engine.Frame();
        Assert.False(agent.isStopped);
    }

    [Fact]
    public void SplineTrafficStopsAtAStopAndMovesASecondAfterLeaving()
    {
        var mover = Add<splineMove>(Obj("Spline"));
        var stopper = Script<TrafficStop>(go: Obj("Car", parent: mover.gameObject));
        var (stop, light) = (Thing("Stop"), Thing("Light"));
        stopper.SendMessage("OnTriggerEnter", light);
        Assert.False(mover.paused);
        stopper.SendMessage("OnTriggerEnter", stop);
        Assert.True(mover.paused);
        stopper.SendMessage("OnTriggerExit", light);
        stopper.SendMessage("OnTriggerExit", stop);
        // splineMove.Pause here ignores its seconds, so the restart about a second after leaving
        // (still paused at 0.9 s, moving by 1.1 s) comes from the script itself.
        Engine.Run(0.9f);
        Assert.True(mover.paused);
        Engine.Run(0.2f);
        Assert.False(mover.paused);
    }

    [Fact]
    public void TheTileUnderTheWheelsSwitchesOnItsTrafficGroup()
    {
        var car = Obj("Car");
        foreach (var x in new[] { -1f, 1f }) Add<WheelCollider>(Obj("Wheel", parent: car)).transform.position = new Vector3(x, 0, 0);
        // The box spans y −0.6 to −0.4 and 10 units across; each wheel's downward ray reaches 0.5
        // + 0.3 = 0.8, so it meets the top 0.4 below.
        var tile = Thing("Tile1", new Vector3(0, -0.5f, 0));
        ((BoxCollider)tile).size = new Vector3(10, 0.2f, 10);
        var groups = new[] { Obj(), Obj(), Obj() };
        Script<WheelHitCheck>(w => (w.Traffic0, w.Traffic1, w.Traffic2) = (groups[0], groups[1], groups[2]), car);
        Engine.Frame();
        Assert.Equal(new[] { false, true, false }, groups.Select(g => g.activeSelf));
        tile.tag = "Tile2";
        Engine.Frame();
        Assert.Equal(new[] { false, false, true }, groups.Select(g => g.activeSelf));
        // Raised to y 5 with the car, the wheels are 5.4 above the tile, beyond their 0.8 reach,
        // so retagging the tile Tile0 goes unseen and group 2 stays on.
        car.transform.position = new Vector3(0, 5, 0);
        tile.tag = "Tile0";
        Engine.Frame();
        Assert.Equal(new[] { false, false, true }, groups.Select(g => g.activeSelf));
    }

    [Fact]
    public void EndlessRoadSpawnsATileWhereThatTileStandsAndPropsShowOne()
    {
        var (tile, tile1) = (Obj("Tile"), Obj("Tile1"));
        (tile.transform.position, tile1.transform.position) = (new Vector3(0, 0, 100), new Vector3(0, 0, 200));
        var road = Script<EndlessRoad>(r => (r.Tile, r.Tile1) = (tile, tile1));
        var (endless, player) = (Thing("Endless"), Thing("Player"));
        // Forty exits, two per round, must yield exactly 20 clones.
        for (int i = 0; i < 20; i++)
        {
            road.SendMessage("OnTriggerExit", endless);
            road.SendMessage("OnTriggerExit", player);
        }
        var clones = UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name.EndsWith("(Clone)")).ToList();
        Assert.Equal(20, clones.Count);
        foreach (var original in new[] { tile, tile1 }) Assert.Contains(clones, c => c.name == original.name + "(Clone)");
        Assert.All(clones, c => Assert.Equal((c.name == "Tile(Clone)" ? tile : tile1).transform.position, c.position));
        var props = new[] { Hidden(), Hidden(), Hidden() };
        Script<RandomGeneration>(r => r.Props = props);
        Engine.Frame();
        Assert.Single(props, p => p.activeSelf);
    }

    [Fact]
    public void MarkersMoveAheadAndLeapFrogTilesMoveByHowThePlayerFaces()
    {
        Add<Rigidbody>(Obj("Car", "Player"));
        var marker = Obj();
        marker.transform.rotation = Quaternion.Euler(0, 180, 0);
        Script<PositionSet>(go: marker);
        Engine.Frame();
        Assert.Equal(-3753f, marker.transform.position.z, 2);
        var tiles = new[] { Obj(), Obj(), Obj() };
        var scripts = new MonoBehaviour[] { Script<RandomTile0>(r => r.Tile2 = tiles[0]), Script<RandomTile1>(r => r.Tile0 = tiles[1]), Script<RandomTile2>(r => r.Tile1 = tiles[2]) };
        // Sends one exit from a fresh collider with this tag and facing to all three scripts, then
        // returns each tile's z change since just before the exit, because moves add up across
        // calls.
        float[] Moved(Quaternion facing, string tag = "Player")
        {
            var car = Thing(tag);
            car.transform.rotation = facing;
            var before = tiles.Select(t => t.transform.position.z).ToArray();
            foreach (var s in scripts) s.SendMessage("OnTriggerExit", car);
            return tiles.Select((t, i) => t.transform.position.z - before[i]).ToArray();
        }
        Assert.Equal(new[] { 2100f, 2100f, 2100f }, Moved(Quaternion.identity));
        // Facing back, tiles[1] moves 2100 down z while the other two still move 2100 up.
        Assert.Equal(new[] { 2100f, -2100f, 2100f }, Moved(Quaternion.Euler(0, 180, 0)));
        // This quaternion is a 120° turn about the (1, 1, 1) axis that sends forward onto +x, so
        // the car faces sideways and no tile moves.
        Assert.Equal(new[] { 0f, 0f, 0f }, Moved(new Quaternion(0.5f, 0.5f, 0.5f, 0.5f)));
        Assert.Equal(new[] { 0f, 0f, 0f }, Moved(Quaternion.identity, "Traffic"));
    }

    static void CheckTurnRules<TTurn, TIndicator, TNoTurn>(Action<bool> indicate, Func<bool> turned)
        where TTurn : MonoBehaviour, new() where TIndicator : MonoBehaviour, new() where TNoTurn : MonoBehaviour, new()
    {
        var (car, bus) = (Thing("MyCar"), Thing("Traffic"));
        // Each call adds a fresh marker T on a new object, sends it one exit and reports whether
        // that object stays active; only the static flags carry over between calls.
        bool Stays<T>(Collider leaving) where T : MonoBehaviour, new()
        {
            var marker = Script<T>();
            marker.SendMessage("OnTriggerExit", leaving);
            return marker.gameObject.activeSelf;
        }
        indicate(false);
        Assert.True(Stays<TIndicator>(bus) && Stays<TNoTurn>(bus) && Stays<TTurn>(car));
        // With the indicator off, no turn is recorded and the car leaving hides both the indicator
        // and no-turn markers. The || and && chains stop early only where the assertion fails
        // anyway.
        Assert.False(turned() || Stays<TIndicator>(car) || Stays<TNoTurn>(car));
        indicate(true);
        Assert.True(Stays<TTurn>(bus) && Stays<TIndicator>(car));
        // With the indicator on, the car leaving a no-turn or turn marker hides it; turned() is
        // read before those exits run.
        Assert.False(turned() || Stays<TNoTurn>(car) || Stays<TTurn>(car));
        // One of the two car exits just made with the indicator on has set the turn flag, and with
        // that flag set the no-turn marker stays.
        Assert.True(turned() && Stays<TNoTurn>(car));
        indicate(false);
        // With the indicator off again, the no-turn marker hides even though the turn flag is
        // still set.
        Assert.False(Stays<TNoTurn>(car));
    }

    [Fact]
    public void LeftTurnRules()
    {
        // The static flag keeps its value between tests, so it is cleared before a check that
        // expects no turn yet.
        ConstantClass.LeftTurn = false;
        CheckTurnRules<LeftTurn, LeftIndicatorScript, NoLeftTurn>(on => ConstantClass.LI = on, () => ConstantClass.LeftTurn);
    }

    [Fact]
    public void RightTurnRules()
    {
        ConstantClass.RightTurn = false;
        CheckTurnRules<RightTurn, RightIndicatorScript, NoRightTurn>(on => ConstantClass.RI = on, () => ConstantClass.RightTurn);
    }

    [Fact]
    public void SolidLineLogsTheCarEnteringAndLeaving()
    {
        var line = Script<SolidLineTrigger>();
        var (car, bus) = (Thing("MyCar"), Thing("Traffic"));
        // Only the MyCar collider's entry and exit may write a line, in that order; the Traffic
        // collider's messages log nothing.
        Assert.Equal(new[] { "Enter", "Exit" }, Logged(() =>
        {
            line.SendMessage("OnTriggerEnter", bus);
            line.SendMessage("OnTriggerEnter", car);
            line.SendMessage("OnTriggerExit", bus);
            line.SendMessage("OnTriggerExit", car);
        }));
    }

    [Fact]
    public void SignalsCycleRedYellowGreenAndTagTheTriggerOnlyWhileRed()
    {
        GameObject[] Lights(bool redFirst)
        {
            // Holds the lamps plus a trigger that is tagged while red shows; redFirst starts with
            // red on and the trigger tagged, otherwise with green alone and the trigger untagged.
            var lights = new[] { Obj("Red"), Hidden("Yellow"), Obj("Green"), Obj("Trigger", redFirst ? "RedSignal" : "Untagged") };
            lights[redFirst ? 2 : 0].SetActive(false);
            return lights;
        }
        var (red, yellow) = (Lights(false), Lights(true));
        Script<SignalsRed>(s => (s.Red, s.Yellow, s.Green, s.RedSignalTrigger) = (red[0], red[1], red[2], red[3]));
        Script<SignalsYellow>(s => (s.Red, s.Yellow, s.Green, s.RedSignalTrigger) = (yellow[0], yellow[1], yellow[2], yellow[3]));
        string State(GameObject[] l) => (l[0].activeSelf ? "R" : "") + (l[1].activeSelf ? "Y" : "") + (l[2].activeSelf ? "G" : "") + (l[3].tag == "RedSignal" ? "!" : "");
        // The runs add up, so the checks fall at 0.9, 1.1, 2.1, 6.1, 7.1 and 12.1 s; SignalsRed,
        // for one, turns red between 0.9 and 1.1 s and yellow between 2.1 and 6.1 s.
        foreach (var (seconds, redShows, yellowShows) in new[] { (0.9f, "G", "R!"), (0.2f, "R!", "Y"), (1, "R!", "G"), (4, "Y", "G"), (1, "G", "R!"), (5, "R!", "Y") })
        {
            Engine.Run(seconds);
            Assert.Equal((redShows, yellowShows), (State(red), State(yellow)));
        }
    }

    [Fact]
    public void MarkersShowSuccessAndArmTheNextOne()
    {
        var (car, success, after) = (Thing("MyCar"), new Sprite(), new Sprite());
        GameObject Marker()
        {
            var marker = Obj("Marker", "Marker");
            Add<SpriteRenderer>(marker);
            // The chained assignment disables both the new Animator and the new BoxCollider; a
            // passed marker must switch both on for its NextPoint.
            Add<Animator>(marker).enabled = Add<BoxCollider>(marker).enabled = false;
            return marker;
        }
        void Check(MonoBehaviour check, GameObject next, string passedTag)
        {
            Engine.Frame();
            check.SendMessage("OnTriggerEnter", Thing("Traffic"));
            Assert.Null(check.GetComponent<SpriteRenderer>().sprite);
            check.SendMessage("OnTriggerEnter", car);
            Assert.Same(success, check.GetComponent<SpriteRenderer>().sprite);
            // When the car enters, the marker drops its tag and the next marker takes passedTag.
            Assert.Equal(("Untagged", passedTag), (check.tag, next.tag));
            check.SendMessage("OnTriggerExit", car);
            Assert.Same(after, check.GetComponent<SpriteRenderer>().sprite);
            Assert.False(check.GetComponent<BoxCollider>().enabled);
            Assert.True(next.GetComponent<Animator>().enabled && next.GetComponent<BoxCollider>().enabled);
        }
        var (parkingNext, bar) = (Marker(), Hidden());
        Check(Script<ParkingTriggerCheck>(p => (p.NextPoint, p.SuccessSprite, p.AfterSuccessSprite, p.ParkingBar) = (parkingNext, success, after, bar), Marker()), parkingNext, "Parking");
        Assert.True(bar.activeSelf);
        var quadNext = Marker();
        Check(Script<QuadTriggerCheck>(q => (q.NextPoint, q.SuccessSprite, q.AfterSuccessSprite) = (quadNext, success, after), Marker()), quadNext, "PickPoint");
    }

    [Fact]
    public void CarLightsFollowTheSharedFlags()
    {
        var lights = new[] { "CautionLight", "YellowL", "YellowR", "Spotlight (1)", "Spotlight (2)" }.Select(name => Obj(name)).ToArray();
        Script<LightsOnOff>();
        // Each row sets the five shared flags, runs a frame and expects the five lights in order;
        // both spotlights follow CarHeadLights1 alone, since the row with only CarHeadLights2 set
        // shows nothing.
        foreach (var (caution, left, right, head1, head2, shown) in new[] {
            (true, false, true, true, false, new[] { true, false, true, true, true }),
            (false, true, false, false, false, new[] { false, true, false, false, false }),
            (false, false, false, false, true, new[] { false, false, false, false, false }),
            (false, false, false, true, true, new[] { false, false, false, true, true }) })
        {
            (ConstantClass.CautionLights, ConstantClass.LeftIndicatorLight, ConstantClass.RightIndicatorLight) = (caution, left, right);
            (ConstantClass.CarHeadLights1, ConstantClass.CarHeadLights2) = (head1, head2);
            Engine.Frame();
            Assert.Equal(shown, lights.Select(l => l.activeSelf));
        }
        ConstantClass.CautionLights = ConstantClass.CarHeadLights1 = ConstantClass.CarHeadLights2 = false;
    }

    [Fact]
    public void AFastHitOnTrafficCountsOnceUntilTheCarLeaves()
    {
        var car = Obj("Car");
        var body = Add<Rigidbody>(car);
        var bumper = Script<PlayerCarHit>(go: Obj("Bumper", parent: car));
        Engine.Frame();
        Collider Traffic(string name) => Add<BoxCollider>(Obj(name, "Traffic"));
        // The slow hit writes nothing; once the speed is 20, 'Bus', entered before any exit, never
        // appears, and after the exit 'Truck' is logged.
        Assert.Equal(new[] { "Van", "Here i am ", "Truck" }, Logged(() =>
        {
            bumper.SendMessage("OnTriggerEnter", Traffic("Slow"));
            body.velocity = new Vector3(0, 0, 20);
            foreach (var name in new[] { "Van", "Bus" }) bumper.SendMessage("OnTriggerEnter", Traffic(name));
            bumper.SendMessage("OnTriggerExit", Traffic("Gone"));
            bumper.SendMessage("OnTriggerEnter", Traffic("Truck"));
        }));
    }

    [Fact]
    public void SpeedometerShowsTheSpeedAndTurnsTheNeedle()
    {
        var body = Add<Rigidbody>(Obj("Car", "Player"));
        // CarController.CurrentSpeed here is the Rigidbody's velocity magnitude, so setting the
        // velocity sets the speed the gauge reads.
        body.gameObject.AddComponent<CarController>();
        var gauge = Script<VehicleGUI>(v => (v.needle, v.speedText) = (Add<RectTransform>(), Add<Text>()));
        // The expected z angles are 360 − 56.5 = 303.5 at speed 80 and 360 − 160 = 200 at 500.5;
        // the text shown for 500.5 is '500'.
        foreach (var (speed, shown, angle) in new[] { (80f, "80", 360 - 56.5f), (500.5f, "500", 360 - 160f) })
        {
            body.velocity = new Vector3(0, 0, speed);
            Engine.Frame();
            Assert.Equal(shown, gauge.speedText.text);
            Assert.Equal(angle, gauge.needle.eulerAngles.z, 2);
        }
    }

    [Fact]
    public void CrosshairTurnsRedOnFleshOrCiviliansAlongItsForwardAxis()
    {
        var image = Add<Image>();
        var sight = Script<CrossHairColorchange>(c => c.Crosshair = image);
        var target = Thing("Flesh", new Vector3(0, 0, 50));
        foreach (var (tag, z, colour) in new[] { ("Flesh", 50f, Color.red), ("Traffic", 50f, Color.white), ("Civilians", 50f, Color.red), ("Civilians", 600f, Color.white) })
        {
            (target.tag, target.transform.position) = (tag, new Vector3(0, 0, z));
            Engine.Frame();
            Assert.Equal(colour, image.color);
        }
        // Euler(0, 90, 0) points the sight's forward along +x, so the target moved to x 50 and
        // still tagged Civilians is seen again.
        sight.transform.rotation = Quaternion.Euler(0, 90, 0);
        target.transform.position = new Vector3(50, 0, 0);
        Engine.Frame();
        Assert.Equal(Color.red, image.color);
    }
}
