using UnityEngine;

/// <summary>
/// The scenes that the scripts load, each with only the objects that its scripts find, read or are
/// handed. Art and sound are blank placeholders named after what they stand for.
/// </summary>
public static class Scenes
{
    static readonly string[] animals = { "Rabbit", "Zebra", "Fox", "Bear" };

    public static void Register()
    {
        Engine.Register("Main Menu", MainMenuScene);
        Engine.Register("SelectObjective", SelectObjectiveScene);
        Engine.Register("SelectGameMode", SelectGameModeScene);
        Engine.Register("LevelOnMap", LevelOnMapScene);
        Engine.Register("ObjectiveScene", ObjectiveScene);
        Engine.Register("EndLessScene", EndLessScene);
    }

    static void MainMenuScene()
    {
        MenuServices();
        Make("MainMenu").AddComponent<MainMenu>();
        GameObject music = Make("bgmusic");
        AudioClip clip = new AudioClip { name = "menu theme" };
        music.AddComponent<AudioSource>().clip = clip;
        music.AddComponent<bgmusic>().bgmusicaud = clip;
    }

    static void SelectObjectiveScene()
    {
        MenuServices();
        GameObject[] previews = new GameObject[4];
        for (int i = 0; i < 4; i++)
            previews[i] = Make(animals[i] + " preview");
        Make("NextObjective").AddComponent<NextObjective>().objects = previews;
        MainCamera(Vector3.zero, null);
        // Straight ahead, at the centre of the screen, where no button lies.
        GameObject trigger = Make("LoadMapTrigger", new Vector3(0, 0, 10));
        trigger.transform.localScale = new Vector3(3, 3, 1);
        trigger.AddComponent<BoxCollider>();
        trigger.AddComponent<SelectObjective>();
    }

    static void SelectGameModeScene()
    {
        GameObject menu = Make("SelectGameMode");
        menu.AddComponent<SelectGameMode>();
        menu.AddComponent<SelectedBore>();
    }

    static void LevelOnMapScene()
    {
        MenuServices();
        Make("LevelMap").AddComponent<LevelMapScript>();
    }

    /// <summary>
    /// Four mission roots, each with five inactive levels; under each level one animal tagged
    /// "Enemy", 25 units ahead of the player.
    /// </summary>
    static void ObjectiveScene()
    {
        Make("Terrain").AddComponent<Terrain>();
        GameObject[] missions = new GameObject[4];
        GameObject[][] levels = new GameObject[4][];
        for (int a = 0; a < 4; a++)
        {
            missions[a] = Make(animals[a] + " mission");
            levels[a] = new GameObject[5];
            for (int l = 0; l < 5; l++)
            {
                levels[a][l] = Make(animals[a] + " level " + (l + 1), Vector3.zero, missions[a].transform);
                levels[a][l].SetActive(false);
                Animal(a, l, levels[a][l].transform);
            }
        }
        LevelsActive active = Make("LevelsActive").AddComponent<LevelsActive>();
        active.Missions = missions;
        active.Rabbit = levels[0];
        active.Zebar = levels[1];
        active.Fox = levels[2];
        active.Bear = levels[3];
        Make("MissionCompletion").AddComponent<MissionCompletion>();
        Make("StopWatch").AddComponent<StopWatch>().timerTexture = new Texture2D { name = "timer" };
        Player();
    }

    static void Animal(int kind, int level, Transform parent)
    {
        GameObject animal = Make(animals[kind], new Vector3(0, 0, 25), parent);
        animal.tag = "Enemy";
        animal.transform.localScale = new Vector3(2, 2, 2);
        animal.AddComponent<BoxCollider>();
        animal.AddComponent<Animation>();
        if (kind == 3)
        {
            animal.AddComponent<Tiger_Idle>().number = level;
            return;
        }
        Component walk = kind == 0 ? animal.AddComponent<Rabbit_Walk>() : kind == 1 ? animal.AddComponent<Zebra_Walk>() : animal.AddComponent<Panther_Walk>();
        // The four waypoints, the corners of a square around the animal, set as the editor would.
        for (int i = 0; i < 4; i++)
        {
            Vector3 corner = new Vector3(i % 3 == 0 ? -10 : 10, 0, i < 2 ? 15 : 35);
            walk.GetType().GetField("target" + i).SetValue(walk, Make(animals[kind] + " waypoint " + i, corner, parent).transform);
        }
    }

    /// <summary>Thirty inactive stags in a row 25 units ahead, 2 units apart, for SpawnStags to wake.</summary>
    static void EndLessScene()
    {
        Make("Terrain").AddComponent<Terrain>();
        GameObject[] stags = new GameObject[30];
        for (int i = 0; i < 30; i++)
        {
            stags[i] = Make("Stag " + (i + 1), new Vector3(2 * i - 29, 0.5f, 25));
            stags[i].tag = "Enemy";
            stags[i].AddComponent<BoxCollider>();
            stags[i].SetActive(false);
        }
        Make("SpawnStags").AddComponent<SpawnStags>().ZombieActivation = stags;
        Player();
    }

    /// <summary>The player with its gun, the main camera, and the fire and zoom buttons at the bottom right.</summary>
    static void Player()
    {
        GameObject player = Make("Player", new Vector3(0, 0.5f, 0));
        MainCamera(player.transform.position, player.transform);
        player.AddComponent<GunHanddle>();
        playerController controller = player.AddComponent<playerController>();
        controller.fireBtnTextures = new[] { new Texture2D { name = "fire" }, new Texture2D { name = "fire pressed" } };
        controller.zoomBtnTextures = new[] { new Texture2D { name = "zoom" }, new Texture2D { name = "zoom pressed" } };
        controller.fireBtnTexture_Normal = Button("Fire button", new Rect(880, 40, 120, 120), controller.fireBtnTextures[0]);
        controller.zoomBtnTexture_Normal = Button("Zoom button", new Rect(880, 200, 120, 120), controller.zoomBtnTextures[0]);
    }

    static GUITexture Button(string name, Rect inset, Texture texture)
    {
        GUITexture button = Make(name).AddComponent<GUITexture>();
        button.pixelInset = inset;
        button.texture = texture;
        return button;
    }

    static void MainCamera(Vector3 position, Transform parent)
    {
        GameObject view = Make("Main Camera", position, parent);
        view.tag = "MainCamera";
        view.AddComponent<Camera>();
    }

    /// <summary>The ad wrapper and the menu sound, in each menu scene.</summary>
    static void MenuServices()
    {
        Make("Admob").AddComponent<GoogleMobileAdsDemoScript>();
        GameObject sound = Make("Sound");
        sound.AddComponent<AudioSource>().clip = new AudioClip { name = "menu music" };
        sound.AddComponent<Sound>().fxSound = new AudioClip { name = "click" };
    }

    static GameObject Make(string name, Vector3 position = default, Transform parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.position = position;
        made.transform.parent = parent;
        return made;
    }
}
