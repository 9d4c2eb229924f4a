// The host's part: the engine's scene files are not in the project, so each scene that the
// scripts load is built here from code, with the real scripts attached and their inspector fields
// set. Clips and sprites are blank placeholders: a name and a length.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly string[] Items =
    {
        "GangsterHat", "GangsterGun", "GangsterSuit", "RobinHat", "RobinTorso", "RobinBow",
        "PrincessHat", "PrincessDress", "PrincessSword", "LimoHat", "LimoSign", "LimoJacket",
    };

    // Build order 0, 1 and 2 first, as SceneManager.LoadScene(int) counts them.
    public static void Register()
    {
        Engine.AddScene("menu", Menu);
        Engine.AddScene("game", Game);
        Engine.AddScene("end", End);
        Engine.AddScene("instruction_scene", () => Button<StartButton>("Start"));
        Engine.AddScene("Credits", () => Button<back_Script>("Back"));
        Engine.AddScene("hero", Hero);
        Engine.AddScene("reset", () => Make("Reset").AddComponent<resetScript>());
    }

    static void Menu()
    {
        Button<StartButton>("Start");
        Button<FirstPlayScript>("FirstPlay");
        Button<credits>("Credits");
        Make("Costumes").AddComponent<ClearCostume>();
    }

    static void Game()
    {
        GameObject mover = Make("Mover", tag: "Mover");
        mover.AddComponent<moverScript>();

        GameObject player = Make("Player", 0, -2, -8, "Player", mover);
        var bil = player.AddComponent<bilScript>();
        bil.crashSound = new AudioClip("crash", 2f);
        bil.pickupAudio.Add(new AudioClip("pickup line", 1.5f));
        bil.limoAudio.Add(new AudioClip("hey limo", 1f));
        player.AddComponent<Rigidbody>();
        Box(player, 0.6f, false);
        Audio(player, "horn");

        GameObject light = Make("StreetLight", -4.5f, -2, -30);
        light.AddComponent<ScrollLight>();

        var road = Make("RoadSpawner", 0, -2, 5, "RoadSpawner", mover).AddComponent<roadSpawnerScript>();
        GameObject car = Car("car"), truck = Car("truck"), police = Car("police truck"), limo = Car("limo");
        truck.AddComponent<TruckScript>();
        var cop = police.AddComponent<TruckScript>();
        cop.isPolice = true;
        cop.policeAudio.Add(new AudioClip("police line", 1.5f));
        var driver = Make("driver", 0, 0.5f, 0, parent: limo).AddComponent<LimoGuy>();
        driver.frame2Prefab = Engine.Prefab(Make("driver frame 2"));
        driver.wavePrefab = Engine.Prefab(Make("driver waving"));
        foreach (GameObject kind in new[] { car, truck, police, limo })
        {
            road.obstaclePrefab.Add(Engine.Prefab(kind));
            Object.Instantiate(kind, new Vector3(0, -2, -30), Quaternion.identity).GetComponent<scrollCar>().spawnScript = road;
        }
        road.rarePrefab.Add(limo);
        road.StreetLightPrefab = light;

        GameObject clothes = Engine.Prefab(Pickup("RobinBow"));
        Make("ClothesSpawner", 0, -2, 30, parent: mover).AddComponent<clothesSpawner>().obstaclePrefab.Add(clothes.transform);
        foreach (string item in Items) Pickup(item).transform.position = new Vector3(0, -2, -40);

        GameObject thing = Make("mailbox");
        thing.AddComponent<ScrollContainer>();
        var smash = thing.AddComponent<SmashScript>();
        smash.smashAudio.Add(new AudioClip("smash line", 1.2f));
        smash.pickupPrefab.Add(clothes.transform);
        thing.AddComponent<Rigidbody>();
        Box(thing, 1, false);
        Audio(thing, "smash");
        Make("SidewalkSpawner", 4, -2, 20, parent: mover).AddComponent<SidewalkSpawner>().obstaclePrefab.Add(Engine.Prefab(thing));

        GameObject lamp = Make("lamp");
        lamp.AddComponent<ScrollLight>();
        lamp.AddComponent<forceRotate>();
        Make("StreetLightSpawner", -4.5f, -2, 20, parent: mover).AddComponent<StreetLightSpawner>().streetLight = Engine.Prefab(lamp).transform;

        GameObject sign = Make("sign");
        sign.AddComponent<scrollObject>();
        Make("SignSpawner", 6, -2, 10, parent: mover).AddComponent<spawnScript>().obstaclePrefab.Add(Engine.Prefab(sign));

        GameObject parked = Make("parked car", tag: "Crash");
        parked.AddComponent<scrollObject>();
        Box(parked, 0.7f, true);
        GameObject rare = Pickup("LimoHat");
        rare.AddComponent<scrollObject>();
        var oncoming = Make("OncomingSpawner", -1, -2, 25, parent: mover).AddComponent<oncomingSpawner>();
        oncoming.obstaclePrefab.Add(Engine.Prefab(parked).transform);
        oncoming.rarePrefab.Add(Engine.Prefab(rare).transform);

        for (int i = 0; i < 3; i++) Make("Road " + i, 0, -2.5f, i * 18 - 18).AddComponent<ScrollRoad>();
        Text("Timer", "TimerText", "00:00");
        Make("Restart").AddComponent<RestartScript>();
    }

    static void End()
    {
        GameObject canvas = Make("Canvas");
        Audio(canvas, "music", 30f);
        Text("Time", "TimerText", "");
        Text("HighScores", "highScoreText", "");
        Text("WinText", "WinText", "You made it!");
        GameObject loader = Make("ScoreLoader");
        Audio(loader, "voice");
        var score = loader.AddComponent<scoreLoader>();
        score.winAudio.Add(new AudioClip("we did it", 2f));
        score.winClip = new AudioClip("win jingle", 3f);
        score.continueButton = Button<continueScript>("Continue");
        score.restartButton = Button<endResetScript>("NewGame");
        score.canvasGO = canvas;
        Button<credits>("Credits");
        for (int i = 0; i < Items.Length; i++)
        {
            var slot = Make(Items[i] + " slot", i - 6, 0, 0).AddComponent<LoadCostume>();
            slot.itemName = Items[i];
            slot.costume = Engine.Prefab(Make(Items[i]));
        }
    }

    static void Hero()
    {
        GameObject heroObject = Make("hero", 0, 0, 0, "Player");
        var flapper = heroObject.AddComponent<hero>();
        flapper.heroSprites.Add(new Sprite("hero flap"));
        flapper.heroSprites.Add(new Sprite("hero glide"));
        flapper.deathSound = new AudioClip("death", 1f);
        flapper.upSpeed = 350f;
        heroObject.AddComponent<Rigidbody2D>();
        heroObject.AddComponent<Collider2D>();
        heroObject.AddComponent<SpriteRenderer>();
        Audio(heroObject, "flap");
        GameObject ground = Make("ground", 0, -5, 0, "ground");
        var floor = ground.AddComponent<Collider2D>();
        floor.size = new Vector3(20, 1, 1);
        floor.isTrigger = true;
        GameObject gate = Make("gate", 0, 2.5f, 0);
        gate.AddComponent<pointScript>();
        gate.AddComponent<Collider2D>().isTrigger = true;
        GameObject points = Make("pointText", -3, 4, 0, "pointText");
        points.AddComponent<TextMesh>().text = "0";
        Audio(points, "point");
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, string tag = "Untagged", GameObject parent = null)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Button<T>(string name) where T : Component
    {
        GameObject go = Make(name);
        go.AddComponent<Button>();
        Audio(go, "click");
        go.AddComponent<T>();
        return go;
    }

    static void Text(string name, string tag, string text) => Make(name, tag: tag).AddComponent<Text>().text = text;

    static void Audio(GameObject go, string clip, float length = 0.5f) => go.AddComponent<AudioSource>().clip = new AudioClip(clip, length);

    static void Box(GameObject go, float width, bool trigger)
    {
        var box = go.AddComponent<Collider>();
        box.size = new Vector3(width, 1, width + 1);
        box.isTrigger = trigger;
    }

    static GameObject Car(string name)
    {
        GameObject car = Make(name, tag: "Crash");
        car.AddComponent<scrollCar>();
        Box(car, 0.7f, true);
        Audio(car, name + " horn");
        return car;
    }

    // A costume piece; pickupAudio brings its AudioSource.
    static GameObject Pickup(string item)
    {
        GameObject piece = Make(item, tag: "Pickup");
        var costume = piece.AddComponent<CostumeScript>();
        costume.itemName = item;
        costume.costumeAudio.Add(new AudioClip(item + " line", 1.5f));
        piece.AddComponent<pickupAudio>().GetComponent<AudioSource>().clip = new AudioClip("pickup", 0.5f);
        Box(piece, 1, true);
        return piece;
    }
}
