// Stand-in for the game world of the script host (ScriptHookVDotNet, v2 API): it keeps only the state that the
// script sets and reads, and the few rules of shared/host.md. The renderer is not rebuilt: markers, cameras, fades,
// sounds and scaleforms show nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GTA.Math;

namespace GTA
{
    public static class World
    {
        internal static readonly List<Entity> Entities = new List<Entity>();
        internal static readonly List<Pickup> Pickups = new List<Pickup>();
        internal static readonly List<Blip> Blips = new List<Blip>();
        internal static readonly Random Random = new Random();
        static int nextHandle;

        public static Camera RenderingCamera { get; set; }

        /// <summary>An empty world but for the map's own objects that the script looks up.</summary>
        internal static void Reset()
        {
            Entities.Clear();
            Pickups.Clear();
            Blips.Clear();
            RenderingCamera = null;
            nextHandle = 0;
            CreateProp(new Model(1840382115), new Vector3(908.0344f, -3207.602f, -97.18794f), false, false);
            CreateProp(new Model("v_ilev_rc_door2"), new Vector3(906.6207f, -3203.322f, -97.18795f), false, false);
        }

        static T Add<T>(T entity) where T : Entity
        {
            Entities.Add(entity);
            return entity;
        }

        public static Ped CreatePed(Model model, Vector3 position)
        {
            return Add(new Ped(++nextHandle, model, position));
        }

        public static Vehicle CreateVehicle(Model model, Vector3 position)
        {
            return Add(new Vehicle(++nextHandle, model, position));
        }

        /// <summary>
        /// Both flags are ignored and the prop keeps the given position, unlike the game, where
        /// placeOnGround drops the prop onto the ground below.
        /// </summary>
        public static Prop CreateProp(Model model, Vector3 position, bool dynamic, bool placeOnGround)
        {
            return Add(new Prop(++nextHandle, model, position));
        }

        public static Prop CreateProp(Model model, Vector3 position, Vector3 rotation, bool dynamic, bool placeOnGround)
        {
            Prop prop = CreateProp(model, position, dynamic, placeOnGround);
            prop.Rotation = rotation;
            return prop;
        }

        public static Pickup CreatePickup(PickupType type, Vector3 position, Model model, int value)
        {
            var pickup = new Pickup(model, position);
            Pickups.Add(pickup);
            return pickup;
        }

        public static Blip CreateBlip(Vector3 position)
        {
            var blip = new Blip(null, position);
            Blips.Add(blip);
            return blip;
        }

        public static Camera CreateCamera(Vector3 position, Vector3 rotation, float fov)
        {
            // The position, rotation and field of view are dropped here, while the game creates
            // the camera with them.
            return new Camera();
        }

        public static void DestroyAllCameras()
        {
            RenderingCamera = null;
        }

        public static Prop[] GetNearbyProps(Vector3 position, float radius, Model model)
        {
            return Entities.OfType<Prop>().Where(p => p.Model.Hash == model.Hash && p.Position.DistanceTo(position) <= radius).ToArray();
        }

        public static void DrawMarker(MarkerType type, Vector3 position, Vector3 direction, Vector3 rotation, Vector3 scale, Color color)
        {
        }

        public static int AddRelationshipGroup(string name)
        {
            return Game.GenerateHash(name);
        }

        /// <summary>
        /// Nothing is stored in this stub, unlike the game, where the relationship decides how
        /// members of the two groups treat each other.
        /// </summary>
        public static void SetRelationshipBetweenGroups(Relationship relationship, int group1, int group2)
        {
        }

        public static float GetGroundHeight(Vector3 position)
        {
            // Gives back the asked point's own Z, unlike the game, which probes the map's ground
            // below that point.
            return position.Z;
        }
    }

    public sealed class Player
    {
        internal Player(Ped character)
        {
            Character = character;
            Money = 1000000;
        }

        public Ped Character { get; private set; }
        public int Money { get; set; }
        public int WantedLevel { get; set; }
        public bool CanControlCharacter { get; set; } = true;
    }

    public static class Game
    {
        /// <summary>A frame is a fixed step of the game clock.</summary>
        internal const int FrameTime = 16;
        internal static readonly HashSet<Control> Held = new HashSet<Control>();
        internal static readonly HashSet<Control> Pressed = new HashSet<Control>();
        internal static readonly HashSet<Control> JustPressed = new HashSet<Control>();

        public static Player Player { get; internal set; }
        public static int GameTime { get; internal set; }

        public static float LastFrameTime
        {
            // Fixed at 0.016 s in this stub, where the game reports each frame's real duration.
            get { return FrameTime / 1000f; }
        }

        public static bool IsControlJustPressed(int inputGroup, Control control)
        {
            return JustPressed.Contains(control);
        }

        public static bool IsControlPressed(int inputGroup, Control control)
        {
            return Held.Contains(control);
        }

        public static void FadeScreenOut(int time)
        {
        }

        public static void FadeScreenIn(int time)
        {
        }

        /// <summary>The game's name hash (joaat of the lower-case name), as a signed int.</summary>
        internal static int GenerateHash(string name)
        {
            uint hash = 0;
            foreach (char c in name.ToLowerInvariant())
            {
                hash += c;
                hash += hash << 10;
                hash ^= hash >> 6;
            }
            hash += hash << 3;
            hash ^= hash >> 11;
            hash += hash << 15;
            return unchecked((int)hash);
        }
    }

    public static class UI
    {
        public static void Notify(string message)
        {
            Host.Print("notify", message);
        }

        public static void ShowSubtitle(string message)
        {
            Host.Print("subtitle", message);
        }

        public static void ShowSubtitle(string message, int duration)
        {
            // The duration is ignored here, while the game keeps the subtitle on screen for that
            // many milliseconds.
            Host.Print("subtitle", message);
        }

        public static void ShowHelpMessage(string message)
        {
            Host.Print("help", message);
        }
    }

    public class UIText
    {
        readonly string caption;

        public UIText(string caption, Point position, float scale, Color color, Font font, bool centered)
        {
            this.caption = caption;
        }

        public void Draw()
        {
            Host.Print("text", caption);
        }
    }

    public static class Audio
    {
        public static void SetAudioFlag(string flag, bool toggle)
        {
        }

        public static void PlaySoundFrontend(string soundFile, string soundSet)
        {
        }
    }

    public sealed class Scaleform
    {
        public Scaleform(int handle)
        {
        }

        public void Render2D()
        {
        }
    }
}
