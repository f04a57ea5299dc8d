// Unity's part on the engine stand-in: builds each scene the scripts load and plays it from typed lines.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Game
{
    /// <summary>
    /// Registers scene builders before the first Load, then plays each typed line and prints the
    /// scene, the first PressTile's i_scoreTile if there is one, and each object's position.
    /// </summary>
    static void Main()
    {
        Register();
        Engine.Load("Menu");
        // The first pass plays an empty line, which is one frame with no command. The loop stops
        // when ReadLine gives null at end of input, or once Engine.quit is set.
        for (string line = ""; line != null && !Engine.quit; line = Console.ReadLine())
        {
            Play(line);
            var press = Engine.Components<PressTile>().FirstOrDefault();
            Console.WriteLine(Engine.scene + (press == null ? "" : " score " + press.i_scoreTile));
            foreach (var o in Engine.objects)
            {
                Console.WriteLine($"  {o.name} ({o.transform.position.x:0.00}, {o.transform.position.y:0.00})");
            }
        }
    }

    public static void Play(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // "A 2" gives command A and 2 frames, "50" gives no command and 50 frames, and "Left"
        // gives command Left and 1 frame, since TryParse fails on it.
        var command = words.FirstOrDefault(w => !char.IsDigit(w[0])) ?? "";
        int frames = words.Length > 0 && int.TryParse(words[^1], out int count) ? count : 1;
        var navegation = Engine.Components<Navegation>().FirstOrDefault();
        if (navegation != null)
        {
            // Only public instance methods declared on Navegation itself match, so inherited
            // members can't be invoked this way; an unmatched command does nothing here.
            typeof(Navegation).GetMethod(command, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)?.Invoke(navegation, null);
        }
        if (Enum.TryParse(command, out KeyCode key))
        {
            // Frame clears keysDown after Update, so the key is down only in the first of the
            // line's frames.
            Input.keysDown.Add(key);
        }
        // The axis holds for every frame of the line and falls back to 0 with any other command.
        Input.axes["Horizontal"] = command == "Right" ? 1 : command == "Left" ? -1 : 0;
        for (int i = 0; i < frames; i++)
        {
            Engine.Frame();
        }
    }

    public static void Register()
    {
        Engine.scenes["Menu"] = () =>
        {
            var menu = Make("Menu", 0, 0);
            menu.AddComponent<Navegation>();
            menu.AddComponent<menu_ui>();
        };
        Engine.scenes["Instrucoes"] = () => Make("Instrucoes", 0, 0).AddComponent<Navegation>();
        Engine.scenes["GameOver"] = () => Make("GameOver", 0, 0).AddComponent<GameOver>();
        Engine.scenes["Main"] = () =>
        {
            // The tile is a template: once removed from Engine.objects it gets no messages or
            // contacts, yet it keeps its tag and collider for go_Tile.
            var tile = Make("Tile", 0, 0, 1, 1);
            tile.tag = "Tile";
            Engine.objects.Remove(tile);
            var spawner = Make("SpawnTiles", 0, 0).AddComponent<SpawnTiles>();
            spawner.go_Tile = tile;
            // Lanes A, S, J and K sit at x -1.5, -0.5, 0.5 and 1.5, so a lane's index is its key's
            // place in the string.
            spawner.go_SpawnPos = "ASJK".Select((key, lane) => Make("Lane " + key, lane - 1.5f, 5).transform).ToArray();
            spawner.speedTile = 2;
            spawner.go_Trigger = Make("TriggerSpawn", 0, 2, 4, 1);
            spawner.go_Trigger.AddComponent<TriggerSpawn>();
            spawner.go_TriggerExit = Make("TriggerSpawnExit", 0, 0.5f, 4, 11);
            spawner.go_TriggerExit.AddComponent<TriggerSpawnExit>();
            Make("PressTile", 0, -3, 4, 1).AddComponent<PressTile>();
            var sound = Make("Sound", 0, 0);
            sound.AddComponent<AudioSource>();
            sound.AddComponent<Sound>().musics = new[] { new AudioClip { name = "music 0" }, new AudioClip { name = "music 1" } };
            sound.AddComponent<GameLogic>();
        };
        Engine.scenes["Platform"] = () =>
        {
            var player = Make("Player", 0, 0, 1, 1);
            player.tag = "Player";
            player.AddComponent<Rigidbody2D>();
            var control = player.AddComponent<PlayerControl>();
            control.speed = 3;
            control.ForceJump = 5;
            // The offset is set before parenting, so the 0.55 below the player's centre holds only
            // because the player is at the origin.
            control.endLine = Make("EndLine", 0, -0.55f).transform;
            control.endLine.parent = player.transform;
            control.go_animator = Make("Sprite", 0, 0);
            control.go_animator.transform.parent = player.transform;
            control.go_animator.AddComponent<Animator>();
            player.AddComponent<CameraControl>().go_mainCamera = Make("Camera", 0, 0);
            Make("Ground", 10, -1, 40, 1).layer = LayerMask.NameToLayer("Ground");
            Make("Enemy", 8, 0).AddComponent<MachineState>();
            Make("Teleport", 15, 0, 1, 2).AddComponent<TrTeleport>();
        };
    }

    /// <summary>
    /// A collider is added only for a positive width, so objects made without a size never touch
    /// anything.
    /// </summary>
    static GameObject Make(string name, float x, float y, float width = 0, float height = 0)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        if (width > 0)
        {
            go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        }
        return go;
    }
}
