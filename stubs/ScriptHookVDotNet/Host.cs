// The stand-in host program: it does the part of the game's script host (ScriptHookVDotNet) for the scripts in
// scripts/ of its working directory, and takes the player's input as the typed commands of shared/host.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GTA.Math;
using GTA.Native;

namespace GTA
{
    public static class Host
    {
        /// <summary>Where the screen's lines go.</summary>
        public static TextWriter Out = Console.Out;
        static readonly List<Script> scripts = new List<Script>();
        static readonly Dictionary<string, string> lastLines = new Dictionary<string, string>();

        public static int Main(string[] args)
        {
            Start();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!Command(line))
                {
                    return 0;
                }
            }
            Command("quit");
            return 0;
        }

        /// <summary>A new game: the world as it starts, and every Script class of scripts/*.dll created.</summary>
        public static void Start()
        {
            scripts.Clear();
            lastLines.Clear();
            World.Reset();
            Function.Reset();
            Game.Held.Clear();
            Game.Pressed.Clear();
            Game.JustPressed.Clear();
            Game.GameTime = 10000;
            Game.Player = new Player(World.CreatePed(PedHash.FreemodeMale01, new Vector3(0f, 0f, 71f)));
            if (!Directory.Exists("scripts"))
            {
                return;
            }
            foreach (string file in Directory.GetFiles("scripts", "*.dll"))
            {
                foreach (Type type in Assembly.LoadFrom(file).GetTypes().Where(t => t.IsSubclassOf(typeof(Script)) && !t.IsAbstract))
                {
                    try
                    {
                        scripts.Add((Script)Activator.CreateInstance(type));
                    }
                    catch (TargetInvocationException e)
                    {
                        Out.WriteLine("error: " + e.InnerException);
                    }
                }
            }
        }

        /// <summary>A line on the screen; one equal to the last of its kind is not shown again.</summary>
        internal static void Print(string kind, string text)
        {
            string last;
            if (lastLines.TryGetValue(kind, out last) && last == text)
            {
                return;
            }
            lastLines[kind] = text;
            Out.WriteLine(kind + ": " + text);
        }

        /// <summary>Runs one typed command; false once the game is over.</summary>
        public static bool Command(string line)
        {
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return true;
            }
            Ped player = Game.Player.Character;
            switch (words[0])
            {
                case "tick":
                    int frames = words.Length > 1 ? int.Parse(words[1]) : 1;
                    for (int i = 0; i < frames; i++)
                    {
                        Frame();
                    }
                    break;
                case "at":
                    MovePlayer(new Vector3(Number(words[1]), Number(words[2]), Number(words[3])));
                    break;
                case "press":
                    Game.Pressed.Add(ParseControl(words[1]));
                    break;
                case "hold":
                    Game.Held.Add(ParseControl(words[1]));
                    break;
                case "release":
                    Game.Held.Remove(ParseControl(words[1]));
                    break;
                // Only the key-down handler is raised, and no key-up follows; the script host also
                // raises KeyUp when the key is let go.
                case "key":
                    var key = new KeyEventArgs((Keys)Enum.Parse(typeof(Keys), words[1], true));
                    Raise(script => script.OnKeyDown(key));
                    break;
                case "enter":
                    Vehicle nearest = World.Entities.OfType<Vehicle>().Where(v => v.Position.DistanceTo(player.Position) <= 10f).OrderBy(v => v.Position.DistanceTo(player.Position)).FirstOrDefault();
                    if (nearest != null)
                    {
                        player.SetIntoVehicle(nearest, VehicleSeat.Driver);
                    }
                    break;
                case "leave":
                    player.LeaveVehicle();
                    break;
                case "kill":
                    foreach (Ped ped in World.Entities.OfType<Ped>().Where(p => p != player && !p.InPlayerGroup && p.Position.DistanceTo(player.Position) <= 15f).ToList())
                    {
                        ped.IsDead = true;
                        ped.LeaveVehicle();
                    }
                    break;
                case "wanted":
                    Game.Player.WantedLevel = int.Parse(words[1]);
                    break;
                case "look":
                    foreach (Entity entity in World.Entities.Where(e => e != player && e.Position.DistanceTo(player.Position) <= 50f))
                    {
                        Out.WriteLine(entity.GetType().Name.ToLowerInvariant() + " " + entity.Model.Hash + " at " + entity.Position + (entity.IsDead ? " dead" : "") + (entity.FreezePosition ? " frozen" : ""));
                    }
                    foreach (Pickup pickup in World.Pickups.Where(p => p.Position.DistanceTo(player.Position) <= 50f))
                    {
                        Out.WriteLine("pickup " + pickup.Model.Hash + " at " + pickup.Position);
                    }
                    break;
                case "map":
                    foreach (Blip blip in World.Blips)
                    {
                        Out.WriteLine("blip " + (string.IsNullOrEmpty(blip.Name) ? blip.Sprite.ToString() : blip.Name) + " at " + blip.Position);
                    }
                    break;
                case "hud":
                    Out.WriteLine("hud: money $" + Game.Player.Money + ", wanted " + Game.Player.WantedLevel + ", at " + player.Position + ", " + (player.CurrentVehicle == null ? "on foot" : "in vehicle " + player.CurrentVehicle.Model.Hash));
                    break;
                case "quit":
                    Raise(script => script.OnAborted());
                    scripts.Clear();
                    return false;
                default:
                    Out.WriteLine("unknown command: " + words[0]);
                    break;
            }
            return true;
        }

        static float Number(string text)
        {
            return float.Parse(text, CultureInfo.InvariantCulture);
        }

        static Control ParseControl(string name)
        {
            return (Control)Enum.Parse(typeof(Control), name, true);
        }

        /// <summary>The player goes there, in his vehicle if he sits in one; his group comes along.</summary>
        static void MovePlayer(Vector3 position)
        {
            Ped player = Game.Player.Character;
            if (player.CurrentVehicle != null)
            {
                player.CurrentVehicle.Position = position;
            }
            else
            {
                player.Position = position;
            }
            List<Ped> group = World.Entities.OfType<Ped>().Where(p => p.InPlayerGroup && (p.CurrentVehicle == null || p.CurrentVehicle != player.CurrentVehicle)).ToList();
            for (int i = 0; i < group.Count; i++)
            {
                double angle = 2 * System.Math.PI * i / group.Count;
                group[i].Position = position + new Vector3((float)System.Math.Cos(angle) * 1.5f, (float)System.Math.Sin(angle) * 1.5f, 0f);
            }
        }

        /// <summary>One frame: every script ticks, then pickups in reach are collected and a cutscene ends.</summary>
        static void Frame()
        {
            Game.JustPressed.UnionWith(Game.Pressed);
            Game.Pressed.Clear();
            Raise(script => script.OnTick());
            Vector3 player = Game.Player.Character.Position;
            World.Pickups.RemoveAll(p => p.Position.DistanceTo(player) <= 1.5f);
            Function.EndFrame();
            Game.JustPressed.Clear();
            Game.GameTime += Game.FrameTime;
        }

        /// <summary>An exception out of a script's handler is printed and ends that script.</summary>
        static void Raise(Action<Script> handler)
        {
            foreach (Script script in scripts.ToList())
            {
                try
                {
                    handler(script);
                }
                catch (Exception e)
                {
                    Out.WriteLine("error: " + e);
                    scripts.Remove(script);
                }
            }
        }
    }
}
