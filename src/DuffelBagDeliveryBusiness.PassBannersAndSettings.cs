/*
 * Shows the mission-pass banners, loads the bunker business state from a settings file, dresses a
 * ped from stored cutscene component strings and loads animation dictionaries. Each Run_*Pass
 * method plays one frontend notification sound, then blocks the script for 300 one-millisecond
 * waits, redrawing its banner on every pass because drawn sprites and text last only one frame.
 * LoadIniFile fills the shared ownership, stage and stock fields from the file, maps the stage
 * onto missionProgress and spawns the caddy and duffel bag props that match the saved stock. The
 * banner methods and LoadIniFile share no state with each other.
 */
#pragma warning disable 1607
using System;
using System.Windows.Forms;
using System.Drawing;
using GTA;
using GTA.Native;
using GTA.Math;
using NativeUI;

namespace DuffelBagDeliveryBusiness
{
    /// <summary>
    /// LoadIniFile sets missionProgress from the saved stage number: 1 gives BusinessBought, 2
    /// gives BusinessSetup and 3 gives BusinessSetupDone. InProgress and NotStarted are never
    /// assigned there.
    /// </summary>
    enum missionState
    {
        InProgress,
        BusinessBought,
        BusinessSetup,
        BusinessSetupDone,
        NotStarted
    }

