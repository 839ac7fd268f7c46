using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine's part for the example and the tests: builds the level that the editor would
/// hold, registers the prefabs as blank placeholders, loads the level and runs frames on input.
/// </summary>
public static class Level
{
    private const float FrameTime = 1 / 30f;

    /// <summary>
    /// Builds the level and sends OnLevelWasLoaded, as the engine does when it loads a scene.
    /// Each floor is a chain of three nested rooms 10 apart along z, its door 5 ahead of its
    /// centre; the hazards stand off that way. The floors lie 100 apart along x.
    /// </summary>
    public static void Load()
    {
        Engine.Clear();
        Game_Handler handler = new GameObject("GameHandler").AddComponent<Game_Handler>();
        handler.max = 4;
        handler.timeOut = 30;
        new GameObject("Settings").AddComponent<Settings>();
        new GameObject("Init").AddComponent<InitScript>();
        new GameObject("PlayerNumHolder").AddComponent<PlayerNumHolder>().NumPlayers = 4;
        GameObject cameras = new GameObject("Cam_Controller");
        cameras.AddComponent<CameraController>();
        Camera("Main Camera", true).transform.parent = cameras.transform;
        Camera("WireCam", false);
        Camera("MashCamera", false);
        Camera("BreachCam", false);

        GameObject openDoor = new GameObject("OpenDoor");
        Resources.Register("Door/Prefabs/OpenDoor", openDoor);
        Texture2D ap = new Texture2D(1, 1) { name = "AP" };
        for (int n = 1; n <= 4; n++)
        {
            GameObject floor = Place("FloorP" + n, null, new Vector3(100 * (n - 1), 0, 0), 0);
            floor.AddComponent<FloorController>().Player = n;
            Transform parent = floor.transform;
            for (int r = 0; r < 3; r++)
            {
                GameObject room = Place("Room", parent, new Vector3(0, 0, r == 0 ? 0 : 10), 0);
                Hazard("Breach", "Breach", room.transform, new Vector3(-3, 0, 2));
                Hazard("Fire", "Fire", room.transform, new Vector3(3, 0, 2));
                Hazard("Wires", "Wire", room.transform, new Vector3(3, 0, -2));
                GameObject door = Place("Door_Col", room.transform, new Vector3(0, 0, 5), 1);
                door.tag = "Door";
                door.AddComponent<Door_handler>().door = openDoor;
                parent = room.transform;
            }

            GameObject player = Place("Player" + n, null, new Vector3(0, 0, 0), 0.5f);
            player.tag = "Player";
            Character_handler character = player.AddComponent<Character_handler>();
            character.turnNum = n;
            character.DefaultActionPoints = 4;
            character.AP = ap;
            player.AddComponent<Animation>();
            Resources.Register("Models/Prefabs/Player" + n, player);
        }
        MiniGame<ButtonMasherController>("MashingMinigame/Prefabs/MashingMiniGame", "MashingMiniGame");
        MiniGame<Controller>("Breach/Prefabs/BreachController", "BreachController");

        Engine.Broadcast("OnLevelWasLoaded");
    }

    /// <summary>
    /// Runs one input line, "[frames] [axis=value ...] [button ...]": holds those axes and
    /// buttons for that many frames, 1 when left out. Returns how many frames ran.
    /// </summary>
    public static int Play(string line)
    {
        int frames = 1;
        Dictionary<string, float> axes = new Dictionary<string, float>();
        List<string> buttons = new List<string>();
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] axis = word.Split('=');
            if (axis.Length == 2)
                axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
            else if (char.IsDigit(word[0]))
                frames = int.Parse(word);
            else
                buttons.Add(word);
        }
        Input.Set(axes, buttons);
        for (int i = 0; i < frames; i++)
            Engine.RunFrame(FrameTime);
        return frames;
    }

    private static GameObject Place(string name, Transform parent, Vector3 offset, float radius)
    {
        GameObject placed = new GameObject(name);
        placed.transform.parent = parent;
        placed.transform.position = (parent == null ? new Vector3(0, 0, 0) : parent.position) + offset;
        if (radius > 0)
            placed.AddComponent<Collider>().radius = radius;
        return placed;
    }

    private static void Hazard(string name, string tag, Transform room, Vector3 offset)
    {
        GameObject hazard = Place(name, room, offset, 1);
        hazard.tag = tag;
        hazard.SetActive(false);
    }

    private static GameObject Camera(string name, bool enabled)
    {
        GameObject camera = new GameObject(name);
        camera.AddComponent<Camera>().enabled = enabled;
        return camera;
    }

    /// <summary>
    /// A root with a child that holds the mini-game, as PlayPuzzle finds it with
    /// GetComponentInChildren.
    /// </summary>
    private static void MiniGame<T>(string path, string name) where T : MiniGame, new()
    {
        GameObject root = new GameObject(name);
        Place("Game", root.transform, new Vector3(0, 0, 0), 0).AddComponent<T>();
        Resources.Register(path, root);
    }
}
