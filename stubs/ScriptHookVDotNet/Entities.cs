// Stand-in for the game's entities as the script host (ScriptHookVDotNet, v2 API) shows them: only the members the
// script calls. Each keeps what is set on it; World holds the ones that exist.
using System.Collections.Generic;
using GTA.Math;

namespace GTA
{
    public abstract class Entity
    {
        Vector3 position;
        Blip blip;

        internal Entity(int handle, Model model, Vector3 position)
        {
            Handle = handle;
            Model = model;
            this.position = position;
        }

        public int Handle { get; private set; }
        public Model Model { get; private set; }
        public Vector3 Rotation { get; set; }
        public float Heading { get; set; }
        public bool FreezePosition { get; set; }
        public bool HasCollision { get; set; } = true;
        public bool IsVisible { get; set; } = true;
        public bool IsInvincible { get; set; }
        public bool IsDead { get; internal set; }
        /// <summary>
        /// Always zero here, as is Vehicle.Speed; in the script host both are read from the game,
        /// so code that waits for an entity to stop or start moving sees it standing still at once.
        /// </summary>
        public Vector3 Velocity
        {
            get { return Vector3.Zero; }
        }

        public virtual Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>Its blip; an entity without one gives a blip that is on no map.</summary>
        public Blip CurrentBlip
        {
            get { return blip != null && blip.OnMap ? blip : new Blip(null, Vector3.Zero); }
        }

        public Blip AddBlip()
        {
            blip = new Blip(this, Vector3.Zero);
            World.Blips.Add(blip);
            return blip;
        }

        public virtual void Delete()
        {
            World.Entities.Remove(this);
            if (blip != null)
            {
                blip.Remove();
            }
        }

        /// <summary>
        /// Does nothing here, and the entity stays in World; in the script host this hands the
        /// entity back to the game, which may remove it later.
        /// </summary>
        public void MarkAsNoLongerNeeded()
        {
        }
    }

    public sealed class Ped : Entity
    {
        internal readonly Dictionary<int, int[]> Components = new Dictionary<int, int[]>();
        internal bool InPlayerGroup;
        internal Vehicle Vehicle;

        internal Ped(int handle, Model model, Vector3 position) : base(handle, model, position)
        {
            Task = new Tasks();
            Weapons = new WeaponCollection();
        }

        public Tasks Task { get; private set; }
        public WeaponCollection Weapons { get; private set; }
        public int Armor { get; set; }
        public int RelationshipGroup { get; set; }
        public bool CanSwitchWeapons { get; set; }
        public bool AlwaysKeepTask { get; set; }
        public bool BlockPermanentEvents { get; set; }
        public bool CanBeKnockedOffBike { get; set; }
        public DrivingStyle DrivingStyle { get; set; }
        public float MaxDrivingSpeed { get; set; }
        public float DrivingSpeed { get; set; }

        /// <summary>A ped in a vehicle is where the vehicle is; setting his position takes him out of it.</summary>
        public override Vector3 Position
        {
            get { return Vehicle != null ? Vehicle.Position : base.Position; }
            set
            {
                LeaveVehicle();
                base.Position = value;
            }
        }

        public Vehicle CurrentVehicle
        {
            get { return Vehicle; }
        }

        public bool IsInVehicle()
        {
            return Vehicle != null;
        }

        public void SetIntoVehicle(Vehicle vehicle, VehicleSeat seat)
        {
            LeaveVehicle();
            Ped sitting;
            if (vehicle.Seats.TryGetValue(seat, out sitting))
            {
                sitting.LeaveVehicle();
            }
            vehicle.Seats[seat] = this;
            Vehicle = vehicle;
        }

        internal void LeaveVehicle()
        {
            if (Vehicle != null)
            {
                base.Position = Vehicle.Position;
                foreach (var pair in new List<KeyValuePair<VehicleSeat, Ped>>(Vehicle.Seats))
                {
                    if (pair.Value == this)
                    {
                        Vehicle.Seats.Remove(pair.Key);
                    }
                }
                Vehicle = null;
            }
        }

        /// <summary>
        /// Every bone is at the ped's own position here, and a bone's index is just its number in
        /// the Bone enum; the script host asks the game for the bone's real place and index.
        /// </summary>
        public Vector3 GetBoneCoord(Bone bone)
        {
            return Position;
        }

        public int GetBoneIndex(Bone bone)
        {
            return (int)bone;
        }

        public override void Delete()
        {
            LeaveVehicle();
            base.Delete();
        }
    }

    public sealed class Vehicle : Entity
    {
        internal readonly Dictionary<VehicleSeat, Ped> Seats = new Dictionary<VehicleSeat, Ped>();
        readonly HashSet<VehicleDoor> openDoors = new HashSet<VehicleDoor>();

