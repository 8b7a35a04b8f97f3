/*
 * Sets up the crew peds for the duffel bag business and handles the script's shutdown and key
 * input. Trevor_Ped dresses, arms and groups the escort ped outside the bunker, while the three
 * cutscene methods only create and dress a ped at one fixed point; all four set the shared
 * TeamMatesExist flag. OnShutdown deletes each entity and blip field that is non-null and gives
 * radar, camera, tasks and music back to the game. onKeyDown lets J skip a running cutscene and,
 * when DEBUG is set, copies coordinates to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;
using System.Threading;

namespace DuffelBagDeliveryBusiness
{

    public partial class DuffelBagDeliveryBusiness : Script
    {
        /// <summary>
        /// Safe to call repeatedly: the ped is only created when the field is null, and every call
        /// moves it back outside the bunker and reapplies outfit, relationship group,
        /// invincibility, weapons and group membership.
        /// </summary>
        private void Trevor_Ped()
        {
            // The later checks test Trevor for null again, so the setup below runs only if a ped
            // exists after this step.
            if (Trevor == null)
            {
                Trevor = World.CreatePed(PedHash.FreemodeMale01, BunkerBusinessOutside);
            }
            // TeamMatesExist picks the branch, but both branches apply the same setup; the only
            // difference is that this first-time branch also sets the flag. If a cutscene method
            // already set the flag, the else branch is taken.
            if (Trevor != null && TeamMatesExist == false)
            {
                Trevor.Position = BunkerBusinessOutside;

                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 11, 136, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 3, 35, 0, 0);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 7, 38, 14, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 8, 69, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 4, 34, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 0, 44, 0, 0);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 1, 104, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 6, 50, 0, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, Trevor, 0, 19, 0, true);
                Function.Call(Hash.SET_PED_PROP_INDEX, Trevor, 1, 8, 1, true);
                // Joining playersTeam and the player's group makes the ped follow the player, and
                // SET_PED_NEVER_LEAVES_GROUP keeps it there.
                Trevor.RelationshipGroup = playersTeam;
                Trevor.IsInvincible = true;
                Trevor.CanSwitchWeapons = true;
                Trevor.Weapons.Give(WeaponHash.SpecialCarbine, 10000, true, true);
                Trevor.Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);

                // The player's group id is fetched on each call instead of being cached, so it
                // matches the group the player has now.
                int PlayerGroup = Function.Call<int>(Hash.GET_PLAYER_GROUP, Game.Player);
                Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, Trevor, PlayerGroup);
                Function.Call(Hash.SET_PED_NEVER_LEAVES_GROUP, Trevor, true);

                TeamMatesExist = true;
            }
            else if (Trevor != null && TeamMatesExist == true)
            {
                Trevor.Position = BunkerBusinessOutside;

                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 11, 136, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 3, 35, 0, 0);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 7, 38, 14, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 8, 69, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 4, 34, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 0, 44, 0, 0);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 1, 104, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 6, 50, 0, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, Trevor, 0, 19, 0, true);
                Function.Call(Hash.SET_PED_PROP_INDEX, Trevor, 1, 8, 1, true);
                Trevor.RelationshipGroup = playersTeam;
                Trevor.IsInvincible = true;
                Trevor.CanSwitchWeapons = true;
                Trevor.Weapons.Give(WeaponHash.SpecialCarbine, 10000, true, true);
                Trevor.Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);

                int PlayerGroup = Function.Call<int>(Hash.GET_PLAYER_GROUP, Game.Player);
                Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, Trevor, PlayerGroup);
                Function.Call(Hash.SET_PED_NEVER_LEAVES_GROUP, Trevor, true);
            }

            // TrevorBlip stops a repeat call from adding a second blip; the else branch just
            // writes back the value the flag already holds.
            if (Trevor != null && TrevorBlip == false)
            {
                Trevor.AddBlip();
                Trevor.CurrentBlip.Sprite = BlipSprite.Standard;
                Trevor.CurrentBlip.Color = BlipColor.Blue;
                Trevor.CurrentBlip.Name = "John";

                TrevorBlip = true;
            }
            else if (Trevor != null && TrevorBlip == true)
            {
                TrevorBlip = true;
            }
        }



        /// <summary>
        /// Cutscene variant: spawns at a fixed point only if the field is null and applies an
        /// outfit, with no weapons, relationship group or player group. It still sets
        /// TeamMatesExist, so a later Trevor_Ped call uses its branch that leaves the flag alone.
        /// </summary>
        private void Michael_Ped_Cutscene()
        {
            if (Michael == null)
            {
                Michael = World.CreatePed(PedHash.FreemodeMale01, new Vector3(954.0484f, 29.75435f, 116.1642f));
            }
            if (Michael != null)
            {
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
                TeamMatesExist = true;
            }
        }



        /// <summary>
        /// Same pattern as Michael_Ped_Cutscene with a different outfit; the ped is not moved if it
        /// already exists.
        /// </summary>
        private void Franklin_Ped_Cutscene()
        {
            if (Franklin == null)
            {
                Franklin = World.CreatePed(PedHash.FreemodeMale01, new Vector3(954.0484f, 29.75435f, 116.1642f));
            }
            if (Franklin != null)
            {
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
                TeamMatesExist = true;
            }
        }



        /// <summary>
        /// Uses the same outfit values as Trevor_Ped but does not move the ped, so an existing
        /// Trevor keeps its position while only the flag and clothing are set.
        /// </summary>
        private void Trevor_Ped_Cutscene()
        {
            if (Trevor == null)
            {
                Trevor = World.CreatePed(PedHash.FreemodeMale01, new Vector3(954.0484f, 29.75435f, 116.1642f));
            }
            if (Trevor != null)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 11, 136, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 3, 35, 0, 0);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 7, 38, 14, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 8, 69, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 4, 34, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 0, 44, 0, 0);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 1, 104, 0, 1);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor, 6, 50, 0, 1);
                Function.Call(Hash.SET_PED_PROP_INDEX, Trevor, 0, 19, 0, true);
                Function.Call(Hash.SET_PED_PROP_INDEX, Trevor, 1, 8, 1, true);
                TeamMatesExist = true;
            }
        }

        /// <summary>
        /// Runs when the script shuts down. Each entity is deleted only if its field is non-null.
        /// Only DixonsCar and the four DuffelBagDeliveryBag fields are set back to null afterwards;
        /// the other fields keep their references.
        /// </summary>
        private void OnShutdown(object sender, EventArgs e)
        {
            if (DixonsCar != null)
            {
                DixonsCar.Delete();
                DixonsCar = null;
            }
            if (BunkerDoorPart1 != null)
            {
                BunkerDoorPart1.Delete();
            }
            if (BunkerDoorPart2 != null)
            {
                BunkerDoorPart2.Delete();
            }

            if (DuffelBagDeliveryBag01 != null)
            {
                DuffelBagDeliveryBag01.Delete();
                DuffelBagDeliveryBag01 = null;
            }
            if (DuffelBagDeliveryBag02 != null)
            {
                DuffelBagDeliveryBag02.Delete();
                DuffelBagDeliveryBag02 = null;
            }
            if (DuffelBagDeliveryBag03 != null)
            {
                DuffelBagDeliveryBag03.Delete();
                DuffelBagDeliveryBag03 = null;
            }
            if (DuffelBagDeliveryBag04 != null)
            {
                DuffelBagDeliveryBag04.Delete();
                DuffelBagDeliveryBag04 = null;
            }

            if (SupplyCrate != null)
            {
                SupplyCrate.Delete();
            }
            if (DeliveryVehicle01 != null)
            {
                DeliveryVehicle01.Delete();
            }
            if (Caddy != null)
            {
                Caddy.Delete();
            }
            if (Crate01 != null)
            {
                Crate01.Delete();
            }
            if (Crate02 != null)
            {
                Crate02.Delete();
            }
            if (Crate03 != null)
            {
                Crate03.Delete();
            }

            if (DuffelBag01 != null)
            {
                DuffelBag01.Delete();
            }
            if (DuffelBag02 != null)
            {
                DuffelBag02.Delete();
            }
            if (DuffelBag03 != null)
            {
                DuffelBag03.Delete();
            }
            if (DuffelBag04 != null)
            {
                DuffelBag04.Delete();
            }
            if (DuffelBag05 != null)
            {
                DuffelBag05.Delete();
            }
            // Blips are removed with Remove instead of Delete; each is removed only if its field
            // is set.
            if (missionBlip != null)
            {
                missionBlip.Remove();
            }
            if (BunkerBlip != null)
            {
                BunkerBlip.Remove();
            }
            if (Michael != null)
            {
                Michael.Delete();
            }
            if (Franklin != null)
            {
                Franklin.Delete();
            }
            if (Trevor != null)
            {
                Trevor.Delete();
            }
            if (DuffelBagSmallBlip != null)
            {
                DuffelBagSmallBlip.Remove();
            }

            // After the entities are gone, enemy peds are cleared and the scripted cameras
            // destroyed. Setting RenderingCamera to null then hands the view back to the gameplay
            // camera.
            RemoveEnemyPeds();
            World.DestroyAllCameras();
            // Shows the radar again, since a cutscene or scripted camera may have hidden it.
            Function.Call(Hash.DISPLAY_RADAR, true);
            Game.Player.Character.Task.ClearAll();
            World.RenderingCamera = null;
            // Turns wanted-level music back on and sends the music event that stops the score.
            Function.Call(Hash.SET_AUDIO_FLAG, "WantedMusicDisabled", false);
            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "GTA_ONLINE_STOP_SCORE");
        }
        /// <summary>
        /// Key handler. Everything here is gated on J: the cutscene skip first, then the debug
        /// coordinate copy.
        /// </summary>
        void onKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.J)
            {
                // The cutscene is stopped only while it has not finished and the handbrake
                // control is held while J is pressed.
                if (!Function.Call<bool>(Hash.HAS_CUTSCENE_FINISHED))
                {
                    if (Game.IsControlPressed(2, GTA.Control.VehicleHandbrake))
                    {
                        Function.Call(Hash.STOP_CUTSCENE, true);
                    }
                }
                // Debug only: shows vehicle details and copies a position string to the clipboard.
                if (DEBUG)
                {
                    if (Game.Player.Character != null)
                    {
                        // Each branch assigns the thread, so it is always set before the shared
                        // start code below.
                        Thread thread;
                        if (Game.Player.Character.IsInVehicle())
                        {
                            // Three notifications: whether the left rear seat is free, the seat
                            // count for the vehicle's model, and the model hash.
                            UI.Notify(Game.Player.Character.CurrentVehicle.IsSeatFree(VehicleSeat.LeftRear).ToString());
                            UI.Notify(Function.Call<int>(Hash.GET_VEHICLE_MODEL_NUMBER_OF_SEATS, Game.Player.Character.CurrentVehicle.Model.Hash).ToString());
                            if (Game.Player.Character.CurrentVehicle != null) UI.Notify(Game.Player.Character.CurrentVehicle.Model.Hash.ToString());
                            // The result is ready to paste as C# float literals plus a heading.
                            // For example, position (100.5, -20, 30.25) with heading 90 gives
                            // "100.5f, -20f, 30.25f, 90".
                            string text = Game.Player.Character.CurrentVehicle.Position.X +
                               "f, " +
                               Game.Player.Character.CurrentVehicle.Position.Y +
                               "f, " +
                               Game.Player.Character.CurrentVehicle.Position.Z +
                               "f, " +
                               Game.Player.Character.CurrentVehicle.Heading;
                            thread = new Thread(() => Clipboard.SetText(text));
                        }
                        else
                        {
                            // On foot, this debug branch stops any cutscene without checking the
                            // handbrake.
                            Function.Call(Hash.STOP_CUTSCENE);
                            // Same format as the vehicle branch, built from the player ped's own
                            // position and heading.
                            string text = Game.Player.Character.Position.X +
                               "f, " +
                               Game.Player.Character.Position.Y +
                               "f, " +
                               Game.Player.Character.Position.Z +
                               "f, " +
                               Game.Player.Character.Heading;
                            thread = new Thread(() => Clipboard.SetText(text));
                        }
                        // Clipboard.SetText needs a single-threaded apartment thread, so the copy
                        // runs on a new STA thread. Join blocks the handler until the text has
                        // been copied.
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.Start();
                        thread.Join();
                    }
                }
            }
        }




        /// <summary>
        /// Static helper that shows a help-text box. The "STRING" format lets the passed text be
        /// added as a literal substring, so the message does not have to be a label key.
        /// </summary>
        public static void DisplayHelpText(string text)
        {
            Function.Call(Hash.BEGIN_TEXT_COMMAND_DISPLAY_HELP, "STRING");
            Function.Call(Hash.ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME, text);
            Function.Call(Hash.END_TEXT_COMMAND_DISPLAY_HELP, 0, 0, 1, -1);
        }
        /// <summary>
        /// Path node flag values as bits. Most members are single powers of two; SlowTraffic is 12,
        /// which is Intersection (4) combined with Eight (8).
        /// </summary>
        public enum PathnodeFlags
        {
            Slow = 1,
            Two = 2,
            Intersection = 4,
            Eight = 8,
            SlowTraffic = 12,
            ThirtyTwo = 32,
            Freeway = 64,
            FourWayIntersection = 128,
            /// <summary>
            /// No member has the value 256 or 16, so 512 follows 128 directly.
            /// </summary>
            BigIntersectionLeft = 512
        }

    }

}
