/*
 * Helper routines for a mission script, covering AI driving speed, the wanted-level check,
 * small-bag pickup detection, the enemy ped list and two crew peds. GetRoadSpeed reads path-node
 * flags to pick a target speed, and DriverSpeed applies it to the ped driving a vehicle, caching
 * the last value in the static Speed field. CheckPickups, IsPlayerWanted and the enemy-ped methods
 * read and write fields shared with the rest of the class, such as pedList, DuffelBagSmall,
 * SmallBagProgress and the relationship groups. The RequestModel overloads block the script thread
 * with Script.Wait until a model loads, so they must run inside the script's tick. Michael_Ped and
 * Franklin_Ped share the TeamMatesExist flag, which the first of them to run sets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;
using Enum = System.Enum;

namespace DuffelBagDeliveryBusiness
{
    public partial class DuffelBagDeliveryBusiness : Script
    {
        /// <summary>
        /// Turns a heading in degrees into a unit vector on the ground plane, with Z always 0, by
        /// taking cos and sin of the angle in radians. For example, 90 gives (0, 1, 0) and -90
        /// becomes 270, which gives (0, -1, 0).
        /// </summary>
        Vector3 HeadingToDirection(float _heading)
        {
            if (_heading < 0)
            {
                _heading += 360;
            }
            var rad = _heading * Math.PI / 180;
            return new Vector3((float)Math.Cos(rad), (float)Math.Sin(rad), 0);
        }
        /// <summary>
        /// Acts only when p is the current driver of v. The road speed is sampled at position plus
        /// velocity, which is the point the vehicle would reach in about one second at its current
        /// velocity. Speeds are updated only when that sample differs from the cached static Speed,
        /// so a steady road causes no calls.
        /// </summary>
        private static void DriverSpeed(Ped p, Vehicle v)
        {
            if (v != null && p != null && v.Driver.Handle == p.Handle)
            {
                var newSpeed = GetRoadSpeed(v.Position + v.Velocity);
                if (newSpeed != Speed)
                {
                    float tweak = 0.01f;
                    Speed = newSpeed;
                    // When the car is already faster than the new limit, the driving speed is set
                    // just under the current speed instead of the limit. For example, at 30 m/s
                    // with a 0.016 s frame, both values become 30 - 0.00016.
                    if (v.Speed > Speed)
                    {
                        p.MaxDrivingSpeed = v.Speed - (tweak * Game.LastFrameTime);
                        p.DrivingSpeed = v.Speed - (tweak * Game.LastFrameTime);
                    }
                    else
                    {
                        p.MaxDrivingSpeed = Speed;
                        p.DrivingSpeed = Speed;
                    }
                }
            }
        }
        /// <summary>
        /// Returns 5 when the native finds no node properties at pos. Otherwise it starts at 8 and
        /// walks every PathnodeFlags value whose bit is set in the node flags. Enum.GetValues
        /// yields the values sorted by numeric value, and each match overwrites retSpeed, so the
        /// highest-valued matching flag decides the result. A matching flag not listed in the
        /// switch falls to the default case and resets the speed to 8. A flag whose value is 0
        /// never matches.
        /// </summary>
        public static float GetRoadSpeed(Vector3 pos)
        {
            var retSpeed = 0f;
            OutputArgument outPos = new OutputArgument(), flags = new OutputArgument();
            if (Function.Call<bool>(Hash.GET_VEHICLE_NODE_PROPERTIES, pos.X, pos.Y, pos.Z, outPos, flags))
            {
                var flag = flags.GetResult<int>();
                retSpeed = 8f;
                foreach (int i in Enum.GetValues(typeof(PathnodeFlags)).Cast<int>())
                    if ((i & flag) != 0)
                    {
                        switch ((PathnodeFlags)i)
                        {
                            case PathnodeFlags.Two: retSpeed = 16.0f; break;
                            case PathnodeFlags.Freeway: retSpeed = 35.0f; break;
                            case PathnodeFlags.Slow: retSpeed = 9.0f; break;
                            case PathnodeFlags.Eight: retSpeed = 16.0f; break;
                            case PathnodeFlags.SlowTraffic: retSpeed = 14.0f; break;
                            case PathnodeFlags.FourWayIntersection: retSpeed = 11.0f; break;
                            case PathnodeFlags.Intersection: retSpeed = 11.0f; break;
                            default: retSpeed = 8.0f; break;
                        }
                    }
                // Looks up a nearby node id only to test whether that node is switched off, using
                // the fixed search arguments as given.
                var node = Function.Call<int>(Hash.GET_NTH_CLOSEST_VEHICLE_NODE_ID, pos.X, pos.Y, pos.Z, 1, 1, 200f, 200f);
                // On a node that is switched off, speeds above 9 are cut to 70 %. For example, 35
                // becomes 24.5 and 16 becomes 11.2, while 9 and lower are left unchanged.
                if (Function.Call<bool>(Hash.GET_VEHICLE_NODE_IS_SWITCHED_OFF, node))
                    if (retSpeed > 9.0f)
                        retSpeed *= 0.7f;
            }
            else return 5f;
            return retSpeed;
        }

        /// <summary>
        /// Returns true while the player has any wanted level. The subtitle is shown for 7000 ms
        /// only while loseCopsSubShown is false, and this method sets that flag but never clears
        /// it.
        /// </summary>
        private bool IsPlayerWanted()
        {
            if (Game.Player.WantedLevel != 0)
            {
                if (!loseCopsSubShown)
                {
                    loseCopsSubShown = true;
                    UI.ShowSubtitle("Lose the Cops", 7000);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Detects the small bag being picked up by seeing that its object no longer exists.
        /// Clearing DuffelBagSmall to null makes the steps below run once only, since later calls
        /// skip the null field. The steps are blip removal, music, mission blip removal, a wanted
        /// level of 3, enemy hostility toward the player's group, and moving the state to delivery.
        /// </summary>
        private void CheckPickups()
        {
            if (DuffelBagSmall != null)
            {
                if (!DuffelBagSmall.ObjectExists())
                {
                    if (DuffelBagSmallBlip != null)
                        DuffelBagSmallBlip.Remove();

                    BusinessTrack3();

                    DuffelBagSmall.Delete();
                    DuffelBagSmall = null;

                    missionBlip.Remove();

                    Game.Player.WantedLevel = 3;
                    // The enemy group is made hostile to the player's group only at pickup, so
                    // enemies spawned earlier stay passive until the bag is taken.
                    World.SetRelationshipBetweenGroups(Relationship.Hate, enemieteam, playersTeam);

                    SmallBagProgress = SmallBagState.SmallBagMissionDelivery;
                }
            }
        }
        /// <summary>
        /// Sets up each non-null ped in pedList for combat. Each one gets a combat ability of 2, a
        /// combat movement of 1, a rifle with 1000 rounds, full armour, a red enemy blip and the
        /// enemy relationship group. Null entries are skipped and left in the list.
        /// </summary>
        private void ArmEnemyPeds()
        {
            if (pedList.Count > 0)
            {
                foreach (var p in pedList)
                {
                    if (p != null)
                    {
                        Function.Call(Hash.SET_PED_COMBAT_ABILITY, p, 2);
                        Function.Call(Hash.SET_PED_COMBAT_MOVEMENT, p, 1);
                        p.Weapons.Give(WeaponHash.CarbineRifleMk2, 1000, true, true);
                        p.Armor = 100;
                        p.AddBlip();
                        p.CurrentBlip.Sprite = BlipSprite.Enemy;
                        p.CurrentBlip.Color = BlipColor.Red;
                        p.CurrentBlip.Name = "Enemy";
                        p.RelationshipGroup = enemieteam;
                    }

                }
            }
        }
        /// <summary>
        /// Removes dead enemies from pedList. The loop runs over a ToList copy so that
        /// pedList.Remove inside it does not invalidate the enumerator. Dead peds are released to
        /// the game with MarkAsNoLongerNeeded rather than deleted, while living and null entries
        /// stay in the list.
        /// </summary>
        private void CheckEnemyPeds()
        {
            if (pedList.Count > 0)
            {
                foreach (var p in pedList.ToList())
                {
                    if ((p != null) && (p.IsDead))
                    {
                        p.CurrentBlip.Remove();
                        p.MarkAsNoLongerNeeded();
                        pedList.Remove(p);
                    }
                }
            }
        }
        /// <summary>
        /// Deletes every non-null enemy ped and drops it from pedList, iterating over a copy for
        /// the same reason as CheckEnemyPeds. Null entries remain in the list after this runs.
        /// </summary>
        private void RemoveEnemyPeds()
        {
            if (pedList.Count > 0)
            {
                foreach (var p in pedList.ToList())
                {
                    if (p != null)
                    {
                        p.CurrentBlip.Remove();
                        p.Delete();
                        pedList.Remove(p);
                    }
                }
            }
        }

        /// <summary>
        /// Gives each non-null enemy the guard-current-position task, so it holds the spot where it
        /// stands when called.
        /// </summary>
        private void TaskEnemyPeds()
        {
            if (pedList.Count > 0)
            {
                foreach (var p in pedList.ToList())
                {
                    if (p != null)
                    {
                        p.Task.GuardCurrentPosition();
                    }
                }
            }
        }

        private void BusinessTrack2()
        {
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "BG_SIGHTSEER_MID");
        }
        /// <summary>
        /// Fires eight music events one after another in the same call, in the listed order.
        /// </summary>
        private void BusinessTrack3()
        {
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "BG_SIGHTSEER_MID");
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "BKR_GUNRUN_DEAL");
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "DROPZONE_LAND");
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "DROPZONE_HELI");
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "DROPZONE_JUMP");
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "BKR_GUNRUN_VAN");
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "DROPZONE_ACTION");
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "DROPZONE_ACTION_HIGH");

        }
        #region Utility Methods
        /// <summary>
        /// Requests the model with a 10000 ms argument, the same as the VehicleHash overload,
        /// whereas the PedHash and string overloads use 250. If the model is valid and in the game
        /// archive, the loop polls every 50 ms with no time limit until the model loads. If not,
        /// the model is released and still returned unloaded, so callers must check IsValid or
        /// IsLoaded before use.
        /// </summary>
        public Model RequestModel(int Name)
        {
            var requestigModel = new Model(Name);
            requestigModel.Request(10000);
            if (requestigModel.IsInCdImage && requestigModel.IsValid)
            {
                while (!requestigModel.IsLoaded)
                    Script.Wait(50);
                return requestigModel;
            }
            else
            {
                requestigModel.MarkAsNoLongerNeeded();
                return requestigModel;
            }
        }

        /// <summary>
        /// Same flow as the int overload but with a 250 ms request argument.
        /// </summary>
        public Model RequestModel(PedHash Name)
        {
            var requestigModel = new Model(Name);
            requestigModel.Request(250);
            if (requestigModel.IsInCdImage && requestigModel.IsValid)
            {
                while (!requestigModel.IsLoaded)
                    Script.Wait(50);
                return requestigModel;
            }
            else
            {
                requestigModel.MarkAsNoLongerNeeded();
                return requestigModel;
            }
        }
        /// <summary>
        /// Same flow as the int overload, with the same 10000 ms request argument.
        /// </summary>
        public Model RequestModel(VehicleHash Name)
        {
            var requestigModel = new Model(Name);
            requestigModel.Request(10000);
            if (requestigModel.IsInCdImage && requestigModel.IsValid)
            {
                while (!requestigModel.IsLoaded)
                    Script.Wait(50);
                return requestigModel;
            }
            else
            {
                requestigModel.MarkAsNoLongerNeeded();
                return requestigModel;
            }
        }
        /// <summary>
        /// Same flow as the int overload but takes a model name and uses a 250 ms request argument.
        /// </summary>
        public Model RequestModel(string Name)
        {
            var requestigModel = new Model(Name);
            requestigModel.Request(250);
            if (requestigModel.IsInCdImage && requestigModel.IsValid)
            {
                while (!requestigModel.IsLoaded)
                    Script.Wait(50);
                return requestigModel;
            }
            else
            {
                requestigModel.MarkAsNoLongerNeeded();
                return requestigModel;
            }
        }
        #endregion
        #region Michael and Franklin
        /// <summary>
        /// Spawns the first crew ped at BunkerBusinessOutside if none exists. Every call then moves
        /// it back there, reapplies its clothing, weapons and invincibility, and adds it to the
        /// player's ped group.
        /// </summary>
        private void Michael_Ped()
        {
            #region  Michael
            if (Michael == null)
            {
                Michael = World.CreatePed(PedHash.FreemodeMale01, BunkerBusinessOutside);
            }
            // TeamMatesExist is shared with Franklin_Ped, so whichever of the two runs first takes
            // this branch and sets it. The other method then takes the matching else branch, which
            // does the same setup without touching the flag.
            if (Michael != null && TeamMatesExist == false)
            {
                Michael.Position = BunkerBusinessOutside;
                // SET_PED_COMPONENT_VARIATION takes a component slot, drawable, texture and
                // palette. Slot 1 is set twice here, and the later value of 52 is the one that
                // stays.
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 11, 322, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 3, 1, 0, 0);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 7, 38, 14, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 8, 154, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 4, 24, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 0, 44, 0, 0);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 1, 0, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 1, 52, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 6, 10, 0, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, Michael, 0, 27, 0, true);
                Function.Call(Hash.SET_PED_PROP_INDEX, Michael, 1, 19, 7, true);

                Michael.RelationshipGroup = playersTeam;

                Michael.IsInvincible = true;
                Michael.CanSwitchWeapons = true;
                Michael.Weapons.Give(WeaponHash.SpecialCarbine, 10000, true, true);
                Michael.Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);
                // Joins the ped to the player's own ped group, and the never-leaves flag keeps it
                // following the player.
                int group = Function.Call<int>(Hash.GET_PED_GROUP_INDEX, Game.Player.Character);
                Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, Michael, group);
                Function.Call(Hash.SET_PED_NEVER_LEAVES_GROUP, Michael, true);
                TeamMatesExist = true;
            }
            else if (Michael != null && TeamMatesExist == true)
            {
                Michael.Position = BunkerBusinessOutside;
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 11, 322, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 3, 1, 0, 0);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 7, 38, 14, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 8, 154, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 4, 24, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 0, 44, 0, 0);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 1, 0, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 1, 52, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael, 6, 10, 0, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, Michael, 0, 27, 0, true);
                Function.Call(Hash.SET_PED_PROP_INDEX, Michael, 1, 19, 7, true);

                Michael.RelationshipGroup = playersTeam;

                Michael.IsInvincible = true;
                Michael.CanSwitchWeapons = true;
                Michael.Weapons.Give(WeaponHash.SpecialCarbine, 10000, true, true);
                Michael.Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);
                int group = Function.Call<int>(Hash.GET_PED_GROUP_INDEX, Game.Player.Character);
                Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, Michael, group);
                Function.Call(Hash.SET_PED_NEVER_LEAVES_GROUP, Michael, true);
            }

            // The MichaelBlip flag makes sure the blue blip is added only once across repeated
            // calls.
            if (Michael != null && MichaelBlip == false)
            {
                Michael.AddBlip();
                Michael.CurrentBlip.Sprite = BlipSprite.Standard;
                Michael.CurrentBlip.Color = BlipColor.Blue;
                Michael.CurrentBlip.Name = "NightRiderX";
                MichaelBlip = true;
            }
            else if (Michael != null && MichaelBlip == true)
            {
                MichaelBlip = true;
            }
            #endregion
        }
        /// <summary>
        /// Mirrors Michael_Ped with a different outfit and blip name, using the same spawn point,
        /// weapons and group setup. It also uses the shared TeamMatesExist flag.
        /// </summary>
        private void Franklin_Ped()
        {
            #region  Franklin
            if (Franklin == null)
            {
                Franklin = World.CreatePed(PedHash.FreemodeMale01, BunkerBusinessOutside);
            }
            if (Franklin != null && TeamMatesExist == false)
            {
                Franklin.Position = BunkerBusinessOutside;
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 11, 183, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 3, 35, 0, 0);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 7, 28, 14, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 8, 91, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 4, 24, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 0, 44, 0, 0);
                // As in Michael_Ped, slot 1 is set twice and the drawable 52 is the value that
                // stays.
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 1, 0, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 1, 52, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 6, 25, 0, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, Franklin, 0, 124, 0, true);
                Function.Call(Hash.SET_PED_PROP_INDEX, Franklin, 1, 51, 7, true);

                Franklin.RelationshipGroup = playersTeam;

                Franklin.IsInvincible = true;
                Franklin.CanSwitchWeapons = true;
                Franklin.Weapons.Give(WeaponHash.SpecialCarbine, 10000, true, true);
                Franklin.Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);
                int group = Function.Call<int>(Hash.GET_PED_GROUP_INDEX, Game.Player.Character);
                Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, Franklin, group);
                Function.Call(Hash.SET_PED_NEVER_LEAVES_GROUP, Franklin, true);
                TeamMatesExist = true;
            }
            else if (Franklin != null && TeamMatesExist == true)
            {
                Franklin.Position = BunkerBusinessOutside;
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 11, 183, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 3, 35, 0, 0);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 7, 28, 14, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 8, 91, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 4, 24, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 0, 44, 0, 0);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 1, 0, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 1, 52, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin, 6, 25, 0, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, Franklin, 0, 124, 0, true);
                Function.Call(Hash.SET_PED_PROP_INDEX, Franklin, 1, 51, 7, true);

                Franklin.RelationshipGroup = playersTeam;

                Franklin.IsInvincible = true;
                Franklin.CanSwitchWeapons = true;
                Franklin.Weapons.Give(WeaponHash.SpecialCarbine, 10000, true, true);
                Franklin.Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);
                int group = Function.Call<int>(Hash.GET_PED_GROUP_INDEX, Game.Player.Character);
                Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, Franklin, group);
                Function.Call(Hash.SET_PED_NEVER_LEAVES_GROUP, Franklin, true);
            }

            // The FranklinBlip flag keeps this blip from being added more than once.
            if (Franklin != null && FranklinBlip == false)
            {
                Franklin.AddBlip();
                Franklin.CurrentBlip.Sprite = BlipSprite.Standard;
                Franklin.CurrentBlip.Color = BlipColor.Blue;
                Franklin.CurrentBlip.Name = "Sam";
                FranklinBlip = true;
            }
            else if (Franklin != null && FranklinBlip == true)
            {
                FranklinBlip = true;
            }
            #endregion

        }
        #endregion
    }
}