        internal Vehicle(int handle, Model model, Vector3 position) : base(handle, model, position)
        {
        }

        public float Speed
        {
            get { return 0f; }
        }

        public Ped Driver
        {
            get { return GetPedOnSeat(VehicleSeat.Driver); }
        }

        /// <summary>The ped on that seat; an empty seat gives a ped with handle 0 that sits in no vehicle.</summary>
        public Ped GetPedOnSeat(VehicleSeat seat)
        {
            Ped ped;
            return Seats.TryGetValue(seat, out ped) ? ped : new Ped(0, new Model(0), Vector3.Zero);
        }

        public bool IsSeatFree(VehicleSeat seat)
        {
            return !Seats.ContainsKey(seat);
        }

        public Ped CreatePedOnSeat(VehicleSeat seat, Model model)
        {
            Ped ped = World.CreatePed(model, Position);
            ped.SetIntoVehicle(this, seat);
            return ped;
        }

        /// <summary>
        /// Both flags are ignored here; the door only counts as open from now on.
        /// </summary>
        public void OpenDoor(VehicleDoor door, bool loose, bool instantly)
        {
            openDoors.Add(door);
        }

        public bool IsDoorOpen(VehicleDoor door)
        {
            return openDoors.Contains(door);
        }

        /// <summary>Whoever sits in it is put out.</summary>
        public override void Delete()
        {
            foreach (Ped ped in new List<Ped>(Seats.Values))
            {
                ped.LeaveVehicle();
            }
            base.Delete();
        }
    }

    public sealed class Prop : Entity
    {
        internal Prop(int handle, Model model, Vector3 position) : base(handle, model, position)
        {
        }
    }

    public sealed class Pickup
    {
        internal Pickup(Model model, Vector3 position)
        {
            Model = model;
            Position = position;
        }

        internal Model Model { get; private set; }
        public Vector3 Position { get; private set; }

        public bool ObjectExists()
        {
            return World.Pickups.Contains(this);
        }

        public void Delete()
        {
            World.Pickups.Remove(this);
        }
    }

    public sealed class Blip
    {
        readonly Entity entity;
        Vector3 position;

        internal Blip(Entity entity, Vector3 position)
        {
            this.entity = entity;
            this.position = position;
        }

        public BlipSprite Sprite { get; set; } = BlipSprite.Standard;
        public BlipColor Color { get; set; }
        public string Name { get; set; }
        public int Alpha { get; set; } = 255;
        public bool ShowRoute { get; set; }

        internal bool OnMap
        {
            get { return World.Blips.Contains(this); }
        }

        /// <summary>A blip on an entity is where the entity is.</summary>
        public Vector3 Position
        {
            get { return entity != null ? entity.Position : position; }
            set { position = value; }
        }

        public void Remove()
        {
            World.Blips.Remove(this);
        }
    }

    public sealed class Camera
    {
        internal Camera()
        {
        }
    }

    /// <summary>The ped's tasks: the game's AI is not rebuilt, so they do nothing.</summary>
    public sealed class Tasks
    {
        public void ClearAll() { }
        public void ClearAllImmediately() { }
        public void DriveTo(Vehicle vehicle, Vector3 position, float radius, float speed) { }
        public void LeaveVehicle() { }
        public void GuardCurrentPosition() { }
        public void CruiseWithVehicle(Vehicle vehicle, float speed, int drivingStyle) { }
        public void VehicleChase(Ped target) { }
        public void VehicleShootAtPed(Ped target) { }
    }

    public sealed class WeaponCollection
    {
        /// <summary>
        /// Gives nothing here and keeps no record of the weapon or ammo; in the script host the ped
        /// gets the weapon.
        /// </summary>
        public void Give(WeaponHash weapon, int ammo, bool equipNow, bool isAmmoLoaded)
        {
        }
    }

    public struct Model
    {
        public Model(int hash)
        {
            Hash = hash;
        }

        public Model(string name) : this(Game.GenerateHash(name))
        {
        }

        public Model(PedHash hash) : this((int)hash)
        {
        }

        public Model(VehicleHash hash) : this((int)hash)
        {
        }

        public int Hash { get; private set; }

        /// <summary>A model with a non-zero hash is valid and in the game's files; a request loads it at once.</summary>
        public bool IsValid
        {
            get { return Hash != 0; }
        }

        public bool IsInCdImage
        {
            get { return IsValid; }
        }

        public bool IsLoaded
        {
            get { return IsValid; }
        }

        public void Request(int timeout)
        {
        }

        public void MarkAsNoLongerNeeded()
        {
        }

        public static implicit operator Model(PedHash hash)
        {
            return new Model(hash);
        }

        public static implicit operator Model(VehicleHash hash)
        {
            return new Model(hash);
        }
    }
}