    public partial class DuffelBagDeliveryBusiness : Script
    {
        /// <summary>
        /// Acts only when MP is exactly "MP_4" (ordinal, case-sensitive); any other value changes
        /// nothing. Entry i of CutscenePed4Comp drives component i, for i from 0 to 11. Each entry
        /// is split on '_', the first part is ignored, and the second and third parts are parsed as
        /// drawable and texture. For example, "a_4_2" gives drawable 4 and texture 2.
        /// CutscenePed4Comp needs at least 12 entries, each with at least three numeric-tailed
        /// parts, or an index or format exception is thrown.
        /// </summary>
        public void GetPedOutfitCutscene_MP4(string MP, Ped NonCutscene)
        {
            if (MP.Equals("MP_4"))
            {
                var m = CutscenePed4Comp[0].Split('_');
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 0, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed4Comp[1].Split('_');
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 1, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed4Comp[2].Split('_');
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 2, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed4Comp[3].Split('_');
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 3, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed4Comp[4].Split('_');
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 4, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed4Comp[5].Split('_');
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 5, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed4Comp[6].Split('_');
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 6, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed4Comp[7].Split('_');
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 7, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed4Comp[8].Split('_');
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 8, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed4Comp[9].Split('_');
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 9, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed4Comp[10].Split('_');
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 10, int.Parse(m[1]), int.Parse(m[2]), 1);
                m = CutscenePed4Comp[11].Split('_');
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 11, int.Parse(m[1]), int.Parse(m[2]), 1);
            }

        }

        /// <summary>
        /// The LoadMPData flag is turned on only around the PlaySoundFrontend call, so the sound is
        /// requested from the DLC bank while the flag is set. The loop then blocks this script for
        /// 300 iterations. Each Script.Wait(1) yields at least one game tick, so the banner stays
        /// up for at least 300 frames.
        /// </summary>
        public void Run_mission3Pass()
        {
            Audio.SetAudioFlag("LoadMPData", true);
            Audio.PlaySoundFrontend("Mission_Pass_Notify", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
            Audio.SetAudioFlag("LoadMPData", false);
            for (int frame = 0; frame < 300; frame++)
            {
                Mission3Passed();
                Script.Wait(1);
            }
        }
        /// <summary>
        /// Draws one frame of the "DuffelBag's Delivered" banner and must be called every tick to
        /// stay visible. The gradient sprite spans the full scaled width from y = 10 with a height
        /// of 350. The text is centred on half that width: a scaled width of 1280 puts it at x =
        /// 640, y = 100.
        /// </summary>
        public void Mission3Passed()
        {
            var res = UIMenu.GetScreenResolutionMantainRatio();
            var middleLeftPoint = Convert.ToInt32(res.Width / 2);
            new Sprite("mpentry", "mp_modenotselected_gradient", new Point(0, 10), new Size(Convert.ToInt32(res.Width), 350), 0f, Color.FromArgb(200, 255, 255, 255)).Draw();
            new UIResText("DuffelBag's Delivered", new Point(middleLeftPoint, 100), 2.5f, Color.FromArgb(255, 199, 168, 87), GTA.Font.Pricedown, UIResText.Alignment.Centered).Draw();
            var scaleForm = new Scaleform(0);
            scaleForm.Render2D();
        }

        /// <summary>
        /// Same sound and 300-iteration blocking loop as Run_mission3Pass, but it draws the
        /// single-bag banner through Mission2Passed.
        /// </summary>
        public void Run_mission2Pass()
        {
            Audio.SetAudioFlag("LoadMPData", true);
            Audio.PlaySoundFrontend("Mission_Pass_Notify", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
            Audio.SetAudioFlag("LoadMPData", false);
            for (int frame = 0; frame < 300; frame++)
            {
                Mission2Passed();
                Script.Wait(1);
            }
        }
        /// <summary>
        /// Single frame of the "DuffelBag Delivered" banner, using the same layout as
        /// Mission3Passed. The caller must repeat it every tick.
        /// </summary>
        public void Mission2Passed()
        {
            var res = UIMenu.GetScreenResolutionMantainRatio();
            var middleLeftPoint = Convert.ToInt32(res.Width / 2);
            new Sprite("mpentry", "mp_modenotselected_gradient", new Point(0, 10), new Size(Convert.ToInt32(res.Width), 350), 0f, Color.FromArgb(200, 255, 255, 255)).Draw();
            new UIResText("DuffelBag Delivered", new Point(middleLeftPoint, 100), 2.5f, Color.FromArgb(255, 199, 168, 87), GTA.Font.Pricedown, UIResText.Alignment.Centered).Draw();
            var scaleForm = new Scaleform(0);
            scaleForm.Render2D();
        }

        /// <summary>
        /// Same sound and 300-iteration blocking loop as the other pass runners, but it draws the
        /// generic "Goods Delivered" banner.
        /// </summary>
        public void Run_missionPass()
        {
            Audio.SetAudioFlag("LoadMPData", true);
            Audio.PlaySoundFrontend("Mission_Pass_Notify", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
            Audio.SetAudioFlag("LoadMPData", false);
            for (int frame = 0; frame < 300; frame++)
            {
                MissionPassed();
                Script.Wait(1);
            }
        }
        /// <summary>
        /// Single frame of the "Goods Delivered" banner. The layout matches the other two banner
        /// methods, so a layout change has to be made in all three.
        /// </summary>
        public void MissionPassed()
        {
            var res = UIMenu.GetScreenResolutionMantainRatio();
            var middleLeftPoint = Convert.ToInt32(res.Width / 2);
            new Sprite("mpentry", "mp_modenotselected_gradient", new Point(0, 10), new Size(Convert.ToInt32(res.Width), 350), 0f, Color.FromArgb(200, 255, 255, 255)).Draw();
            new UIResText("Goods Delivered", new Point(middleLeftPoint, 100), 2.5f, Color.FromArgb(255, 199, 168, 87), GTA.Font.Pricedown, UIResText.Alignment.Centered).Draw();
            var scaleForm = new Scaleform(0);
            scaleForm.Render2D();
        }

        /// <summary>
        /// Any exception inside the try is caught and only reported when DEBUG is set. Fields
        /// assigned before the failing line keep their new values, and props already spawned stay
        /// in the world.
        /// </summary>
        public void LoadIniFile(string iniName)
        {
            try
            {
                // Config is kept in a field, so other code can read it after the load.
                Config = ScriptSettings.Load(iniName);

                //Ini MySettings

                StockAmmount = Config.GetValue<int>("Stock And Supply", "Stock", StockAmmount);
                // Each GetValue passes the field's current value as the default, so a missing key
                // leaves that field as it was.
                BusinessBought = Config.GetValue<bool>("Bunker", "Owned", BusinessBought);
                CaddyBought = Config.GetValue<bool>("Business Extra's", "Caddy Owned", CaddyBought);
                BedRoomBought = Config.GetValue<bool>("Business Extra's", "BedRoom Owned", BedRoomBought);

                // BusinessSetup is an int stage number, separate from the BusinessBought ownership
                // flag.
                BusinessSetup = Config.GetValue<int>("Business", "SetupBusiness", BusinessSetup);
                // Only stages 1, 2 and 3 change missionProgress. A stage of 0 or any other number
                // leaves missionProgress at its current value.
                if (BusinessSetup == 1)
                {
                    missionProgress = missionState.BusinessBought;
                }
                if (BusinessSetup == 2)
                {
                    missionProgress = missionState.BusinessSetup;
                }
                if (BusinessSetup == 3)
                {
                    missionProgress = missionState.BusinessSetupDone;
                }

                if (DEBUG) UI.Notify("Stage : " + BusinessSetup.ToString());

                if (!BusinessBought) { BusinessBought = false; }
                if (BusinessBought) { BusinessBought = true; }

                if (!CaddyBought) { CaddyBought = false; }
                // The caddy is created only while the Caddy reference is null, so loading again
                // with a live reference does not spawn a second vehicle.
                if (CaddyBought)
                {
                    if (Caddy == null)
                    {
                        // The vehicle is placed at fixed coordinates and heading inside the bunker
                        // interior.
                        Caddy = World.CreateVehicle(RequestModel("Caddy"), new Vector3(878.1799f, -3247.501f, -98.8873f));
                        Caddy.Heading = 4.4985f;
                    }
                }
                if (!BedRoomBought) { BedRoomBought = false; }
                if (BedRoomBought) { BedRoomBought = true; }

                if (DEBUG) UI.Notify("Owned : " + BusinessBought.ToString());

                // Stock 0 to 5 sets the five DuffelBagNExists flags so that bags 1..N are true and
                // the rest false. It spawns props DuffelBag01..0N at fixed slots and shows the
                // stock in a notification. A stock outside 0..5 sets no flags and spawns nothing.
                // For example, stock 3 makes bags 1 to 3 exist, spawns three props, and leaves
                // StockIsFull false.
                if (StockAmmount == 0) { DuffelBag1Exists = false; DuffelBag2Exists = false; DuffelBag3Exists = false; DuffelBag4Exists = false; DuffelBag5Exists = false; StockIsFull = false; UI.Notify("(Small Bags) Bunker Stock = 0"); }
                if (StockAmmount == 1) { DuffelBag1Exists = true; DuffelBag2Exists = false; DuffelBag3Exists = false; DuffelBag4Exists = false; DuffelBag5Exists = false; StockIsFull = false; UI.Notify("(Small Bags) Bunker Stock = 1");
                                         // The two trailing false arguments are passed to
                                         // CreateProp for every bag in the same way, and each bag
                                         // keeps its own fixed position and Z rotation in every
                                         // branch.
                                         DuffelBag01 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.3164f, -3202.538f, -99.1595f), new Vector3(0f, 0f, 91.6873f), false, false);
                                       }
                if (StockAmmount == 2) { DuffelBag1Exists = true; DuffelBag2Exists = true;  DuffelBag3Exists = false; DuffelBag4Exists = false; DuffelBag5Exists = false; StockIsFull = false; UI.Notify("(Small Bags) Bunker Stock = 2");
                                         DuffelBag01 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.3164f, -3202.538f, -99.1595f), new Vector3(0f, 0f, 91.6873f), false, false);
                                         DuffelBag02 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.6167f, -3202.538f, -99.1595f), new Vector3(0f, 0f, 95.5559f), false, false);
                                       }
                if (StockAmmount == 3) { DuffelBag1Exists = true; DuffelBag2Exists = true;  DuffelBag3Exists = true;  DuffelBag4Exists = false; DuffelBag5Exists = false; StockIsFull = false; UI.Notify("(Small Bags) Bunker Stock = 3");
                                         DuffelBag01 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.3164f, -3202.538f, -99.1595f), new Vector3(0f, 0f, 91.6873f), false, false);
                                         DuffelBag02 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.6167f, -3202.538f, -99.1595f), new Vector3(0f, 0f, 95.5559f), false, false);
                                         DuffelBag03 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.887f, -3202.508f, -99.1595f), new Vector3(0f, 0f, 95.5559f), false, false);
                                       }
                if (StockAmmount == 4) { DuffelBag1Exists = true; DuffelBag2Exists = true;  DuffelBag3Exists = true;  DuffelBag4Exists = true;  DuffelBag5Exists = false; StockIsFull = false; UI.Notify("(Small Bags) Bunker Stock = 4"); 
                                         DuffelBag01 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.3164f, -3202.538f, -99.1595f), new Vector3(0f, 0f, 91.6873f), false, false);
                                         DuffelBag02 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.6167f, -3202.538f, -99.1595f), new Vector3(0f, 0f, 95.5559f), false, false);
                                         DuffelBag03 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.887f, -3202.508f, -99.1595f), new Vector3(0f, 0f, 95.5559f), false, false);
                                         DuffelBag04 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(933.1873f, -3202.478f, -99.1595f), new Vector3(0f, 0f, 95.5559f), false, false);
                                       }
                // Five is the only stock that sets StockIsFull to true, and it is the only branch
                // that spawns the fifth bag, placed behind the first row.
                if (StockAmmount == 5) { DuffelBag1Exists = true; DuffelBag2Exists = true;  DuffelBag3Exists = true;  DuffelBag4Exists = true;  DuffelBag5Exists = true;  StockIsFull = true;  UI.Notify("(Small Bags) Bunker Stock = 5"); 
                                         DuffelBag01 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.3164f, -3202.538f, -99.1595f), new Vector3(0f, 0f, 91.6873f), false, false);
                                         DuffelBag02 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.6167f, -3202.538f, -99.1595f), new Vector3(0f, 0f, 95.5559f), false, false);
                                         DuffelBag03 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.887f, -3202.508f, -99.1595f), new Vector3(0f, 0f, 95.5559f), false, false);
                                         DuffelBag04 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(933.1873f, -3202.478f, -99.1595f), new Vector3(0f, 0f, 95.5559f), false, false);
                                         DuffelBag05 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.3364f, -3202.948f, -99.1595f), new Vector3(0f, 0f, 97.0868f), false, false);
                                       }
                // This debug notice appears only if every step above succeeded. A failure jumps
                // straight to the catch block.
                if (DEBUG) UI.Notify("Stock : " + StockAmmount.ToString());
            }
            catch (System.Exception) { if (DEBUG) UI.Notify("~r~Error~w~: Config.ini Failed To Load."); }
        }

        /// <summary>
        /// Requests the dictionary and yields once per loop until the game reports it loaded. There
        /// is no timeout, so the caller blocks for as long as the dictionary is not reported
        /// loaded. The name is returned so the call can be nested directly inside an animation
        /// call.
        /// </summary>
        public static string LoadDict(string dict)
        {
            while (!Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, dict))
            {
                // The request is repeated on every iteration rather than once. The loop exits only
                // after the game confirms the load.
                Function.Call(Hash.REQUEST_ANIM_DICT, dict);
                Yield();
            }
            return dict;
        }
    }
}
