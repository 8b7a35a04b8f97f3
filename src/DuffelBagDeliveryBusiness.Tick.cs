/*
 * Runs the whole business from one per-tick handler. Each call keeps fixed props and blips in the
 * world, checks the proximity triggers for purchases, the bed, the computer and the bunker doors,
 * then moves a set of integer and enum state fields one step: door scenes, the introduction tour,
 * computer seating, cutscenes, missionProgress and SmallBagProgress. These fields belong to the
 * class and keep their values between ticks, so each switch carries on from where the previous
 * tick stopped. Wait calls pause the script inside a tick, and that is how fades, animations and
 * voice lines are timed. Purchases, setup progress and stock are written to Config.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DuffelBagDeliveryBusiness
{
    public partial class DuffelBagDeliveryBusiness : Script
    {
        /// <summary>
        /// Called once per script tick. The sections run in a fixed order: world upkeep, then
        /// interaction triggers, then the state switches. A value set by an earlier switch is
        /// therefore acted on later in the same tick. For example, the choice numbers set in the
        /// missionProgress switch become SmallBagProgress start states before the SmallBagProgress
        /// switch runs. Any Wait stops the rest of this tick until it returns, so a long cutscene
        /// wait also holds back every later section.
        /// </summary>
        private void onTick(object sender, EventArgs e)
        {
            // ShowRoute is set again on every tick while a mission blip exists, so any blip
            // created by a mission step gets a GPS route without code of its own.
            if (missionBlip != null)
            {
                missionBlip.ShowRoute = true;
            }
            // On every tick, props of model 913755451 within 20 units of this point beside the
            // bunker door are found and deleted, so any that reappear are removed again on the
            // next tick.
            Prop[] Water = World.GetNearbyProps(new Vector3(-3179.127f, 1375.489f, 19.6208f), 20f, RequestModel(913755451));
            foreach (Prop WaterProp in Water)
            {
                if (WaterProp != null)
                {
                    WaterProp.Delete();
                }
            }
            // Each door part is created only while its field is null, so it is spawned once and
            // then kept. BunkerDoorPart2 starts with a Y rotation of 20, which is the closed end
            // point that both door scenes below count back to.
            if (BunkerDoorPart1 == null)
            {
                BunkerDoorPart1 = World.CreateProp(RequestModel("gr_Prop_GR_BasePart"), new Vector3(-3185.832f, 1374.3937f, 11.3147f), new Vector3(0f, 0f, 4.0741f), false, false);
            }
            if (BunkerDoorPart2 == null)
            {
                BunkerDoorPart2 = World.CreateProp(RequestModel("gr_Prop_GR_DoorPart"), new Vector3(-3194.909f, 1373.7179f, 16.3575f), new Vector3(0f, 20f, 4.1526f), false, false);
                // With collision off, the moving door part does not push against the player or
                // vehicles while its rotation is stepped each tick.
                BunkerDoorPart2.HasCollision = false;
            }
            // DriverSpeed is applied to each mission vehicle that currently has a driver. The null
            // checks skip vehicles that have not been spawned yet and vehicles whose driver has
            // gone.
            if (DuffelBagThief != null)
            {
                if (DuffelBagThief.Driver != null)
                DriverSpeed(DuffelBagThief.Driver, DuffelBagThief);
            }
            if (Biker01 != null)
            {
                if (Biker01.Driver != null)
                    DriverSpeed(Biker01.Driver, Biker01);
            }
            if (Biker02 != null)
            {
                if (Biker02.Driver != null)
                    DriverSpeed(Biker02.Driver, Biker02);
            }
            if (Biker03 != null)
            {
                if (Biker03.Driver != null)
                    DriverSpeed(Biker03.Driver, Biker03);
            }

            // Runs on every tick, whatever mission step is active.
            CheckEnemyPeds();

            // Both audio flags are set again on every tick, which keeps the game's flight and
            // wanted-level music switched off for as long as the script runs.
            Function.Call(Hash.SET_AUDIO_FLAG, "DisableFlightMusic", true);
            Function.Call(Hash.SET_AUDIO_FLAG, "WantedMusicDisabled", true);

            // Caddy purchase point. The marker shows within 30 units and the prompt within 2. Once
            // CaddyBought is true, the whole block is skipped.
            if (!CaddyBought)
            {
                if (Game.Player.Character.Position.DistanceTo(new Vector3(880.2249f, -3248.169f, -98.2892f)) < 30f)
                {
                    // The marker is drawn one unit lower than the point that the distance checks
                    // use.
                    World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(880.2249f, -3248.169f, -99.2892f), Vector3.Zero, Vector3.Zero, new Vector3(2f, 2f, 1f), Color.Green);
                }

                if (Game.Player.Character.Position.DistanceTo(new Vector3(880.2249f, -3248.169f, -98.2892f)) < 2f)
                {
                    // Every prompt in this method shares lastHelpTime. Showing any prompt restarts
                    // the interval for all of them, and a prompt is drawn again only after
                    // helpInterval has passed in game time.
                    if (Game.GameTime > lastHelpTime + helpInterval)
                    {
                        lastHelpTime = Game.GameTime;
                        DisplayHelpText("Press ~INPUT_CONTEXT~ to Purchase The Caddy ~g~$25000~w~");
                    }
                    
                    // IsControlJustPressed is true only on the tick the key goes down, so holding
                    // the key buys only once. With less than $25000, the press does nothing and no
                    // message is shown.
                    if (Game.IsControlJustPressed(2, GTA.Control.Context) && Game.Player.Money >= 25000)
                    {
                        // The price is deducted only when the player can pay it. The fade and
                        // 3-second waits hide the caddy spawning.
                        Game.Player.Money -= 25000;
                        Game.Player.Character.FreezePosition = true;
                        Game.FadeScreenOut(600);
                        Wait(3000);
                        Game.Player.Character.Position = Game.Player.Character.Position;

                        // The caddy is spawned only while the field is null, so an existing
                        // vehicle is kept rather than duplicated.
                        if (Caddy == null)
                        {
                            Caddy = World.CreateVehicle(RequestModel("Caddy"), new Vector3(878.1799f, -3247.501f, -98.8873f));
                            Caddy.Heading = 4.4985f;
                        }
                        
                        Wait(3000);
                        Game.Player.Character.FreezePosition = false;
                        Game.FadeScreenIn(300);
                        
                        // The flag is written to Config and saved at once, so the purchase
                        // persists. It also stops the block above from running on later ticks.
                        CaddyBought = true;
                        Config.SetValue("Business Extra's", "Caddy Owned", CaddyBought);
                        Config.Save();
                    }
                }
            }

            // Until the bedroom is bought, every door of this model within 10 units is frozen on
            // every tick, which holds it in place. The purchase branch below unfreezes the same
            // props.
            if (!BedRoomBought)
            {
                Prop[] BedroomDoor = World.GetNearbyProps(new Vector3(906.6207f, -3203.322f, -97.18795f), 10f, RequestModel("v_ilev_rc_door2"));

                foreach (Prop DoorProp in BedroomDoor)
                {
                    DoorProp.FreezePosition = true;
                }

                if (Game.Player.Character.Position.DistanceTo(new Vector3(906.6907f, -3203.472f, -97.18795f)) < 30f)
                {
                    World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(906.6907f, -3203.472f, -98.18795f), Vector3.Zero, Vector3.Zero, new Vector3(2f, 2f, 1f), Color.Green);
                }

                if (Game.Player.Character.Position.DistanceTo(new Vector3(906.6907f, -3203.472f, -97.18795f)) < 2f)
                {
                    if (Game.GameTime > lastHelpTime + helpInterval)
                    {
                        lastHelpTime = Game.GameTime;
                        DisplayHelpText("Press ~INPUT_CONTEXT~ to Purchase The BedRoom Expansion ~g~$150000~w~");
                    }

                    // Same pattern as the caddy, at $150000. A press with too little money does
                    // nothing.
                    if (Game.IsControlJustPressed(2, GTA.Control.Context) && Game.Player.Money >= 150000)
                    {
                        Game.Player.Money -= 150000;
                        Game.Player.Character.FreezePosition = true;
                        Game.FadeScreenOut(600);
                        Wait(3000);
                        Game.Player.Character.Position = Game.Player.Character.Position;

                        // Only the door props found near the point earlier in this tick are
                        // unfrozen. No bedroom object is spawned.
                        foreach (Prop DoorProp in BedroomDoor)
                        {
                            DoorProp.FreezePosition = false;
                        }

                        Wait(3000);
                        Game.Player.Character.FreezePosition = false;
                        Game.FadeScreenIn(300);

                        BedRoomBought = true;
                        Config.SetValue("Business Extra's", "BedRoom Owned", BedRoomBought);
                        Config.Save();
                    }
                }
            }

            // Once the bedroom is owned, standing within 1 unit of the bed point offers the get-in
            // action. The get-in clip is given 6 seconds. After that, BedSleepswitch 1 hands
            // control to the sleep loop further down, and IsInBed hides this prompt.
            if (BedRoomBought && !IsInBed)
            {
                if (Game.Player.Character.Position.DistanceTo(new Vector3(905.9145f, -3199.155f, -97.18795f)) < 1f)
                {
                    if (Game.GameTime > lastHelpTime + helpInterval)
                    {
                        lastHelpTime = Game.GameTime;
                        DisplayHelpText("Press ~INPUT_CONTEXT~ to Get In Bed");
                    }

                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        // The dictionary is requested twice and given 50 ms before the scene uses
                        // it. LoadDict's result is also passed as the dictionary argument in the
                        // task calls.
                        LoadDict("anim@mp_bedmid@right_var_03");
                        LoadDict("anim@mp_bedmid@right_var_03");
                        Wait(50);
                        // CREATE_SYNCHRONIZED_SCENE returns a scene handle, stored in BedSleep.
                        // The player is tasked into that scene, and the same clip is played on the
                        // player entity keyed to the same handle.
                        BedSleep = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 905.5114f, -3200.093f, -97.18797f, 0f, 0f, -10.337f, 2);

                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, BedSleep, LoadDict("anim@mp_bedmid@right_var_03"), "f_getin_r_bighouse", 1f, -1f, 3341, 16, 1148846080, 0);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Game.Player.Character, BedSleep, "f_getin_r_bighouse", LoadDict("anim@mp_bedmid@right_var_03"), 1f, -1f, 0, 1148846080);
                        Wait(6000);
                        BedSleepswitch = 1;
                        IsInBed = true;
                    }
                }
            }

            // Three identical crates are spawned once in a row along X, about 2.6 and 2.3 units
            // apart, and frozen so they stay put. The stock bag props added by deliveries are
            // placed at nearby coordinates.
            if (Crate01 == null)
            {
                Crate01 = World.CreateProp(RequestModel("prop_crate_09a"), new Vector3(932.7668f, -3202.98f, -99.2631f), new Vector3(0f, 0f, 4.8382f), false, false);
                Crate01.FreezePosition = true;
            }
            if (Crate02 == null)
            {
                Crate02 = World.CreateProp(RequestModel("prop_crate_09a"), new Vector3(935.3972f, -3202.75f, -99.2634f), new Vector3(0f, 0f, 4.8382f), false, false);
                Crate02.FreezePosition = true;
            }
            if (Crate03 == null)
            {
                Crate03 = World.CreateProp(RequestModel("prop_crate_09a"), new Vector3(937.6987f, -3202.561f, -99.2641f), new Vector3(0f, 0f, 4.8382f), false, false);
                Crate03.FreezePosition = true;
            }

            //--BUNKER ENTRANCE DOOR--\\
            if (BusinessBought && Game.Player.Character.Position.DistanceTo(new Vector3(-3158.48f, 1376.627f, 16.71625f)) < 50f)
            {
                // Once the bunker is owned, the blue entrance marker is drawn within 50 units of
                // the outside door point.
                World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(-3158.48f, 1376.627f, 15.71625f), Vector3.Zero, Vector3.Zero, new Vector3(2f, 2f, 1f), Color.Blue);
            }
            // Standing within 2 units of the outside door starts a door scene. On foot this sets
            // BunkerDoorScenePlayer, and in a vehicle it sets BunkerDoorSceneVehicle; exactly one
            // of the two checks matches. The sound's Play runs on every tick spent here. The
            // trigger stops only because the scene moves the player away on its first step.
            if (BusinessBought && Game.Player.Character.Position.DistanceTo(new Vector3(-3158.48f, 1376.627f, 16.71625f)) < 2f)
            {
                if (Game.Player.Character.CurrentVehicle == null)
                {
                    BunkerDoorSound1.Play();
                    BunkerDoorScenePlayer = 1;
                }
                if (Game.Player.Character.CurrentVehicle != null)
                {
                    BunkerDoorSound1.Play();
                    BunkerDoorSceneVehicle = 1;
                }
            }

            // The inside exit marker is shown within 30 units of BunkerBusinessInside.
            if (BusinessBought && Game.Player.Character.Position.DistanceTo(BunkerBusinessInside) < 30f)
            {
                World.DrawMarker(MarkerType.VerticalCylinder, BunkerBusinessInside, Vector3.Zero, Vector3.Zero, new Vector3(2f, 2f, 1f), Color.Blue);
            }

            // Within 2 units of the inside point, the player or their vehicle is moved outside
            // behind a fade. The arrival point is about 3.6 units from the outside door trigger.
            // That is beyond the trigger's 2-unit radius, so arriving there does not start the
            // entry scene again.
            if (BusinessBought && Game.Player.Character.Position.DistanceTo(BunkerBusinessInside) < 2f)
            {
                if (Game.Player.Character.CurrentVehicle == null)
                {
                    // The freeze and the two 3-second waits keep the player still behind the black
                    // screen while the position changes. The door sound plays during the fade.
                    Game.Player.Character.FreezePosition = true;
                    Game.FadeScreenOut(600);
                    Wait(3000);
                    BunkerDoorSound2.Play();
                    Game.Player.Character.Position = new Vector3(-3154.886f, 1376.838f, 17.12437f);
                    Wait(3000);
                    Game.Player.Character.FreezePosition = false;
                    Game.FadeScreenIn(300);
                    Function.Call(Hash.CLEAR_ALL_HELP_MESSAGES);
                }

                // In a vehicle, the vehicle itself is moved, which carries the player along.
                if (Game.Player.Character.CurrentVehicle != null)
                {
                    Game.Player.Character.FreezePosition = true;
                    Game.FadeScreenOut(600);
                    Wait(3000);
                    BunkerDoorSound2.Play();
                    Game.Player.Character.CurrentVehicle.Position = new Vector3(-3154.886f, 1376.838f, 17.12437f);
                    Wait(3000);
                    Game.Player.Character.FreezePosition = false;
                    Game.FadeScreenIn(300);
                    Function.Call(Hash.CLEAR_ALL_HELP_MESSAGES);
                }
            }

            //--BUNKER BLIP--\\
            if (BunkerBlip == null)
            {
                // The bunker blip is created once and kept. It sits at the outside door point that
                // the triggers above use.
                BunkerBlip = World.CreateBlip(new Vector3(-3158.48f, 1376.627f, 15.71625f));
                BunkerBlip.Sprite = (BlipSprite)557;
                BunkerBlip.Color = BlipColor.Blue;
                BunkerBlip.Name = "DuffelBag Business";
            }

            // NativeUI menus need ProcessMenus on every frame to draw and read input. Here it is
            // called only while some menu in the pool is open.
            if (ComputerMenu != null && ComputerMenu.IsAnyMenuOpen())
            {
                ComputerMenu.ProcessMenus();
            }

            if (Game.IsControlJustPressed(2, GTA.Control.Context))
            {
                if (DEBUG == true)
                {
                }
            }

            // Desk seat. The marker shows within 30 units and the prompt within 1 unit. Pressing
            // Context freezes the nearby office chair props and turns off their collision, then
            // plays the paired enter clips on the player and chair in one scene. Computerswitch 1
            // takes over from there, and IsAtComputer hides this prompt.
            if (!IsAtComputer)
            {
                if (Game.Player.Character.Position.DistanceTo(new Vector3(907.9669f, -3207.563f, -97.18796f)) < 30f)
                {
                    World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(907.9669f, -3207.563f, -98.18796f), Vector3.Zero, Vector3.Zero, new Vector3(1f, 1f, 1f), Color.Blue);
                }
                if (Game.Player.Character.Position.DistanceTo(new Vector3(907.9669f, -3207.563f, -97.18796f)) < 1f)
                {
                    if (Game.GameTime > lastHelpTime + helpInterval)
                    {
                        lastHelpTime = Game.GameTime;
                        DisplayHelpText("Press ~INPUT_CONTEXT~ to Sit Down");
                    }

                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        Prop[] OfficeChairs = World.GetNearbyProps(new Vector3(908.0344f, -3207.602f, -97.18794f), 3f, RequestModel(1840382115));

                        // The body runs once for each chair found within 3 units. If no chair of
                        // that model is in range, nothing happens and the player stays standing.
                        // With several chairs, each gets its own scene, and Computer keeps the
                        // handle of the last one.
                        foreach (Prop OfficeChair in OfficeChairs)
                        {
                            OfficeChair.FreezePosition = true;
                            OfficeChair.HasCollision = false;
                            LoadDict("anim@amb@clubhouse@boss@male@");
                            LoadDict("anim@amb@clubhouse@boss@male@");
                            Wait(50);
                            Computer = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 908.4344f, -3206.86f, -97.5794f, 0f, 0f, 25.0961f, 2);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Computer, LoadDict("anim@amb@clubhouse@boss@male@"), "enter", 1f, -1f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, OfficeChair, Computer, "enter_chair", LoadDict("anim@amb@clubhouse@boss@male@"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, OfficeChair);
                            Computerswitch = 1;
                            IsAtComputer = true;
                        }
                    }
                }
            }

            // The label is rebuilt on every tick from the current SmallBagProgress name. It is
            // drawn at the top-left corner only when DEBUG is true.
            myUIText = new UIText(SmallBagProgress.ToString(), new Point(10, 10), 0.4f, Color.WhiteSmoke, GTA.Font.ChaletLondon, false);
            if (DEBUG == true)myUIText.Draw();

            // Entry scene on foot. Step 1 places the camera and the player once, guarded by
            // PlayersPositionSet, then lowers the door part's Y rotation by 0.04 per tick.
            // Starting from 20, the value read before the step reaches 1.4395 after about 466
            // ticks. At that point the camera changes, the player is hidden, the last step is
            // undone and step 2 begins.
            switch (BunkerDoorScenePlayer)
            {
                case 1:
                    if (!PlayersPositionSet)
                    {
                        // Adding 360 turns the negative yaw into the same direction as a positive
                        // angle, here about 273.24. The same form is used for the other scene
                        // cameras.
                        Camera RoomSecDooropen = World.CreateCamera(new Vector3(-3185.037f, 1374.351f, 17.60168f), new Vector3(9.585561f, 0f, -86.75928f + 360f), 50f);
                        World.RenderingCamera = RoomSecDooropen;
                        Function.Call(Hash.DISPLAY_RADAR, false);
                        Function.Call(Hash.DISPLAY_HUD, false);
                        Game.Player.Character.Position = new Vector3(-3175.655f, 1375.028f, 19.33116f);
                        Game.Player.Character.Heading = 95.60522f;
                        // Control is taken away so that the player stays at the parked spot while
                        // the door opens.
                        Game.Player.CanControlCharacter = false;
                        PlayersPositionSet = true;
                    }

                    // The value is read before this tick's step, so the threshold test below sees
                    // the rotation as it was at the end of the previous tick.
                    float currentYOpen = BunkerDoorPart2.Rotation.Y;
                    BunkerDoorPart2.Rotation = new Vector3(BunkerDoorPart2.Rotation.X, (BunkerDoorPart2.Rotation.Y - 0.04f), BunkerDoorPart2.Rotation.Z);

                    if (currentYOpen <= 1.4395f)
                    {
                        World.DestroyAllCameras();
                        Camera UpperWall = World.CreateCamera(new Vector3(-3194.092f, 1380.62f, 20.52858f), new Vector3(-18.585562f, 0f, -105.9744f + 360f), 50f);
                        World.RenderingCamera = UpperWall;
                        Game.Player.Character.IsVisible = false;
                        BunkerDoorPart2.Rotation = new Vector3(BunkerDoorPart2.Rotation.X, (BunkerDoorPart2.Rotation.Y + 0.04f), BunkerDoorPart2.Rotation.Z);
                        BunkerDoorScenePlayer = 2;
                    }
                    break;
                // Step 2 raises the rotation by 0.04 per tick until the value read before the step
                // is at least 20. Closing therefore takes roughly as many ticks as opening did.
                // Then, behind a fade, the cameras are released, and the player reappears visible
                // inside at the garage point with control, radar and HUD restored. The scene then
                // returns to 0.
                case 2:
                    float currentYClose = BunkerDoorPart2.Rotation.Y;
                    BunkerDoorPart2.Rotation = new Vector3(BunkerDoorPart2.Rotation.X, (BunkerDoorPart2.Rotation.Y + 0.04f), BunkerDoorPart2.Rotation.Z);

                    if (currentYClose >= 20f)
                    {
                        Game.Player.Character.FreezePosition = true;
                        Game.FadeScreenOut(600);
                        Wait(3000);
                        BunkerDoorSound1.Stop();
                        World.RenderingCamera = null;
                        World.DestroyAllCameras();
                        Game.Player.Character.Position = new Vector3(891.1303f, -3245.842f, -98.2701f);
                        Game.Player.Character.Heading = 70.29807f;
                        Game.Player.Character.IsVisible = true;
                        // Clearing PlayersPositionSet lets the next door scene place the player
                        // again. Both door scenes share this flag.
                        PlayersPositionSet = false;
                        Game.Player.CanControlCharacter = true;
                        Function.Call(Hash.DISPLAY_RADAR, true);
                        Function.Call(Hash.DISPLAY_HUD, true);
                        Wait(2000);
                        Game.Player.Character.FreezePosition = false;
                        Game.FadeScreenIn(300);
                        Function.Call(Hash.CLEAR_ALL_HELP_MESSAGES);
                        BunkerDoorScenePlayer = 0;
                    }
                    break;
            }

            // Entry scene in a vehicle. It follows the same rotation steps and thresholds as the
            // on-foot scene, but the vehicle is parked, and once the door is open the player is
            // made to drive it through while a second camera watches.
            switch (BunkerDoorSceneVehicle)
            {
                case 1:
                    // This setup also requires the player to still be in a vehicle. If they are
                    // not, PlayersPositionSet stays false and only the door rotation runs on that
                    // tick.
                    if (!PlayersPositionSet && Game.Player.Character.CurrentVehicle != null)
                    {
                        Camera VehicleBunkerDoor = World.CreateCamera(new Vector3(-3185.037f, 1374.351f, 17.60168f), new Vector3(9.585561f, 0f, -86.75928f + 360f), 50f);
                        World.RenderingCamera = VehicleBunkerDoor;
                        Function.Call(Hash.DISPLAY_RADAR, false);
                        Function.Call(Hash.DISPLAY_HUD, false);
                        Game.Player.Character.CurrentVehicle.Position = new Vector3(-3175.655f, 1375.028f, 19.33116f);
                        Game.Player.Character.CurrentVehicle.Heading = 95.60522f;
                        Game.Player.CanControlCharacter = false;
                        PlayersPositionSet = true;
                    }

                    float currentYOpen = BunkerDoorPart2.Rotation.Y;
                    BunkerDoorPart2.Rotation = new Vector3(BunkerDoorPart2.Rotation.X, (BunkerDoorPart2.Rotation.Y - 0.04f), BunkerDoorPart2.Rotation.Z);

                    if (currentYOpen <= 1.4395f)
                    {
                        World.DestroyAllCameras();
                        Camera VehicleWall = World.CreateCamera(new Vector3(-3171.511f, 1375.464f, 18.76912f), new Vector3(-18.585562f, 0f, 93.94424f), 50f);
                        World.RenderingCamera = VehicleWall;
                        // Once the door is open, the player is tasked to drive the current vehicle
                        // toward a point inside the doorway at speed 5. AlwaysKeepTask keeps that
                        // drive from being dropped while the player has no control.
                        Game.Player.Character.Task.DriveTo(Game.Player.Character.CurrentVehicle, new Vector3(-3190.646f, 1373.761f, 17.12589f), 0f, 5f);
                        Game.Player.Character.AlwaysKeepTask = true;
                        BunkerDoorPart2.Rotation = new Vector3(BunkerDoorPart2.Rotation.X, (BunkerDoorPart2.Rotation.Y + 0.04f), BunkerDoorPart2.Rotation.Z);
                        BunkerDoorSceneVehicle = 2;
                    }
                    break;
                case 2:
                    float currentYClose = BunkerDoorPart2.Rotation.Y;
                    BunkerDoorPart2.Rotation = new Vector3(BunkerDoorPart2.Rotation.X, (BunkerDoorPart2.Rotation.Y + 0.04f), BunkerDoorPart2.Rotation.Z);

                    if (currentYClose >= 20f)
                    {
                        Game.Player.Character.FreezePosition = true;
                        Game.FadeScreenOut(600);
                        Wait(3000);
                        BunkerDoorSound1.Stop();
                        // The drive task is cleared before the vehicle is moved, so the vehicle is
                        // not steered on toward the outside target after the teleport.
                        Game.Player.Character.Task.ClearAll();
                        World.RenderingCamera = null;
                        World.DestroyAllCameras();
                        // The vehicle, with the player in it, is placed in the garage facing the
                        // heading given here.
                        Game.Player.Character.CurrentVehicle.Position = new Vector3(882.7639f, -3239.357f, -98.28109f);
                        Game.Player.Character.CurrentVehicle.Heading = 182.7217f;
                        PlayersPositionSet = false;
                        Game.Player.CanControlCharacter = true;
                        Function.Call(Hash.DISPLAY_RADAR, true);
                        Function.Call(Hash.DISPLAY_HUD, true);
                        Wait(2000);
                        Game.Player.Character.FreezePosition = false;
                        Game.FadeScreenIn(300);
                        Function.Call(Hash.CLEAR_ALL_HELP_MESSAGES);
                        // After the fade-in, the player is tasked to leave the vehicle in the
                        // garage.
                        Game.Player.Character.Task.LeaveVehicle();
                        BunkerDoorSceneVehicle = 0;
                    }
                    break;
            }

            // Introduction tour, started when cutscene case 1 sets Introduction to 1. Each step
            // points a fixed camera at one part of the bunker, shows a help message and plays a
            // voice line, then waits out that line before moving on, so one step fills one whole
            // tick. The waits add up to 4 + 23 + 43 + 22 + 47 + 23 + 30 + 17 = 209 seconds. A
            // value of -1 matches no case and ends the tour.
            switch (Introduction)
            {
                case 1:
                    // The phone sound gets 4 seconds before the first camera appears.
                    PhoneRing.Play();
                    Wait(4000);
                    Camera CAM1 = World.CreateCamera(new Vector3(893.816f, -3245.703f, -96.23347f), new Vector3(-18.585562f, 0f, 87.41441f), 50f);
                    World.RenderingCamera = CAM1;
                    UI.ShowHelpMessage("This Is Your ~g~Bunker Duffel Bag Business~w~");
                    AlexIntroVL1.Play();
                    Wait(23000);
                    Introduction = 2;
                    break;
                case 2:
                    Camera CAM2 = World.CreateCamera(new Vector3(904.6091f, -3206.695f, -96.59588f), new Vector3(-18.585562f, 0f, -107.2994f + 360f), 50f);
                    World.RenderingCamera = CAM2;
                    UI.ShowHelpMessage("This Is Your ~g~Business Computer~w~");
                    AlexIntroVL2.Play();
                    Wait(43000);
                    Introduction = 3;
                    break;
                case 3:
                    Camera CAM3 = World.CreateCamera(new Vector3(902.3065f, -3208.187f, -95.47034f), new Vector3(-18.585562f, 0f, 342.0647f), 50f);
                    World.RenderingCamera = CAM3;
                    UI.ShowHelpMessage("This Is Your ~g~Business BedRoom~w~(Coming Soon)");
                    AlexIntroVL3.Play();
                    Wait(22000);
                    Introduction = 4;
                    break;
                case 4:
                    Camera CAM4 = World.CreateCamera(new Vector3(932.0259f, -3206.414f, -96.91777f), new Vector3(-18.585562f, 0f, -33.71976f + 360f), 50f);
                    World.RenderingCamera = CAM4;
                    UI.ShowHelpMessage("This Is Your ~g~Business Stock And Supply~w~");
                    AlexIntroVL4.Play();
                    Wait(47000);
                    Introduction = 5;
                    break;
                case 5:
                    Camera CAM5 = World.CreateCamera(new Vector3(889.4449f, -3182.813f, -95.47438f), new Vector3(-18.585562f, 0f, -41.10281f + 360f), 50f);
                    World.RenderingCamera = CAM5;
                    UI.ShowHelpMessage("This Is Your ~g~Business's Shooting Range~w~(Coming Soon)");
                    AlexIntroVL5.Play();
                    Wait(23000);
                    Introduction = 6;
                    break;
                case 6:
                    Camera CAM6 = World.CreateCamera(new Vector3(881.7423f, -3243.65f, -96.51597f), new Vector3(-18.585562f, 0f, 137.6685f), 50f);
                    World.RenderingCamera = CAM6;
                    UI.ShowHelpMessage("This Is Were you Can Buy A ~g~Business Caddy~w~");
                    AlexIntroVL6.Play();
                    Wait(30000);
                    Introduction = 7;
                    break;
                case 7:
                    // The last step hands the view back to the gameplay camera and then plays the
                    // closing line.
                    World.RenderingCamera = null;
                    UI.ShowHelpMessage("Go Back To Your ~g~Business Computer~w~ To Get Started Sourceing Bags");
                    AlexIntroVL7.Play();
                    Wait(17000);
                    Introduction = -1;
                    break;
            }

            switch (VoiceLineIndex)
            {
                case 1:
                    /*Intro:
                    AlexIntroVL1 = 23Secs
                    AlexIntroVL2 = 43Secs
                    AlexIntroVL3 = 22Secs
                    AlexIntroVL4 = 47Secs
                    AlexIntroVL5 = 23Secs
                    AlexIntroVL6 = 30Secs
                    AlexIntroVL7 = 17Secs*/

                    break;
            }

            // While in bed, the sleep loop clip is started again in a new scene whenever the
            // player is not playing it. This keeps the player asleep after the get-in clip ends
            // and after any interruption. Context plays the get-out clip, waits 6 seconds for it,
            // clears tasks and returns to 0. That clears IsInBed, so the get-in prompt can show
            // again.
            switch (BedSleepswitch)
            {
                case 1:
                    if (!Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Game.Player.Character, LoadDict("anim@mp_bedmid@right_var_03"), "f_sleep_r_loop_bighouse", 3))
                    {
                        BedSleep = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 905.5114f, -3200.093f, -97.18797f, 0f, 0f, -10.337f, 2);
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, BedSleep, LoadDict("anim@mp_bedmid@right_var_03"), "f_sleep_r_loop_bighouse", 1f, -1f, 3341, 16, 1148846080, 0);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Game.Player.Character, BedSleep, "f_sleep_r_loop_bighouse", LoadDict("anim@mp_bedmid@right_var_03"), 1f, -1f, 0, 1148846080);
                    }

                    if (Function.Call<bool>(Hash.IS_ENTITY_PLAYING_ANIM, Game.Player.Character, LoadDict("anim@mp_bedmid@right_var_03"), "f_sleep_r_loop_bighouse", 3))
                    {
                    }

                    if (Game.GameTime > lastHelpTime + helpInterval)
                    {
                        lastHelpTime = Game.GameTime;
                        DisplayHelpText("Press ~INPUT_CONTEXT~ to Get Out of Bed");
                    }

                    if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        LoadDict("anim@mp_bedmid@right_var_03");
                        LoadDict("anim@mp_bedmid@right_var_03");
                        Wait(50);
                        BedSleep = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 905.5114f, -3200.093f, -97.18797f, 0f, 0f, -10.337f, 2);

                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, BedSleep, LoadDict("anim@mp_bedmid@right_var_03"), "f_getout_r_bighouse", 1f, -1f, 3341, 16, 1148846080, 0);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Game.Player.Character, BedSleep, "f_getout_r_bighouse", LoadDict("anim@mp_bedmid@right_var_03"), 1f, -1f, 0, 1148846080);
                        Wait(6000);
                        Game.Player.Character.Task.ClearAll();
                        IsInBed = false;
                        BedSleepswitch = 0;
                    }
                    break;
            }

            // Desk seating states. In state 1 the player is seated with a prompt: Attack leans in
            // to the screen, and Context stands up. State 2 starts the idle-at-screen clip and
            // moves straight on to 3. State 3 opens the business menu once and then waits for
            // Context to stand up. Each step searches again for the chairs within 10 units and
            // runs its clips once for each chair found.
            switch (Computerswitch)
            {
                case 1:
                    if (Game.GameTime > lastHelpTime + helpInterval)
                    {
                        lastHelpTime = Game.GameTime;
                        DisplayHelpText("Press ~INPUT_ATTACK~ to Enter Computer or Press ~INPUT_CONTEXT~ to Exit Computer");
                    }

                    // The lean-in clip plays for 6 seconds. Because the Wait holds the tick, the
                    // change to state 2 happens only after the clip.
                    if (Game.IsControlJustPressed(2, GTA.Control.Attack))
                    {
                        Prop[] OfficeChairs = World.GetNearbyProps(new Vector3(908.0344f, -3207.602f, -97.18794f), 10f, RequestModel(1840382115));

                        foreach (Prop OfficeChair in OfficeChairs)
                        {
                            OfficeChair.FreezePosition = true;
                            OfficeChair.HasCollision = false;
                            LoadDict("anim@amb@clubhouse@boss@male@");
                            LoadDict("anim@amb@clubhouse@boss@male@");
                            Wait(50);
                            Computer = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 908.7344f, -3207.2603f, -97.5794f, 0f, 0f, 25.0961f, 2);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Computer, LoadDict("anim@amb@clubhouse@boss@male@"), "computer_enter", 1f, -1f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, OfficeChair, Computer, "computer_enter_chair", LoadDict("anim@amb@clubhouse@boss@male@"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, OfficeChair);
                            Wait(6000);
                            Computerswitch = 2;
                            IsAtComputer = true;
                        }
                    }
                    else if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        // Standing up plays the exit clips and waits 4 seconds. It then closes any
                        // open menu, makes the chair solid again, clears the player's tasks and
                        // returns to 0, so the sit prompt above can show again.
                        Prop[] OfficeChairs = World.GetNearbyProps(new Vector3(908.0344f, -3207.602f, -97.18794f), 10f, RequestModel(1840382115));

                        foreach (Prop OfficeChair in OfficeChairs)
                        {
                            OfficeChair.FreezePosition = true;
                            OfficeChair.HasCollision = false;
                            LoadDict("anim@amb@clubhouse@boss@male@");
                            LoadDict("anim@amb@clubhouse@boss@male@");
                            Wait(50);
                            Computer = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 908.7344f, -3207.2603f, -97.5794f, 0f, 0f, 25.0961f, 2);

                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Computer, LoadDict("anim@amb@clubhouse@boss@male@"), "exit", 1f, -1f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, OfficeChair, Computer, "exit_chair", LoadDict("anim@amb@clubhouse@boss@male@"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, OfficeChair);

                            Wait(4000);
                            ComputerMenu.CloseAllMenus();
                            OfficeChair.HasCollision = true;
                            IsAtComputer = false;
                            Game.Player.Character.Task.ClearAll();
                            Computerswitch = 0;
                        }
                    }
                    break;
                case 2:
                    // The idle clip is started once, and the move to state 3 is made inside the
                    // loop. With no chair in range, the clip never starts and the state stays at
                    // 2.
                    Prop[] OfficeChairs2 = World.GetNearbyProps(new Vector3(908.0344f, -3207.602f, -97.18794f), 10f, RequestModel(1840382115));

                    foreach (Prop OfficeChair in OfficeChairs2)
                    {
                        OfficeChair.FreezePosition = true;
                        OfficeChair.HasCollision = false;
                        LoadDict("anim@amb@clubhouse@boss@male@");
                        LoadDict("anim@amb@clubhouse@boss@male@");
                        Wait(50);
                        Computer = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 908.7344f, -3207.2603f, -97.5794f, 0f, 0f, 25.0961f, 2);
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Computer, LoadDict("anim@amb@clubhouse@boss@male@"), "computer_idle", 1f, -1f, 3341, 16, 1148846080, 0);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, OfficeChair, Computer, "computer_idle_chair", LoadDict("anim@amb@clubhouse@boss@male@"), 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, OfficeChair);
                        Computerswitch = 3;
                    }
                    break;
                case 3:
                    // SourceMenuIsOpen makes the menu step run once per visit. The first tick in
                    // state 3 flips DuffelBagComputer.Visible, and later ticks only watch for
                    // Context.
                    if (!SourceMenuIsOpen)
                    {
                        DuffelBagComputer.Visible = !DuffelBagComputer.Visible;
                        SourceMenuIsOpen = true;
                    }
                    else if (Game.IsControlJustPressed(2, GTA.Control.Context))
                    {
                        Prop[] OfficeChairs = World.GetNearbyProps(new Vector3(908.0344f, -3207.602f, -97.18794f), 10f, RequestModel(1840382115));

                        foreach (Prop OfficeChair in OfficeChairs)
                        {
                            OfficeChair.FreezePosition = true;
                            OfficeChair.HasCollision = false;
                            LoadDict("anim@amb@clubhouse@boss@male@");
                            LoadDict("anim@amb@clubhouse@boss@male@");
                            Wait(50);
                            Computer = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 908.7344f, -3207.2603f, -97.5794f, 0f, 0f, 25.0961f, 2);

                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Computer, LoadDict("anim@amb@clubhouse@boss@male@"), "exit", 1f, -1f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, OfficeChair, Computer, "exit_chair", LoadDict("anim@amb@clubhouse@boss@male@"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, OfficeChair);

                            Wait(4000);
                            ComputerMenu.CloseAllMenus();
                            // Clearing SourceMenuIsOpen lets the next visit open the menu again.
                            SourceMenuIsOpen = false;
                            OfficeChair.HasCollision = true;
                            IsAtComputer = false;
                            Game.Player.Character.Task.ClearAll();
                            Computerswitch = 0;
                        }
                    }
                    break;
            }

            // Cutscene cases 1 and 3 reset cutsceneswitch to -1 after a single pass, even if the
            // cutscene had not loaded yet. Case 2 keeps retrying each tick until its sale is done.
            switch (cutsceneswitch)
            {
                // Setup cutscene, requested when the player first walks inside during the
                // BusinessSetup state. The three *_Ped_Cutscene calls run first. The cutscene work
                // below happens only when Michael, Franklin and Trevor are all non-null and the
                // requested cutscene reports loaded.
                case 1:
                    Michael_Ped_Cutscene();
                    Franklin_Ped_Cutscene();
                    Trevor_Ped_Cutscene();
                    if (Michael != null && Franklin != null && Trevor != null)
                        if (Function.Call<bool>(Hash.HAS_CUTSCENE_LOADED))
                        {
                            if (!Function.Call<bool>(Hash.IS_CUTSCENE_PLAYING))
                            {
                                // Outfits are set for the four handles before registration and
                                // read back after START_CUTSCENE and a 50 ms wait. The player and
                                // the three crew peds are bound to the handles MP_1 to MP_4 in
                                // that order.
                                CutscenePed1 = Game.Player.Character;

                                SetPedOutfitCutscene("MP_1", Game.Player.Character);
                                SetPedOutfitCutscene_MP2("MP_2", Michael);
                                SetPedOutfitCutscene_MP3("MP_3", Franklin);
                                SetPedOutfitCutscene_MP4("MP_4", Trevor);


                                Function.Call(Hash.REGISTER_ENTITY_FOR_CUTSCENE, Game.Player.Character, "MP_1", 0, 0, 64);
                                Function.Call(Hash.REGISTER_ENTITY_FOR_CUTSCENE, Michael, "MP_2", 0, 0, 64);
                                Function.Call(Hash.REGISTER_ENTITY_FOR_CUTSCENE, Franklin, "MP_3", 0, 0, 64);
                                Function.Call(Hash.REGISTER_ENTITY_FOR_CUTSCENE, Trevor, "MP_4", 0, 0, 64);

                                Function.Call(Hash.START_CUTSCENE, 0);

                                Wait(50);

                                GetPedOutfitCutscene("MP_1", Game.Player.Character);
                                GetPedOutfitCutscene_MP2("MP_2", Michael);
                                GetPedOutfitCutscene_MP3("MP_3", Franklin);
                                GetPedOutfitCutscene_MP4("MP_4", Trevor);

                            }
                            // While the cutscene plays, the three crew peds are made visible so
                            // that they appear in it.
                            if (Function.Call<bool>(Hash.IS_CUTSCENE_PLAYING))
                            {
                                Michael.IsVisible = true;
                                Franklin.IsVisible = true;
                                Trevor.IsVisible = true;
                            }

                            // HAS_CUTSCENE_FINISHED is still false right after the start, so this
                            // block runs on the same tick. The tunnel gate props within 20 units
                            // are hidden for 5 seconds and then shown again.
                            if (!Function.Call<bool>(Hash.HAS_CUTSCENE_FINISHED))
                            {
                                Prop[] Gate = World.GetNearbyProps(new Vector3(896.3629f, -3245.934f, -98.24334f), 20f, RequestModel("gr_prop_gr_tunnel_gate"));
                                foreach (var GateDisable in Gate)
                                {
                                    GateDisable.IsVisible = false;
                                }

                                Wait(5000);

                                foreach (var GateEnable in Gate)
                                {
                                    GateEnable.IsVisible = true;
                                }

                                // Setting cutscene to true stops the BusinessSetup state from
                                // requesting this cutscene again. SetupBusiness 3 is saved before
                                // the long wait, so the setup progress is stored before the tour
                                // starts.
                                cutscene = true;

                                BusinessSetup = 3;
                                Config.SetValue("Business", "SetupBusiness", BusinessSetup);
                                Config.Save();
                                Wait(269054); // To allow cutscene to finish before timer starts
                                // After the wait, the introduction tour starts when the
                                // Introduction switch is reached, and missionProgress moves to
                                // BusinessSetupDone, which has no work of its own.
                                Introduction = 1;
                                missionProgress = missionState.BusinessSetupDone;

                                if (Function.Call<bool>(Hash.IS_CUTSCENE_PLAYING))
                                {
                                    if (Game.IsControlPressed(2, GTA.Control.VehicleHandbrake))
                                    {
                                        Function.Call(Hash.STOP_CUTSCENE, true);
                                    }
                                }
                            }
                        }
                    cutsceneswitch = -1;
                    break;
                // Handover cutscene for sell mission 2, requested once the crew reaches the buyer.
                // This case starts the cutscene at the mission blip's X and Y with the ground
                // height as Z. Its cutsceneswitch is reset only inside the completion block, so it
                // tries again on every tick until the cutscene has loaded and the payout has run.
                case 2:
                    Michael_Ped_Cutscene();
                    Franklin_Ped_Cutscene();
                    Trevor_Ped_Cutscene();
                    if (Michael != null && Franklin != null && Trevor != null)
                        if (Function.Call<bool>(Hash.HAS_CUTSCENE_LOADED))
                        {
                            if (!Function.Call<bool>(Hash.IS_CUTSCENE_PLAYING))
                            {
                                CutscenePed1 = Game.Player.Character;

                                SetPedOutfitCutscene("MP_1", Game.Player.Character);
                                SetPedOutfitCutscene_MP2("MP_2", Michael);
                                SetPedOutfitCutscene_MP3("MP_3", Franklin);
                                SetPedOutfitCutscene_MP4("MP_4", Trevor);

                                Function.Call(Hash.REGISTER_ENTITY_FOR_CUTSCENE, Game.Player.Character, "MP_1", 0, 0, 64);
                                Function.Call(Hash.REGISTER_ENTITY_FOR_CUTSCENE, Michael, "MP_2", 0, 0, 64);
                                Function.Call(Hash.REGISTER_ENTITY_FOR_CUTSCENE, Franklin, "MP_3", 0, 0, 64);
                                Function.Call(Hash.REGISTER_ENTITY_FOR_CUTSCENE, Trevor, "MP_4", 0, 0, 64);

                                Function.Call(Hash.START_CUTSCENE_AT_COORDS, missionBlip.Position.X, missionBlip.Position.Y, World.GetGroundHeight(missionBlip.Position), 0);
                                Wait(50);

                                GetPedOutfitCutscene("MP_1", Game.Player.Character);
                                GetPedOutfitCutscene_MP2("MP_2", Michael);
                                GetPedOutfitCutscene_MP3("MP_3", Franklin);
                                GetPedOutfitCutscene_MP4("MP_4", Trevor);

                            }
                            if (Function.Call<bool>(Hash.IS_CUTSCENE_PLAYING))
                            {
                                Michael.IsVisible = true;
                                Franklin.IsVisible = true;
                                Trevor.IsVisible = true;
                            }

                            if (!Function.Call<bool>(Hash.HAS_CUTSCENE_FINISHED))
                            {
                                // After 4 seconds the pass screen runs. Then, behind a 10-second
                                // fade, the score is stopped, the door sound plays and the player
                                // is placed back inside the bunker. Afterwards the mission blip is
                                // removed and the crew peds are deleted.
                                Wait(4000);
                                Run_mission3Pass();
                                Game.Player.Character.FreezePosition = true;
                                Game.FadeScreenOut(600);
                                Wait(10000);
                                Function.Call(Hash.TRIGGER_MUSIC_EVENT, "GTA_ONLINE_STOP_SCORE");
                                BunkerDoorSound2.Play();
                                Game.Player.Character.Position = new Vector3(890.7038f, -3245.708f, -98.27129f);
                                World.RenderingCamera = null;
                                Wait(3000);
                                Game.Player.Character.FreezePosition = false;
                                Game.FadeScreenIn(300);
                                missionBlip.Remove();
                                
                                if (Michael != null)
                                {
                                    Michael.Delete();
                                    Michael = null;
                                }
                                if (Franklin != null)
                                {
                                    Franklin.Delete();
                                    Franklin = null;
                                }
                                if (Trevor != null)
                                {
                                    Trevor.Delete();
                                    Trevor = null;
                                }
                                
                                // The payout is $5000 per stored bag, so a stock of 3 deletes
                                // DuffelBag01 to 03 and pays 15000. Each branch sets StockAmmount
                                // to 0, so the later checks in this chain cannot match on the same
                                // pass, and a stock of 0 pays nothing. StockIsFull is cleared only
                                // in the 5 branch, the only count at which the bag placement code
                                // below sets it.
                                if (StockAmmount == 1)
                                {
                                    if (DuffelBag01 != null) { DuffelBag01.Delete(); }
                                    Game.Player.Money += 5000;
                                    StockAmmount = 0;
                                    Config.SetValue("Stock And Supply", "Stock", StockAmmount);
                                    Config.Save();
                                    SmallBagProgress = SmallBagState.NotStarted;
                                    missionProgress = missionState.BusinessSetupDone;
                                }
                                if (StockAmmount == 2)
                                {
                                    if (DuffelBag01 != null) { DuffelBag01.Delete(); }
                                    if (DuffelBag02 != null) { DuffelBag02.Delete(); }
                                    Game.Player.Money += 10000;
                                    StockAmmount = 0;
                                    Config.SetValue("Stock And Supply", "Stock", StockAmmount);
                                    Config.Save();
                                    SmallBagProgress = SmallBagState.NotStarted;
                                    missionProgress = missionState.BusinessSetupDone;
                                }
                                if (StockAmmount == 3)
                                {
                                    if (DuffelBag01 != null) { DuffelBag01.Delete(); }
                                    if (DuffelBag02 != null) { DuffelBag02.Delete(); }
                                    if (DuffelBag03 != null) { DuffelBag03.Delete(); }
                                    Game.Player.Money += 15000;
                                    StockAmmount = 0;
                                    Config.SetValue("Stock And Supply", "Stock", StockAmmount);
                                    Config.Save();
                                    SmallBagProgress = SmallBagState.NotStarted;
                                    missionProgress = missionState.BusinessSetupDone;
                                }
                                if (StockAmmount == 4)
                                {
                                    if (DuffelBag01 != null) { DuffelBag01.Delete(); }
                                    if (DuffelBag02 != null) { DuffelBag02.Delete(); }
                                    if (DuffelBag03 != null) { DuffelBag03.Delete(); }
                                    if (DuffelBag04 != null) { DuffelBag04.Delete(); }
                                    Game.Player.Money += 20000;
                                    StockAmmount = 0;
                                    Config.SetValue("Stock And Supply", "Stock", StockAmmount);
                                    Config.Save();
                                    SmallBagProgress = SmallBagState.NotStarted;
                                    missionProgress = missionState.BusinessSetupDone;
                                }
                                if (StockAmmount == 5)
                                {
                                    if (DuffelBag01 != null) { DuffelBag01.Delete(); }
                                    if (DuffelBag02 != null) { DuffelBag02.Delete(); }
                                    if (DuffelBag03 != null) { DuffelBag03.Delete(); }
                                    if (DuffelBag04 != null) { DuffelBag04.Delete(); }
                                    if (DuffelBag05 != null) { DuffelBag05.Delete(); }
                                    Game.Player.Money += 25000;
                                    StockIsFull = false;
                                    StockAmmount = 0;
                                    Config.SetValue("Stock And Supply", "Stock", StockAmmount);
                                    Config.Save();
                                    SmallBagProgress = SmallBagState.NotStarted;
                                    missionProgress = missionState.BusinessSetupDone;
                                }
                                
                                

                                // The handbrake check lets the player stop a cutscene that is
                                // still playing once this block is reached.
                                if (Function.Call<bool>(Hash.IS_CUTSCENE_PLAYING))
                                {
                                    if (Game.IsControlPressed(2, GTA.Control.VehicleHandbrake))
                                    {
                                        Function.Call(Hash.STOP_CUTSCENE, true);
                                    }
                                }
                                cutsceneswitch = -1;
                            }
                        }
                    break;
                // Meeting cutscene for source mission 4, requested when the player arrives in
                // DixonsCar. After the start, the blip is removed and the car is turned. The
                // 37.3-second wait holds the tick until the player is put back into DixonsCar as
                // driver and the thief's bike is set up.
                case 3:
                    Michael_Ped_Cutscene();
                    Franklin_Ped_Cutscene();
                    Trevor_Ped_Cutscene();
                    if (Michael != null && Franklin != null && Trevor != null)
                        if (Function.Call<bool>(Hash.HAS_CUTSCENE_LOADED))
                        {
                            if (!Function.Call<bool>(Hash.IS_CUTSCENE_PLAYING))
                            {
                                CutscenePed1 = Game.Player.Character;

                                SetPedOutfitCutscene("MP_1", Game.Player.Character);
                                SetPedOutfitCutscene_MP2("MP_2", Michael);
                                SetPedOutfitCutscene_MP3("MP_3", Franklin);
                                SetPedOutfitCutscene_MP4("MP_4", Trevor);

                                Function.Call(Hash.REGISTER_ENTITY_FOR_CUTSCENE, Game.Player.Character, "MP_1", 0, 0, 64);
                                Function.Call(Hash.REGISTER_ENTITY_FOR_CUTSCENE, Michael, "MP_2", 0, 0, 64);
                                Function.Call(Hash.REGISTER_ENTITY_FOR_CUTSCENE, Franklin, "MP_3", 0, 0, 64);
                                Function.Call(Hash.REGISTER_ENTITY_FOR_CUTSCENE, Trevor, "MP_4", 0, 0, 64);

                                Function.Call(Hash.START_CUTSCENE, 0);

                                Wait(50);

                                GetPedOutfitCutscene("MP_1", Game.Player.Character);
                                GetPedOutfitCutscene_MP2("MP_2", Michael);
                                GetPedOutfitCutscene_MP3("MP_3", Franklin);
                                GetPedOutfitCutscene_MP4("MP_4", Trevor);

                            }
                            if (Function.Call<bool>(Hash.IS_CUTSCENE_PLAYING))
                            {
                                Michael.IsVisible = true;
                                Franklin.IsVisible = true;
                                Trevor.IsVisible = true;
                            }

                            if (!Function.Call<bool>(Hash.HAS_CUTSCENE_FINISHED))
                            {
                                missionBlip.Remove();
                                DixonsCar.Heading = 237.7684f;
                                Wait(37300);
                                BusinessTrack3();
                                Game.Player.Character.SetIntoVehicle(DixonsCar, VehicleSeat.Driver);

                                // The bike is created only if none exists. Its rider cruises at
                                // speed 30 with driving style 6, keeps the task, ignores events,
                                // carries a MicroSMG and cannot be knocked off the bike. The DIX1
                                // step watches for the rider to be gone or off the bike.
                                if (DuffelBagThief == null)
                                {
                                    DuffelBagThief = World.CreateVehicle(VehicleHash.Akuma, new Vector3(-1104.853f, 256.4617f, 64.09716f));
                                }

                                if (DuffelBagThief != null)
                                {
                                    DuffelBagThief.Heading = 264.7646f;
                                    DuffelBagThief.AddBlip();
                                    DuffelBagThief.CurrentBlip.Sprite = BlipSprite.Standard;
                                    DuffelBagThief.CurrentBlip.Color = BlipColor.Red;
                                    DuffelBagThief.CurrentBlip.Name = "~r~Duffel Bag Thief~w~";
                                    DuffelBagThief.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)(-245247470));
                                    DuffelBagThief.Driver.Task.CruiseWithVehicle(DuffelBagThief, 30f, 6);
                                    DuffelBagThief.Driver.AlwaysKeepTask = true;
                                    DuffelBagThief.Driver.BlockPermanentEvents = true;
                                    DuffelBagThief.Driver.Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);
                                    DuffelBagThief.Driver.CanBeKnockedOffBike = false;

                                }

                                // Setting SmallBagProgress here moves source mission 4 straight on
                                // to the chase step.
                                SmallBagProgress = SmallBagState.SmallBagMission4_DIX1;

                                if (Function.Call<bool>(Hash.IS_CUTSCENE_PLAYING))
                                {
                                    if (Game.IsControlPressed(2, GTA.Control.VehicleHandbrake))
                                    {
                                        Function.Call(Hash.STOP_CUTSCENE, true);
                                    }
                                }
                            }
                        }
                    cutsceneswitch = -1;
                    break;
            }

            // missionProgress covers the purchase and setup of the business and the step out of
            // the computer into a chosen mission. The playerwanted value holds a delivery while
            // the player is wanted and returns to the state stored in currentState once the player
            // is clear.
            switch (missionProgress)
            {
                case missionState.BusinessBought:
                    // On the first tick in the BusinessBought state, ownership is reset to false
                    // and saved, and the hint and first call play. Agent14IntroCall1 keeps this
                    // from running twice.
                    if (!Agent14IntroCall1)
                    {
                        BusinessBought = false;
                        Config.SetValue("Bunker", "OWNED", BusinessBought);
                        Config.Save();
                        UI.ShowHelpMessage("Head Over The The Big Blue Bunker Blip To Purchase The Bunker");
                        Agent14IntroVL1.Play();
                        Agent14IntroCall1 = true;
                    }
                    // On every later tick in this state, SetupBusiness 1 is written to Config and
                    // saved, and the green purchase marker is drawn near the bunker door.
                    if (Agent14IntroCall1)
                    {
                        BusinessSetup = 1; 
                        Config.SetValue("Business", "SetupBusiness", BusinessSetup);
                        Config.Save();
                        if (Game.Player.Character.Position.DistanceTo(new Vector3(-3158.48f, 1376.627f, 16.71625f)) < 50f)
                        {
                            World.DrawMarker(MarkerType.VerticalCylinder, new Vector3(-3158.48f, 1376.627f, 15.71625f), Vector3.Zero, Vector3.Zero, new Vector3(2f, 2f, 1f), Color.Green);
                        }

                        if (Game.Player.Character.Position.DistanceTo(new Vector3(-3158.48f, 1376.627f, 16.71625f)) < 2f)
                        {
                            if (Game.GameTime > lastHelpTime + helpInterval)
                            {
                                lastHelpTime = Game.GameTime;
                                DisplayHelpText("Press ~INPUT_CONTEXT~ to ~g~Purchase~w~ The ~b~Bunker~w~ (~g~$546,754~w~)");
                            }

                            // The bunker costs $546754, and a press with less money does nothing.
                            // Setting BusinessBought also turns on the blue door marker and the
                            // door scenes at the top of this method.
                            if (Game.IsControlJustPressed(2, GTA.Control.Context) && Game.Player.Money >= 546754)
                            {
                                Game.Player.Money -= 546754;
                                Function.Call(Hash.CLEAR_ALL_HELP_MESSAGES);
                                BusinessBought = true;
                                Config.SetValue("Bunker", "OWNED", BusinessBought);
                                Config.Save();
                            }
                        }
                    }
                    // Once the bunker is bought, the second call plays once, the state moves to
                    // BusinessSetup, and SetupBusiness 2 is saved.
                    if (BusinessBought && !Agent14IntroCall2)
                    {
                        Agent14IntroVL2.Play();
                        Agent14IntroCall2 = true;
                        missionProgress = missionState.BusinessSetup;
                        BusinessSetup = 2;
                        Config.SetValue("Business", "SetupBusiness", BusinessSetup);
                        Config.Save();
                    }
                    break;
                case missionState.BusinessSetup:
                    // Within 10 units of BunkerBusinessInside, cutsceneswitch is set to 1 and
                    // bunk_int is requested. This repeats on every tick in range until cutscene
                    // case 1 sets the cutscene flag.
                    if (cutscene == false)
                    {
                        if (BusinessBought && Game.Player.Character.Position.DistanceTo(BunkerBusinessInside) < 10f) //CutScene Trigger
                        {
                            cutsceneswitch = 1;
                            Function.Call(Hash.REQUEST_CUTSCENE, "bunk_int", 8);
                        }
                    }
                    break;
                case missionState.BusinessSetupDone:
                    break;
                case missionState.playerwanted:
                    // IsPlayerWanted is polled on every tick. Once it returns false,
                    // loseCopsSubShown is reset and missionProgress goes back to currentState.
                    if (!IsPlayerWanted())
                    {
                        if (loseCopsSubShown == true)
                            loseCopsSubShown = false;
                        missionProgress = currentState;
                    }
                    break;
                // Entered when a source mission is chosen. With stock not full, the player stands
                // up from the desk, a random score and the van music event start, and behind a
                // fade the player is moved to the outside point by the bunker door. A mission
                // number is then picked, and the dispatch switch below turns it into a start state
                // on this same tick.
                case missionState.SmallBag1:
                    if (!StockIsFull)
                    {
                        Prop[] OfficeChairs = World.GetNearbyProps(new Vector3(908.0344f, -3207.602f, -97.18794f), 10f, RequestModel(1840382115));

                        foreach (Prop OfficeChair in OfficeChairs)
                        {
                            OfficeChair.FreezePosition = false;
                            OfficeChair.HasCollision = false;
                            LoadDict("anim@amb@clubhouse@boss@male@");
                            LoadDict("anim@amb@clubhouse@boss@male@");
                            Wait(50);
                            Computer = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 908.7344f, -3207.2603f, -97.5794f, 0f, 0f, 25.0961f, 2);

                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Computer, LoadDict("anim@amb@clubhouse@boss@male@"), "exit", 1f, -1f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, OfficeChair, Computer, "exit_chair", LoadDict("anim@amb@clubhouse@boss@male@"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, OfficeChair);

                            Wait(4000);
                            OfficeChair.HasCollision = true;
                            IsAtComputer = false;
                            SourceMenuIsOpen = false;
                            Game.Player.Character.Task.ClearAll();
                            Computerswitch = 0;

                            // A new Random is made on each pass. Scores supplies the first music
                            // event name, and BKR_GUNRUN_VAN is always triggered after it.
                            Random rnd = new Random();
                            randomscore = Scores[rnd.Next(Scores.Count)];
                            Function.Call(Hash.TRIGGER_MUSIC_EVENT, randomscore);
                            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "BKR_GUNRUN_VAN");

                            Game.Player.Character.FreezePosition = true;
                            Game.FadeScreenOut(600);
                            Wait(3000);
                            BunkerDoorSound2.Play();
                            // This is the same outside point as the exit teleport above, about 3.6
                            // units from the door trigger.
                            Game.Player.Character.Position = new Vector3(-3154.886f, 1376.838f, 17.12437f);
                            Wait(3000);
                            Game.Player.Character.FreezePosition = false;
                            Game.FadeScreenIn(300);
                            Function.Call(Hash.CLEAR_ALL_HELP_MESSAGES);

                            ComputerMenu.CloseAllMenus();

                            Random randommission1 = new Random();
                            randommission = SmallBagMissions[randommission1.Next(SmallBagMissions.Count)];
                            // Next(1, 5) leaves out its upper bound, so the number is 1, 2, 3 or
                            // 4.
                            SmallBagMissionChoice = randommission1.Next(1, 5);

                            missionProgress = missionState.BusinessSetupDone;
                        }
                    }
                    else if (StockIsFull)
                    {
                        // With full stock, only a notice is shown and the state returns to
                        // BusinessSetupDone, so no mission starts.
                        UI.Notify("Sorry Your Stock is Full Sell It First Before Sourceing More");
                        missionProgress = missionState.BusinessSetupDone;
                    }
                    break;
                // Entered when a sale is chosen. It does the same stand-up, music and exit
                // teleport as SmallBag1, with no stock check and a 2-second wait after the move.
                // Next(1, 3) then picks sell mission 1 or 2.
                case missionState.SmallBagSell:
                    
                    Prop[] OfficeChairs3 = World.GetNearbyProps(new Vector3(908.0344f, -3207.602f, -97.18794f), 10f, RequestModel(1840382115));

                    foreach (Prop OfficeChair in OfficeChairs3)
                    {
                        OfficeChair.FreezePosition = false;
                        OfficeChair.HasCollision = false;
                        LoadDict("anim@amb@clubhouse@boss@male@");
                        LoadDict("anim@amb@clubhouse@boss@male@");
                        Wait(50);
                        Computer = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 908.7344f, -3207.2603f, -97.5794f, 0f, 0f, 25.0961f, 2);

                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, Computer, LoadDict("anim@amb@clubhouse@boss@male@"), "exit", 1f, -1f, 3341, 16, 1148846080, 0);
                        Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, OfficeChair, Computer, "exit_chair", LoadDict("anim@amb@clubhouse@boss@male@"), 1f, -1f, 0, 1148846080);
                        Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, OfficeChair);

                        Wait(4000);
                        OfficeChair.HasCollision = true;
                        IsAtComputer = false;
                        SourceMenuIsOpen = false;
                        Game.Player.Character.Task.ClearAll();
                        Computerswitch = 0;

                        Random rnd = new Random();
                        randomscore = Scores[rnd.Next(Scores.Count)];
                        Function.Call(Hash.TRIGGER_MUSIC_EVENT, randomscore);
                        Function.Call(Hash.TRIGGER_MUSIC_EVENT, "BKR_GUNRUN_VAN");

                        Game.Player.Character.FreezePosition = true;
                        Game.FadeScreenOut(600);
                        Wait(3000);
                        BunkerDoorSound2.Play();
                        Game.Player.Character.Position = new Vector3(-3154.886f, 1376.838f, 17.12437f);
                        Wait(2000);
                        Game.Player.Character.FreezePosition = false;
                        Game.FadeScreenIn(300);
                        Function.Call(Hash.CLEAR_ALL_HELP_MESSAGES);

                        ComputerMenu.CloseAllMenus();

                        Random randommission1 = new Random();
                        randomsellmission = SmallBagSellMissions[randommission1.Next(SmallBagSellMissions.Count)];
                        SmallBagSellMissionChoice = randommission1.Next(1, 3);

                        missionProgress = missionState.BusinessSetupDone;
                    }
                    break;
            }

            // Turns a chosen number into the matching start state and clears it to 0, so each
            // choice is applied once; 0 matches no case. It runs after the missionProgress switch,
            // so a choice made there takes effect on the same tick.
            switch (SmallBagMissionChoice)
            {
                case 1:
                    SmallBagProgress = SmallBagState.SmallBagMissionStart1;
                    SmallBagMissionChoice = 0;
                    break;
                case 2:
                    SmallBagProgress = SmallBagState.SmallBagMissionStart2;
                    SmallBagMissionChoice = 0;
                    break;
                case 3:
                    SmallBagProgress = SmallBagState.SmallBagMissionStart3;
                    SmallBagMissionChoice = 0;
                    break;
                case 4:
                    SmallBagProgress = SmallBagState.SmallBagMissionStart4;
                    SmallBagMissionChoice = 0;
                    break;
                case 5:
                    SmallBagProgress = SmallBagState.SmallBagMissionStart5;
                    SmallBagMissionChoice = 0;
                    break;
            }

            // Same dispatch for the sell missions.
            switch (SmallBagSellMissionChoice)
            {
                case 1:
                    SmallBagProgress = SmallBagState.SellMissionStart1;
                    SmallBagSellMissionChoice = 0;
                    break;
                case 2:
                    SmallBagProgress = SmallBagState.SellMissionStart2;
                    SmallBagSellMissionChoice = 0;
                    break;
                case 3:
                    SmallBagProgress = SmallBagState.SellMissionStart3;
                    SmallBagSellMissionChoice = 0;
                    break;
            }

            // Each value is one step of a source or sell mission. A step does its work when its
            // condition holds and then sets the next value. NotStarted, and any value not listed,
            // does nothing.
            switch (SmallBagProgress)
            {
                // VoiceLineIsPlaying makes the first line and Franklin's spawn happen once per
                // mission. The 19-second wait runs on every tick spent in this state. The state
                // moves on only once AlexVL_MR2 reports its load complete; then the flag is
                // cleared and the police station blip is created.
                case SmallBagState.SmallBagMissionStart1:
                    if (!VoiceLineIsPlaying)
                    {
                        Franklin_Ped();
                        AlexVL_MR1.Play();
                        VoiceLineIsPlaying = true;
                    }
                    Wait(19000);
                    AlexVL_MR2.Play();
                    if (AlexVL_MR2.IsLoadCompleted)
                    {
                        VoiceLineIsPlaying = false;
                        missionBlip = World.CreateBlip(new Vector3(433.8931f, -982.0432f, 30.70945f));
                        // DuffelBagMissionDeliver marks this as a duffel bag delivery.
                        // SmallBagMissionDelivery uses it to pick its voice line and subtitle.
                        DuffelBagMissionDeliver = true;
                        SmallBagProgress = SmallBagState.SmallBagMission1;
                    }
                    break;
                case SmallBagState.SmallBagMission1:
                    UI.ShowSubtitle("Go To The ~y~Mission Row Police Station~w~");
                    if (Game.Player.Character.Position.DistanceTo(missionBlip.Position) < 30f)
                    {
                        UI.ShowSubtitle("Wait For ~b~Jim~w~");
                    }
                    // Both the player and Franklin must be within 30 units of the blip. The second
                    // subtitle replaces the first while only the player is close.
                    if (Franklin.Position.DistanceTo(missionBlip.Position) < 30f && Game.Player.Character.Position.DistanceTo(missionBlip.Position) < 30f)
                    {
                        AlexVL_MR3.Play();
                        BusinessTrack2();
                        missionBlip.Remove();
                        SmallBagProgress = SmallBagState.SmallBagMission1_MR1;
                    }                    
                    break;
                case SmallBagState.SmallBagMission1_MR1:
                    Random rnd = new Random();
                    // A position from BagPositions is drawn at random on each tick, but the pickup
                    // is created only while DuffelBagSmall is null, so the first draw decides
                    // where it lands.
                    randomlocation1_1 = BagPositions[rnd.Next(BagPositions.Count)];

                    if (DuffelBagSmall == null)
                    {
                        DuffelBagSmall = World.CreatePickup(PickupType.CustomScript, randomlocation1_1, RequestModel("bkr_prop_duffel_bag_01a"), 0);
                    }

                    // Seven cop peds are spawned at fixed points around the station, and each one
                    // that is created is added to pedList.
                    Ped Cop1 = World.CreatePed(PedHash.Cop01SMY, new Vector3(437.5323f, -979.3171f, 30.68959f));
                    if (Cop1 != null)
                        pedList.Add(Cop1);

                    Ped Cop2 = World.CreatePed(PedHash.Cop01SMY, new Vector3(441.4175f, -977.3868f, 30.68959f));
                    if (Cop2 != null)
                        pedList.Add(Cop2);

                    Ped Cop3 = World.CreatePed(PedHash.Cop01SMY, new Vector3(450.4561f, -974.9725f, 30.68959f));
                    if (Cop3 != null)
                        pedList.Add(Cop3);

                    Ped Cop4 = World.CreatePed(PedHash.Cop01SMY, new Vector3(457.6046f, -990.9769f, 30.68958f));
                    if (Cop4 != null)
                        pedList.Add(Cop4);

                    Ped Cop5 = World.CreatePed(PedHash.Cop01SMY, new Vector3(438.6898f, -991.9312f, 30.6896f));
                    if (Cop5 != null)
                        pedList.Add(Cop5);

                    Ped Cop6 = World.CreatePed(PedHash.Cop01SMY, new Vector3(463.7006f, -988.978f, 24.91492f));
                    if (Cop6 != null)
                        pedList.Add(Cop6);

                    Ped Cop7 = World.CreatePed(PedHash.Cop01SMY, new Vector3(464.4049f, -1008.46f, 25.56139f));
                    if (Cop7 != null)
                        pedList.Add(Cop7);

                    // The step moves on only when pedList holds exactly seven, so the list must be
                    // empty on entry for the count to match. If it does not match, the state stays
                    // and the next tick spawns seven more.
                    if (pedList.Count == 7)
                    {
                        TaskEnemyPeds();
                        ArmEnemyPeds();
                        // Here the enemy group is set to Neutral toward the player's group. The
                        // apartment mission sets Hate instead.
                        World.SetRelationshipBetweenGroups(Relationship.Neutral, enemieteam, playersTeam);
                        SmallBagProgress = SmallBagState.SmallBagMission1_MR2;
                    }
                    break;
                case SmallBagState.SmallBagMission1_MR2:
                    UI.ShowSubtitle("Find The ~g~DuffelBag~w~");

                    // CheckPickups runs on every tick until it moves the mission on from this
                    // step.
                    CheckPickups();
                    break;
                // The first line's Play is called on every tick until it reports its load done.
                // Then Michael and Trevor are spawned, the apartment blip is created, and
                // BriefcaseMissionDeliver is set, which makes the delivery step use the briefcase
                // line.
                case SmallBagState.SmallBagMissionStart2:
                    AlexVL_APT1.Play();
                    if (AlexVL_APT1.IsLoadCompleted)
                    {
                        Michael_Ped();
                        Trevor_Ped();
                        missionBlip = World.CreateBlip(new Vector3(-1027.713f, -919.7283f, 5.041228f));
                        BriefcaseMissionDeliver = true;
                        SmallBagProgress = SmallBagState.SmallBagMission2;
                    }
                    break;
                case SmallBagState.SmallBagMission2:
                    UI.ShowSubtitle("Go To The ~y~Apartment~w~");
                    // Within 1 unit of the apartment door, the blip is hidden with alpha 0 but
                    // kept. The door clip plays for 3 seconds under a fixed camera. Behind a fade,
                    // the player and the two crew peds are moved to the interior, where the duffel
                    // bag prop and seven enemies are placed.
                    if (Game.Player.Character.Position.DistanceTo(missionBlip.Position) < 1f)
                    {
                        missionBlip.Alpha = 0;
                        BusinessTrack3();
                        LoadDict("anim@apt_trans@hinge_l_action");
                        LoadDict("anim@apt_trans@hinge_l_action");
                        Wait(50);
                        Camera DoorSmashCam = World.CreateCamera(new Vector3(-1029.463f, -920.4161f, 5.527922f), new Vector3(-12.585561f, 0f, -41.52838f + 360f), 50f);
                        World.RenderingCamera = DoorSmashCam;
                        // The scene is placed at the door with its own heading, and only the
                        // player is tasked into it. After 3 seconds the task is cleared.
                        DoorSmash = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, -1026.585f, -921.4126f, 5.041232f, 0f, 0f, 31.50644f, 2);
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DoorSmash, LoadDict("anim@apt_trans@hinge_l_action"), "player_exit", 1f, -1f, 3341, 16, 1148846080, 0);
                        Wait(3000);
                        Game.Player.Character.Task.ClearAll();
                        Game.Player.Character.FreezePosition = true;
                        Game.FadeScreenOut(600);
                        Wait(3000);
                        World.RenderingCamera = null;
                        
                        Game.Player.Character.Position = new Vector3(578.6234f, 4735.257f, -59.19624f);
                        Michael.Position = new Vector3(580.0509f, 4736.72f, -59.19624f);
                        Trevor.Position = new Vector3(578.3913f, 4737.293f, -59.19624f);

                        DuffelBagSmallMission02 = World.CreateProp(RequestModel("ch_prop_ch_duffelbag_01x"), new Vector3(582.1756f, 4753.213f, -60.1914f), new Vector3(0f, 0f, 65.0702f), false, false);

                        Wait(2000);
                        Game.Player.Character.FreezePosition = false;
                        Game.FadeScreenIn(300);
                        Function.Call(Hash.CLEAR_ALL_HELP_MESSAGES);
                        Ped EnemyPed8 = World.CreatePed((PedHash)(-236444766), new Vector3(575.3533f, 4745.254f, -59.19621f));
                        if (EnemyPed8 != null)
                            pedList.Add(EnemyPed8);

                        Ped EnemyPed9 = World.CreatePed((PedHash)(-39239064), new Vector3(571.43f, 4750.247f, -59.19621f));
                        if (EnemyPed9 != null)
                            pedList.Add(EnemyPed9);

                        Ped EnemyPed10 = World.CreatePed((PedHash)(-39239064), new Vector3(576.899f, 4752.4f, -59.19621f));
                        if (EnemyPed10 != null)
                            pedList.Add(EnemyPed10);

                        Ped EnemyPed11 = World.CreatePed((PedHash)(-39239064), new Vector3(583.6706f, 4749.577f, -59.19623f));
                        if (EnemyPed11 != null)
                            pedList.Add(EnemyPed11);

                        Ped EnemyPed12 = World.CreatePed((PedHash)(-984709238), new Vector3(579.4493f, 4752.133f, -59.11192f));
                        if (EnemyPed12 != null)
                            pedList.Add(EnemyPed12);

                        Ped EnemyPed13 = World.CreatePed((PedHash)(-984709238), new Vector3(579.9946f, 4745.469f, -59.19622f));
                        if (EnemyPed13 != null)
                            pedList.Add(EnemyPed13);

                        Ped EnemyPed14 = World.CreatePed((PedHash)(-984709238), new Vector3(576.3782f, 4748.36f, -59.19622f));
                        if (EnemyPed14 != null)
                            pedList.Add(EnemyPed14);

                        // As at the police station, the move on needs pedList to hold exactly
                        // seven peds. The voice line, tasks, arms and Hate relationship are set at
                        // that point.
                        if (pedList.Count == 7)
                        {
                            AlexVL_APT2.Play();
                            TaskEnemyPeds();
                            ArmEnemyPeds();
                            World.SetRelationshipBetweenGroups(Relationship.Hate, enemieteam, playersTeam);
                            SmallBagProgress = SmallBagState.SmallBagMission2_APT1;
                        }
                    }
                    break;
                case SmallBagState.SmallBagMission2_APT1:
                    UI.ShowSubtitle("Find The ~g~DuffelBag~w~");


                    // Within 1 unit of the bag, Context starts a loot sequence of four scenes on
                    // the same spot. It runs enter for 2 seconds, two loop passes of 5 seconds
                    // each with a cash pile attached to each hand, then exit for 3 seconds after
                    // the cash is deleted. The whole sequence takes about 15 seconds.
                    if (Game.Player.Character.Position.DistanceTo(new Vector3(582.6586f, 4753.096f, -59.14788f)) < 1f)
                    {
                        if (Game.GameTime > lastHelpTime + helpInterval)
                        {
                            lastHelpTime = Game.GameTime;
                            DisplayHelpText("Press ~INPUT_CONTEXT~ to ~g~Loot~w~ The ~g~DuffelBag~w~");

                        }
                        if (Game.IsControlJustPressed(2, GTA.Control.Context))
                        {
                            Function.Call(Hash.DISPLAY_RADAR, false);
                            Camera LootBriefcaseCam = World.CreateCamera(new Vector3(581.4304f, 4752.4f, -60.00336f), new Vector3(12.585561f, 0f, -51.80779f + 360f), 50f);
                            World.RenderingCamera = LootBriefcaseCam;
                            LoadDict("anim@heists@money_grab@briefcase");
                            LoadDict("anim@heists@money_grab@briefcase");

                            Wait(50);
                            // A briefcase prop is created at the player and driven by the scenes'
                            // case clips. It is deleted at the end of the sequence.
                            Briefcase01 = World.CreateProp(RequestModel("hei_p_attache_case_01b_s"), Game.Player.Character.Position, false, false);
                            BriefcaseMoneyGrab = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 582.089f, 4753.3203f, -60.14719f, 0f, 0f, 270.7633f, 2);

                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, BriefcaseMoneyGrab, LoadDict("anim@heists@money_grab@briefcase"), "enter", 1f, -1f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Briefcase01, BriefcaseMoneyGrab, "enter_case", LoadDict("anim@heists@money_grab@briefcase"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Briefcase01);

                            Wait(2000);
                            BriefcaseMoneyGrab = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 582.089f, 4753.3203f, -60.14719f, 0f, 0f, 270.7633f, 2);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, BriefcaseMoneyGrab, LoadDict("anim@heists@money_grab@briefcase"), "loop", 1f, -1f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Briefcase01, BriefcaseMoneyGrab, "loop_case", LoadDict("anim@heists@money_grab@briefcase"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Briefcase01);
                            Cash01 = World.CreateProp(RequestModel("hei_prop_heist_cash_pile"), Game.Player.Character.Position, false, false);

                            Cash01.FreezePosition = true;
                            Cash01.HasCollision = false;
                            Cash01.IsInvincible = true;
                            // The cash props are marked as no longer needed straight away, but
                            // they stay in Cash01 and Cash02 and are deleted after the second
                            // loop.
                            Cash01.MarkAsNoLongerNeeded();
                            Cash01.Position = Game.Player.Character.GetBoneCoord(Bone.SKEL_L_Hand);
                            // Attaching to the left IK hand bone with a small offset makes the
                            // pile follow the hand through the loop clips. Cash02 uses the right
                            // hand.
                            Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, Cash01, Game.Player.Character, Game.Player.Character.GetBoneIndex(Bone.IK_L_Hand), 0.1f, 0f, 0.04f, 0f, 0f, 0f, false, false, false, false, 2, true);

                            Cash02 = World.CreateProp(RequestModel("hei_prop_heist_cash_pile"), Game.Player.Character.Position, false, false);

                            Cash02.FreezePosition = true;
                            Cash02.HasCollision = false;
                            Cash02.IsInvincible = true;
                            Cash02.MarkAsNoLongerNeeded();
                            Cash02.Position = Game.Player.Character.GetBoneCoord(Bone.SKEL_R_Hand);
                            Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, Cash02, Game.Player.Character, Game.Player.Character.GetBoneIndex(Bone.IK_R_Hand), 0.1f, 0f, -0.1f, 0f, 0f, 0f, false, false, false, false, 2, true);

                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cash01, BriefcaseMoneyGrab, "loop_cash", LoadDict("anim@heists@money_grab@briefcase"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Cash01);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cash02, BriefcaseMoneyGrab, "loop_cash", LoadDict("anim@heists@money_grab@briefcase"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Cash02);
                            Wait(5000);

                            // Each loop pass creates a new scene at the same spot and restarts the
                            // player, case and cash clips in it.
                            BriefcaseMoneyGrab = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 582.089f, 4753.3203f, -60.14719f, 0f, 0f, 270.7633f, 2);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, BriefcaseMoneyGrab, LoadDict("anim@heists@money_grab@briefcase"), "loop", 1f, -1f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Briefcase01, BriefcaseMoneyGrab, "loop_case", LoadDict("anim@heists@money_grab@briefcase"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Briefcase01);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cash01, BriefcaseMoneyGrab, "loop_cash", LoadDict("anim@heists@money_grab@briefcase"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Cash01);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cash02, BriefcaseMoneyGrab, "loop_cash", LoadDict("anim@heists@money_grab@briefcase"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Cash02);
                            Wait(5000);

                            BriefcaseMoneyGrab = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 582.089f, 4753.3203f, -60.14719f, 0f, 0f, 270.7633f, 2);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, BriefcaseMoneyGrab, LoadDict("anim@heists@money_grab@briefcase"), "loop", 1f, -1f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Briefcase01, BriefcaseMoneyGrab, "loop_case", LoadDict("anim@heists@money_grab@briefcase"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Briefcase01);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cash01, BriefcaseMoneyGrab, "loop_cash", LoadDict("anim@heists@money_grab@briefcase"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Cash01);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Cash02, BriefcaseMoneyGrab, "loop_cash", LoadDict("anim@heists@money_grab@briefcase"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Cash02);
                            Wait(5000);

                            if (Cash01 != null) { Cash01.Delete(); }
                            if (Cash02 != null) { Cash02.Delete(); }

                            BriefcaseMoneyGrab = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 582.089f, 4753.3203f, -60.14719f, 0f, 0f, 270.7633f, 2);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, BriefcaseMoneyGrab, LoadDict("anim@heists@money_grab@briefcase"), "exit", 1f, -1f, 3341, 16, 1148846080, 0);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Briefcase01, BriefcaseMoneyGrab, "exit_case", LoadDict("anim@heists@money_grab@briefcase"), 1f, -1f, 0, 1148846080);
                            Function.Call(Hash.FORCE_ENTITY_AI_AND_ANIMATION_UPDATE, Briefcase01);

                            Wait(3000);
                            Function.Call(Hash.DISPLAY_RADAR, true);
                            World.RenderingCamera = null;
                            // The bag prop is handed back to the game rather than deleted. The
                            // briefcase is deleted.
                            if (DuffelBagSmallMission02 != null) { DuffelBagSmallMission02.MarkAsNoLongerNeeded(); }
                            if (Briefcase01 != null) { Briefcase01.Delete(); }
                            Game.Player.Character.Task.ClearAll();
                            // Looting sets a two-star wanted level, and the hidden blip is moved
                            // to the interior exit and shown again.
                            Game.Player.WantedLevel = 2;
                            missionBlip.Alpha = 255;
                            missionBlip.Position = new Vector3(578.6475f, 4734.444f, -59.19624f);
                            SmallBagProgress = SmallBagState.SmallBagMission2_APT2;
                        }
                    }
                    break;
                case SmallBagState.SmallBagMission2_APT2:
                    // Within 1 unit of the exit, the door clip plays again. Behind a fade, the
                    // player and crew are placed back at the apartment entrance and wanted level 2
                    // is set again. The blip is then removed and the mission goes on to delivery.
                    if (Game.Player.Character.Position.DistanceTo(missionBlip.Position) < 1f)
                    {
                        LoadDict("anim@apt_trans@hinge_l_action");
                        LoadDict("anim@apt_trans@hinge_l_action");
                        Wait(50);
                        Camera DoorSmashCam1 = World.CreateCamera(new Vector3(580.4833f, 4734.168f, -58.31939f), new Vector3(-12.585561f, 0f, -301.8874f + 360f), 50f);
                        World.RenderingCamera = DoorSmashCam1;
                        DoorSmash = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 578.7554f, 4736.19f, -59.19621f, 0f, 0f, 183.3036f, 2);
                        Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, DoorSmash, LoadDict("anim@apt_trans@hinge_l_action"), "player_exit", 1f, -1f, 3341, 16, 1148846080, 0);
                        Wait(3000);
                        Game.Player.Character.Task.ClearAll();
                        Game.Player.Character.FreezePosition = true;
                        Game.FadeScreenOut(600);
                        Wait(3000);
                        World.RenderingCamera = null;
                        Game.Player.WantedLevel = 2;
                        Game.Player.Character.Position = new Vector3(-1026.51f, -921.1795f, 5.041228f);
                        Michael.Position = new Vector3(-1025.776f, -919.2131f, 5.041232f);
                        Trevor.Position = new Vector3(-1027.865f, -921.4676f, 5.041233f);
                        Wait(2000);
                        Game.Player.Character.FreezePosition = false;
                        Game.FadeScreenIn(300);
                        Function.Call(Hash.CLEAR_ALL_HELP_MESSAGES);
                        
                        missionBlip.Remove();
                        SmallBagProgress = SmallBagState.SmallBagMissionDelivery;
                    }
                    break;
                // Same load check as the apartment start. Once the line is ready, the clubhouse
                // blip is created, and DuffelBagMissionDeliver selects the duffel bag delivery
                // line later.
                case SmallBagState.SmallBagMissionStart3:
                    AlexVL_IAA1.Play();
                    if (AlexVL_IAA1.IsLoadCompleted)
                    {
                        missionBlip = World.CreateBlip(new Vector3(982.1607f, -103.4918f, 74.84875f));
                        DuffelBagMissionDeliver = true;
                        SmallBagProgress = SmallBagState.SmallBagMission3;
                    }
                    break;
                case SmallBagState.SmallBagMission3:
                    UI.ShowSubtitle("Go To The ~y~Biker Clubhouse~w~");
                    // Arrival at the clubhouse spawns the timetable prop and hides the blip. This
                    // tick then waits 30 seconds before the next line and step.
                    if (Game.Player.Character.Position.DistanceTo(missionBlip.Position) < 1f)
                    {
                        AlexVL_IAA2.Play();

                        timetable = World.CreateProp(RequestModel("hei_prop_hei_timetable"), new Vector3(975.2967f, -100.0393f, 74.6713f), new Vector3(0f, 0f, -136.8257f), false, false);
                        UI.ShowHelpMessage("Look For A ~g~Duffel Bag~w~");
                        missionBlip.Alpha = 0;
                        Wait(30000);
                        AlexVL_IAA3.Play();
                        SmallBagProgress = SmallBagState.SmallBagMission3_IAA1;
                    }
                    break;
                case SmallBagState.SmallBagMission3_IAA1:
                    // BusinessTrack2 is called on every tick in this step.
                    BusinessTrack2();
                    UI.ShowSubtitle("Look For The ~y~TimeTable~w~");

                    if (Game.Player.Character.Position.DistanceTo(new Vector3(974.6563f, -100.5716f, 74.87013f)) < 1f)
                    {
                        if (Game.GameTime > lastHelpTime + helpInterval)
                        {
                            lastHelpTime = Game.GameTime;
                            DisplayHelpText("Press~INPUT_CONTEXT~ to Steal The ~g~Duffel Bag~w~ ~y~Time Table~w~");

                        }

                        // Context hides the HUD and radar and plays the pickup clip on the player.
                        // The timetable is attached to the right-hand PH bone and given its own
                        // clip. After 4 seconds the view and HUD come back, the prop is deleted,
                        // and the blip moves to the facility and is shown again.
                        if (Game.IsControlJustPressed(2, GTA.Control.Context))
                        {
                            Function.Call(Hash.DISPLAY_RADAR, false);
                            Function.Call(Hash.DISPLAY_HUD, false);
                            Camera TimeTableStealCam = World.CreateCamera(new Vector3(976.3844f, -99.66075f, 75.02103f), new Vector3(-12.585561f, 0f, -266.3042f + 360f), 50f);
                            World.RenderingCamera = TimeTableStealCam;
                            LoadDict("anim@heists@prison_heiststation@");
                            LoadDict("anim@heists@prison_heiststation@");

                            TimeTableSteal = Function.Call<int>(Hash.CREATE_SYNCHRONIZED_SCENE, 976.0779f, -98.8777f, 73.75013f, 0f, 0f, 0.2975f, 2);
                            Function.Call(Hash.TASK_SYNCHRONIZED_SCENE, Game.Player.Character, TimeTableSteal, LoadDict("anim@heists@prison_heiststation@"), "pickup_bus_schedule", 12000f, -2f, 128, 0, 1148846080, 0);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, Game.Player.Character, TimeTableSteal, "pickup_bus_schedule", LoadDict("anim@heists@prison_heiststation@"), 12000f, -2f, -2f, Game.Player.Character.Heading, 1148846080, 0);
                            Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, timetable, Game.Player.Character, Game.Player.Character.GetBoneIndex(Bone.PH_R_Hand), 0f, 0f, 0f, 0f, 0f, 0f, false, false, false, false, 2, true);
                            Function.Call(Hash.PLAY_SYNCHRONIZED_ENTITY_ANIM, timetable, TimeTableSteal, "pickup_bus_schedule_schedule", LoadDict("anim@heists@prison_heiststation@"), 1000f, -1f, 0, 1148846080);
                            Function.Call(Hash.CLEAR_ALL_HELP_MESSAGES);

                            Wait(4000);
                            AlexVL_IAA4.Play();
                            Game.Player.Character.Task.ClearAll();
                            World.RenderingCamera = null;
                            Function.Call(Hash.DISPLAY_HUD, true);
                            Function.Call(Hash.DISPLAY_RADAR, true);
                            if (timetable != null) { timetable.Delete(); }
                            missionBlip.Alpha = 255;
                            missionBlip.Position = new Vector3(2176.852f, 2903.441f, 46.46719f);
                            SmallBagProgress = SmallBagState.SmallBagMission3_IAA2;
                        }
                    }
                    break;
                case SmallBagState.SmallBagMission3_IAA2:
                    UI.ShowSubtitle("Go To The ~y~IAA Facility~w~");

                    // Two distance bands apply here. Within 1000 units, the next line plays once,
                    // guarded by VoiceLineIsPlaying.
                    if (Game.Player.Character.Position.DistanceTo(missionBlip.Position) < 1000)
                    {
                        if (!VoiceLineIsPlaying)
                        {
                            AlexVL_IAA5.Play();
                            VoiceLineIsPlaying = true;
                        }
                    }

                    // Within 100 units, the flag is cleared and the fight is set up in one tick.
                    // The bag pickup gets its own green blip, and sixteen enemies are spawned: one
                    // each at ped1pos, ped2pos and ped3pos, seven more around ped2pos and six
                    // around ped3pos.
                    if (Game.Player.Character.Position.DistanceTo(missionBlip.Position) < 100)
                    {
                        VoiceLineIsPlaying = false;

                        BusinessTrack3();
                        if (DuffelBagSmall == null)
                        {
                            DuffelBagSmall = World.CreatePickup(PickupType.CustomScript, new Vector3(2046.7714f, 2947.3835f, 56.6523f), new Model("prop_cs_duffel_01b"), 0);
                        }
                        if (DuffelBagSmall != null)
                        {
                            DuffelBagSmallBlip = World.CreateBlip(DuffelBagSmall.Position);
                            DuffelBagSmallBlip.Sprite = (BlipSprite)586;
                            DuffelBagSmallBlip.Color = BlipColor.Green;
                            DuffelBagSmallBlip.Name = "Duffel Bag";
                        }

                        Ped EnemyPed1 = World.CreatePed((PedHash)788443093, ped1pos);
                        if (EnemyPed1 != null)
                            pedList.Add(EnemyPed1);

                        Ped EnemyPed2 = World.CreatePed((PedHash)579932932, ped2pos);
                        if (EnemyPed2 != null)
                            pedList.Add(EnemyPed2);

                        Ped EnemyPed3 = World.CreatePed((PedHash)(-245247470), ped3pos);
                        if (EnemyPed3 != null)
                            pedList.Add(EnemyPed3);

                        // Around(5f) returns a random point offset from ped2pos by 5 units, so the
                        // extra peds are spread around the fixed point rather than stacked on it.
                        Ped EnemyPed4 = World.CreatePed((PedHash)788443093, ped2pos.Around(5f));
                        if (EnemyPed4 != null)
                            pedList.Add(EnemyPed4);

                        Ped EnemyPed5 = World.CreatePed((PedHash)788443093, ped2pos.Around(5f));
                        if (EnemyPed5 != null)
                            pedList.Add(EnemyPed5);

                        Ped EnemyPed6 = World.CreatePed((PedHash)788443093, ped2pos.Around(5f));
                        if (EnemyPed6 != null)
                            pedList.Add(EnemyPed6);

                        Ped EnemyPed7 = World.CreatePed((PedHash)788443093, ped2pos.Around(5f));
                        if (EnemyPed7 != null)
                            pedList.Add(EnemyPed7);

                        Ped EnemyPed8 = World.CreatePed((PedHash)788443093, ped2pos.Around(5f));
                        if (EnemyPed8 != null)
                            pedList.Add(EnemyPed8);

                        Ped EnemyPed9 = World.CreatePed((PedHash)788443093, ped2pos.Around(5f));
                        if (EnemyPed9 != null)
                            pedList.Add(EnemyPed9);

                        Ped EnemyPed10 = World.CreatePed((PedHash)788443093, ped2pos.Around(5f));
                        if (EnemyPed10 != null)
                            pedList.Add(EnemyPed10);

                        Ped EnemyPed11 = World.CreatePed((PedHash)788443093, ped3pos.Around(5f));
                        if (EnemyPed11 != null)
                            pedList.Add(EnemyPed11);

                        Ped EnemyPed12 = World.CreatePed((PedHash)788443093, ped3pos.Around(5f));
                        if (EnemyPed12 != null)
                            pedList.Add(EnemyPed12);

                        Ped EnemyPed13 = World.CreatePed((PedHash)788443093, ped3pos.Around(5f));
                        if (EnemyPed13 != null)
                            pedList.Add(EnemyPed13);

                        Ped EnemyPed14 = World.CreatePed((PedHash)788443093, ped3pos.Around(5f));
                        if (EnemyPed14 != null)
                            pedList.Add(EnemyPed14);

                        Ped EnemyPed15 = World.CreatePed((PedHash)788443093, ped3pos.Around(5f));
                        if (EnemyPed15 != null)
                            pedList.Add(EnemyPed15);

                        Ped EnemyPed16 = World.CreatePed((PedHash)788443093, ped3pos.Around(5f));
                        if (EnemyPed16 != null)
                            pedList.Add(EnemyPed16);

                        TaskEnemyPeds();
                        ArmEnemyPeds();
                        AlexVL_IAA6.Play();
                        SmallBagProgress = SmallBagState.SmallBagMission3_IAA3;
                    }
                    break;
                case SmallBagState.SmallBagMission3_IAA3:
                    UI.ShowSubtitle("Get The ~g~Duffel Bag~w~");

                    // CheckPickups runs on every tick until the bag is collected.
                    CheckPickups();
                    break;
                case SmallBagState.SmallBagMissionStart4:
                    // DuffelBagMissionDeliver is false on entry and set true at the end of the
                    // first pass, so the blip, car and line are set up once. The same flag later
                    // picks the duffel bag delivery line.
                    if (!DuffelBagMissionDeliver)
                    {
                        if (!VoiceLineIsPlaying)
                        {
                            AlexVL_DIX1.Play();
                            VoiceLineIsPlaying = true;
                        }
                        missionBlip = World.CreateBlip(new Vector3(-1293.601f, 281.6976f, 64.78143f));
                        if (DixonsCar == null)
                        {
                            DixonsCar = World.CreateVehicle((VehicleHash)906642318, new Vector3(-3149.624f, 1380.205f, 17.26444f));
                        }
                        if (DixonsCar != null)
                        {
                            DixonsCar.Heading = 273.1768f;
                            DixonsCar.AddBlip();
                            DixonsCar.CurrentBlip.Sprite = BlipSprite.PersonalVehicleCar;
                            DixonsCar.CurrentBlip.Color = BlipColor.Blue;
                            DixonsCar.CurrentBlip.Name = "~y~Mission Vehicle~w~";
                        }
                        DuffelBagMissionDeliver = true;
                    }
                    // The step waits until the player is inside DixonsCar itself; in any other
                    // vehicle, or on foot, the subtitle repeats.
                    if (Game.Player.Character.CurrentVehicle == DixonsCar)
                    {
                        VoiceLineIsPlaying = false;
                        SmallBagProgress = SmallBagState.SmallBagMission4;
                    }
                    else if (Game.Player.Character.CurrentVehicle != DixonsCar)
                    {
                        UI.ShowSubtitle("Get In The ~b~Car~w~");
                    } 
                    break;
                case SmallBagState.SmallBagMission4:
                    UI.ShowSubtitle("Meet up with ~y~Dixon~w~ To Get The ~g~DuffelBag~w~");
                    // Reaching the meeting point within 1 unit while in DixonsCar requests
                    // dixn_intro and hands over to cutscene case 3. Because case 3 sets
                    // cutsceneswitch back to -1 after a single pass, staying at the point sets it
                    // to 3 again on every tick until the cutscene has loaded and run.
                    if (Game.Player.Character.CurrentVehicle == DixonsCar && DixonsCar.Position.DistanceTo(missionBlip.Position) < 1f)
                    {
                        cutsceneswitch = 3;
                        Function.Call(Hash.REQUEST_CUTSCENE, "dixn_intro");
                    }
                    break;
                case SmallBagState.SmallBagMission4_DIX1:
                    // The chase line plays once, guarded by VoiceLineIsPlaying. The flag is
                    // cleared again when the bag drops.
                    if (!VoiceLineIsPlaying)
                    {
                        AlexVL_DIX2.Play();
                        VoiceLineIsPlaying = true;
                    }
                    UI.ShowSubtitle("Stop The ~r~Duffel Bag Thief~w~ And Get The ~g~Duffel Bag Back~w~");
                    // The pickup is dropped where the bike is once the rider is no longer on it.
                    if (DuffelBagThief != null && (DuffelBagThief.Driver == null || DuffelBagThief.Driver.CurrentVehicle != DuffelBagThief))
                    {
                        AlexVL_DIX3.Play();
                        VoiceLineIsPlaying = false;
                        // The pickup is placed at the bike's position at the moment the check
                        // succeeds, and the third line plays.
                        DuffelBagSmall = World.CreatePickup(PickupType.CustomScript, DuffelBagThief.Position, RequestModel("bkr_prop_duffel_bag_01a"), 0);
                        SmallBagProgress = SmallBagState.SmallBagMission4_DIX2;
                    }
                    break;
                case SmallBagState.SmallBagMission4_DIX2:
                    // The thief's blip is removed and the bike is handed back to the game only
                    // when the pickup exists. The step always moves on to DIX3.
                    if (DuffelBagSmall != null)
                    {
                        DuffelBagThief.CurrentBlip.Remove();
                        DuffelBagThief.MarkAsNoLongerNeeded();
                    }
                    SmallBagProgress = SmallBagState.SmallBagMission4_DIX3;
                    break;
                case SmallBagState.SmallBagMission4_DIX3:
                    // CheckPickups runs on every tick until the dropped bag is collected.
                    CheckPickups();

                    UI.ShowSubtitle("Grab The ~g~Duffel Bag~w~");
                    break;
                case SmallBagState.SellMissionStart1:
                    // All of sell mission 1's setup happens in one tick: the buyer blip, the crew
                    // peds, the delivery van outside the bunker with its own blip, and a supply
                    // crate attached to the van. The crate has collision off and an offset of -1
                    // on the van's Y axis.
                    AlexVL_SellMission1_1.Play();
                    missionBlip = World.CreateBlip(new Vector3(955.1882f, -2111.483f, 30.55158f));
                    Michael_Ped();
                    Franklin_Ped();
                    Trevor_Ped();
                    if (DeliveryVehicle01 == null)
                    {
                        DeliveryVehicle01 = World.CreateVehicle((VehicleHash)(-1745203402), new Vector3(-3148.282f, 1380.841f, 17.36703f));
                    }
                    if (DeliveryVehicle01 != null)
                    {
                        DeliveryVehicle01.Heading = 278.0916f;
                        DeliveryVehicle01.AddBlip();
                        DeliveryVehicle01.CurrentBlip.Sprite = (BlipSprite)501;
                        DeliveryVehicle01.CurrentBlip.Color = BlipColor.Blue;
                        DeliveryVehicle01.CurrentBlip.Name = "Delivery Van";
                    }
                    if (SupplyCrate == null)
                    {
                        SupplyCrate = World.CreateProp(RequestModel("xm_prop_rsply_crate04a"), DeliveryVehicle01.Position, false, false);
                    }
                    if (SupplyCrate != null)
                    {
                        SupplyCrate.HasCollision = false;
                        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, SupplyCrate, DeliveryVehicle01, 0, 0f, -1f, 0f, 0f, 0f, 0f, false, false, false, false, 2, true);
                    }
                    SmallBagProgress = SmallBagState.SellMission1_VAN1;
                    break;
                case SmallBagState.SellMission1_VAN1:
                    UI.ShowSubtitle("Deliver The ~g~Duffel Bag Goods~w~ To The ~y~Buyer~w~");
                    // Within 3000 units of the buyer, three bikes are spawned around the van. Each
                    // has a chasing driver and a shooting passenger, all armed, keeping their
                    // tasks and ignoring events. DriverSpeed at the top of this method then
                    // applies to each driver.
                    if (Game.Player.Character.Position.DistanceTo(missionBlip.Position) < 3000f)
                    {
                        AlexVL_SellMission1_2.Play();
                        BusinessTrack3();
                        if (Biker01 == null)
                        {
                            Biker01 = World.CreateVehicle((VehicleHash)1873600305, DeliveryVehicle01.Position.Around(10f));
                        }
                        if (Biker01 != null)
                        {
                            Biker01.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)1330042375);
                            Biker01.Driver.Task.VehicleChase(Game.Player.Character);
                            Biker01.Driver.DrivingStyle = DrivingStyle.AvoidTrafficExtremely;
                            Biker01.Driver.AlwaysKeepTask = true;
                            Biker01.Driver.BlockPermanentEvents = true;
                            Biker01.Driver.Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);
                            Biker01.CreatePedOnSeat(VehicleSeat.Passenger, (PedHash)(-44746786));
                            Biker01.GetPedOnSeat(VehicleSeat.Passenger).Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);
                            Biker01.GetPedOnSeat(VehicleSeat.Passenger).Task.VehicleShootAtPed(Game.Player.Character);
                            Biker01.GetPedOnSeat(VehicleSeat.Passenger).AlwaysKeepTask = true;
                            Biker01.GetPedOnSeat(VehicleSeat.Passenger).BlockPermanentEvents = true;
                        }
                        if (Biker02 == null)
                        {
                            Biker02 = World.CreateVehicle((VehicleHash)1873600305, DeliveryVehicle01.Position.Around(10f));
                        }
                        if (Biker02 != null)
                        {
                            Biker02.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)1330042375);
                            Biker02.Driver.Task.VehicleChase(Game.Player.Character);
                            Biker02.Driver.DrivingStyle = DrivingStyle.AvoidTrafficExtremely;
                            Biker02.Driver.AlwaysKeepTask = true;
                            Biker02.Driver.BlockPermanentEvents = true;
                            Biker02.Driver.Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);
                            Biker02.CreatePedOnSeat(VehicleSeat.Passenger, (PedHash)(-44746786));
                            Biker02.GetPedOnSeat(VehicleSeat.Passenger).Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);
                            Biker02.GetPedOnSeat(VehicleSeat.Passenger).Task.VehicleShootAtPed(Game.Player.Character);
                            Biker02.GetPedOnSeat(VehicleSeat.Passenger).AlwaysKeepTask = true;
                            Biker02.GetPedOnSeat(VehicleSeat.Passenger).BlockPermanentEvents = true;
                        }
                        if (Biker03 == null)
                        {
                            Biker03 = World.CreateVehicle((VehicleHash)1873600305, DeliveryVehicle01.Position.Around(10f));
                        }
                        if (Biker03 != null)
                        {
                            Biker03.CreatePedOnSeat(VehicleSeat.Driver, (PedHash)1330042375);
                            Biker03.Driver.Task.VehicleChase(Game.Player.Character);
                            Biker03.Driver.DrivingStyle = DrivingStyle.AvoidTrafficExtremely;
                            Biker03.Driver.AlwaysKeepTask = true;
                            Biker03.Driver.BlockPermanentEvents = true;
                            Biker03.Driver.Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);
                            Biker03.CreatePedOnSeat(VehicleSeat.Passenger, (PedHash)(-44746786));
                            Biker03.GetPedOnSeat(VehicleSeat.Passenger).Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);
                            Biker03.GetPedOnSeat(VehicleSeat.Passenger).Task.VehicleShootAtPed(Game.Player.Character);
                            Biker03.GetPedOnSeat(VehicleSeat.Passenger).AlwaysKeepTask = true;
                            Biker03.GetPedOnSeat(VehicleSeat.Passenger).BlockPermanentEvents = true;
                        }
                        SmallBagProgress = SmallBagState.SellMission1_VAN2;
                    }
                    break;
                case SmallBagState.SellMission1_VAN2:
                    UI.ShowSubtitle("Deliver The ~g~Duffel Bag Goods~w~ To The ~y~Buyer~w~");
                    // Arriving within 5 units while in DeliveryVehicle01 switches to a fixed
                    // camera and places the van at the drop point. Tasks are cleared at once on
                    // the player and crew, and both back doors are opened.
                    if (Game.Player.Character.CurrentVehicle == DeliveryVehicle01 && Game.Player.Character.Position.DistanceTo(missionBlip.Position) < 5f)
                    {
                        AlexVL_SellMission1_3.Play();

                        Camera SellCam1 = World.CreateCamera(new Vector3(946.3943f, -2112.389f, 31.34002f), new Vector3(-18.585562f, 0f, 265.8344f), 50f);
                        World.RenderingCamera = SellCam1;

                        DeliveryVehicle01.Position = new Vector3(953.6644f, -2113.013f, 30.55158f);
                        DeliveryVehicle01.Heading = 268.8533f;

                        Game.Player.Character.Task.ClearAllImmediately();
                        Michael.Task.ClearAllImmediately();
                        Franklin.Task.ClearAllImmediately();
                        Trevor.Task.ClearAllImmediately();

                        DeliveryVehicle01.OpenDoor(VehicleDoor.BackLeftDoor, true, false);
                        DeliveryVehicle01.OpenDoor(VehicleDoor.BackRightDoor, true, false);

                        SmallBagProgress = SmallBagState.SellMission1_VAN_Delivered;
                    }
                    break;
                case SmallBagState.SellMission1_VAN_Delivered:
                    // The step waits until both back doors report open. It then removes the crew,
                    // shows the pass screen, moves the player inside, deletes the van and crate,
                    // and pays by stock with the same $5000-per-bag rule as cutscene case 2.
                    // Unlike that path, missionProgress is not changed here.
                    if (DeliveryVehicle01.IsDoorOpen(VehicleDoor.BackLeftDoor) && DeliveryVehicle01.IsDoorOpen(VehicleDoor.BackRightDoor))
                    {
                        missionBlip.Remove();
                        if (Michael != null)
                        {
                            Michael.Delete();
                            Michael = null;
                        }
                        if (Franklin != null)
                        {
                            Franklin.Delete();
                            Franklin = null;
                        }

                        if (Trevor != null)
                        {
                            Trevor.Delete();
                            Trevor = null;
                        }
                        Run_missionPass();
                        Game.Player.Character.FreezePosition = true;
                        Game.FadeScreenOut(600);
                        Wait(3000);
                        Function.Call(Hash.TRIGGER_MUSIC_EVENT, "GTA_ONLINE_STOP_SCORE");
                        BunkerDoorSound2.Play();
                        Game.Player.Character.Position = new Vector3(890.7038f, -3245.708f, -98.27129f);
                        World.RenderingCamera = null;
                        Wait(2000);
                        Game.Player.Character.FreezePosition = false;
                        Game.FadeScreenIn(300);
                        if (DeliveryVehicle01 != null) { DeliveryVehicle01.Delete(); DeliveryVehicle01 = null; }
                        if (SupplyCrate != null) { SupplyCrate.Delete(); SupplyCrate = null; }
                        if (StockAmmount == 1) 
                        {
                            if (DuffelBag01 != null) { DuffelBag01.Delete(); }
                            Game.Player.Money += 5000;
                            StockAmmount = 0; 
                            Config.SetValue("Stock And Supply", "Stock", StockAmmount);
                            Config.Save();
                            SmallBagProgress = SmallBagState.NotStarted;
                        }
                        if (StockAmmount == 2)
                        {
                            if (DuffelBag01 != null) { DuffelBag01.Delete(); }
                            if (DuffelBag02 != null) { DuffelBag02.Delete(); }
                            Game.Player.Money += 10000;
                            StockAmmount = 0;
                            Config.SetValue("Stock And Supply", "Stock", StockAmmount);
                            Config.Save();
                            SmallBagProgress = SmallBagState.NotStarted;
                        }
                        if (StockAmmount == 3)
                        {
                            if (DuffelBag01 != null) { DuffelBag01.Delete(); }
                            if (DuffelBag02 != null) { DuffelBag02.Delete(); }
                            if (DuffelBag03 != null) { DuffelBag03.Delete(); }
                            Game.Player.Money += 15000;
                            StockAmmount = 0;
                            Config.SetValue("Stock And Supply", "Stock", StockAmmount);
                            Config.Save();
                            SmallBagProgress = SmallBagState.NotStarted;
                        }
                        if (StockAmmount == 4)
                        {
                            if (DuffelBag01 != null) { DuffelBag01.Delete(); }
                            if (DuffelBag02 != null) { DuffelBag02.Delete(); }
                            if (DuffelBag03 != null) { DuffelBag03.Delete(); }
                            if (DuffelBag04 != null) { DuffelBag04.Delete(); }
                            Game.Player.Money += 20000;
                            StockAmmount = 0;
                            Config.SetValue("Stock And Supply", "Stock", StockAmmount);
                            Config.Save();
                            SmallBagProgress = SmallBagState.NotStarted;
                        }
                        if (StockAmmount == 5)
                        {
                            if (DuffelBag01 != null) { DuffelBag01.Delete(); }
                            if (DuffelBag02 != null) { DuffelBag02.Delete(); }
                            if (DuffelBag03 != null) { DuffelBag03.Delete(); }
                            if (DuffelBag04 != null) { DuffelBag04.Delete(); }
                            if (DuffelBag05 != null) { DuffelBag05.Delete(); }
                            Game.Player.Money += 25000;
                            StockIsFull = false;
                            StockAmmount = 0;
                            Config.SetValue("Stock And Supply", "Stock", StockAmmount);
                            Config.Save();
                            SmallBagProgress = SmallBagState.NotStarted;
                        }
                    }
                    break;
                case SmallBagState.SellMissionStart2:
                    // A bag prop is created at the player and at each crew ped, then attached to
                    // the spine root bone, rotated 180 and 90 degrees. Each crew bag is created
                    // only if that ped exists. A second delivery vehicle is spawned outside the
                    // bunker with its own blip.
                    AlexVL_SellMission2_1.Play();
                    missionBlip = World.CreateBlip(new Vector3(2481.966f, 4119.693f, 38.05872f));
                    Michael_Ped();
                    Franklin_Ped();
                    Trevor_Ped();
                    if (DuffelBagDeliveryBag01 == null)
                    {
                        DuffelBagDeliveryBag01 = World.CreateProp(RequestModel("ch_p_m_bag_var02_arm_s"), Game.Player.Character.Position, false, false);
                    }
                    if (DuffelBagDeliveryBag01 != null)
                    {
                        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, DuffelBagDeliveryBag01, Game.Player.Character, Game.Player.Character.GetBoneIndex(Bone.SKEL_Spine_Root), 0f, 0f, 0f, 180f, 90f, 0f, false, false, false, false, 2, true);
                    }
                    if (Michael != null && DuffelBagDeliveryBag02 == null)
                    {
                        DuffelBagDeliveryBag02 = World.CreateProp(RequestModel("ch_p_m_bag_var02_arm_s"), Michael.Position, false, false);
                    }
                    if (DuffelBagDeliveryBag02 != null)
                    {
                        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, DuffelBagDeliveryBag02, Michael, Michael.GetBoneIndex(Bone.SKEL_Spine_Root), 0f, 0f, 0f, 180f, 90f, 0f, false, false, false, false, 2, true);
                    }
                    if (Franklin != null && DuffelBagDeliveryBag03 == null)
                    {
                        DuffelBagDeliveryBag03 = World.CreateProp(RequestModel("ch_p_m_bag_var02_arm_s"), Franklin.Position, false, false);
                    }
                    if (DuffelBagDeliveryBag03 != null)
                    {
                        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, DuffelBagDeliveryBag03, Franklin, Franklin.GetBoneIndex(Bone.SKEL_Spine_Root), 0f, 0f, 0f, 180f, 90f, 0f, false, false, false, false, 2, true);
                    }
                    if (Trevor != null && DuffelBagDeliveryBag04 == null)
                    {
                        DuffelBagDeliveryBag04 = World.CreateProp(RequestModel("ch_p_m_bag_var02_arm_s"), Trevor.Position, false, false);
                    }
                    if (DuffelBagDeliveryBag04 != null)
                    {
                        Function.Call(Hash.ATTACH_ENTITY_TO_ENTITY, DuffelBagDeliveryBag04, Trevor, Trevor.GetBoneIndex(Bone.SKEL_Spine_Root), 0f, 0f, 0f, 180f, 90f, 0f, false, false, false, false, 2, true);
                    }
                    if (DeliveryVehicle02 == null)
                    {
                        DeliveryVehicle02 = World.CreateVehicle((VehicleHash)(-1860900134), new Vector3(-3145.77f, 1379.367f, 17.92712f));
                    }
                    if (DeliveryVehicle02 != null)
                    {
                        DeliveryVehicle02.Heading = 264.9103f;
                        DeliveryVehicle02.AddBlip();
                        DeliveryVehicle02.CurrentBlip.Sprite = (BlipSprite)460;
                        DeliveryVehicle02.CurrentBlip.Color = BlipColor.Green;
                        DeliveryVehicle02.CurrentBlip.Name = "Insurgent";
                    }
                    SmallBagProgress = SmallBagState.SellMission2_BAG1;
                    break;
                case SmallBagState.SellMission2_BAG1:
                    // BusinessTrack2 runs on every tick in this step. With the player within 1
                    // unit of the buyer, the wait subtitle shows until all three crew peds are
                    // within 5 units.
                    BusinessTrack2();
                    UI.ShowSubtitle("Deliver The ~g~DuffelBag's~w~ To The ~y~Buyer~w~");
                    if (Game.Player.Character.Position.DistanceTo(missionBlip.Position) < 1f)
                    {
                        UI.ShowSubtitle("~b~Wait For The Rest Of The Team To Arrive With The Bags~w~");
                        if (Michael.Position.DistanceTo(missionBlip.Position) < 5f)
                        {
                            if (Franklin.Position.DistanceTo(missionBlip.Position) < 5f)
                            {
                                if (Trevor.Position.DistanceTo(missionBlip.Position) < 5f)
                                {
                                    // Once everyone is there, the vehicle is deleted. The four
                                    // bags are deleted only if all four exist. Cutscene case 2 is
                                    // requested with hs3f_all_drp3, and that case handles the
                                    // payout.
                                    if (DeliveryVehicle02 != null) { DeliveryVehicle02.Delete(); DeliveryVehicle02 = null; }
                                    if (DuffelBagDeliveryBag01 != null && DuffelBagDeliveryBag02 != null && DuffelBagDeliveryBag03 != null && DuffelBagDeliveryBag04 != null)
                                    {
                                        DuffelBagDeliveryBag01.Delete();
                                        DuffelBagDeliveryBag02.Delete();
                                        DuffelBagDeliveryBag03.Delete();
                                        DuffelBagDeliveryBag04.Delete();
                                        DuffelBagDeliveryBag01 = DuffelBagDeliveryBag02 = DuffelBagDeliveryBag03 = DuffelBagDeliveryBag04 = null;
                                    }
                                    cutsceneswitch = 2;
                                    Function.Call(Hash.REQUEST_CUTSCENE, "hs3f_all_drp3");
                                }
                            }
                        }
                    }
                    break;
                // Last leg of every source mission. While the player is wanted, missionProgress is
                // stored and playerwanted takes over. Otherwise the delivery line plays once,
                // chosen by which of DuffelBagMissionDeliver and BriefcaseMissionDeliver is set.
                // Clearing that flag stops the line from repeating.
                case SmallBagState.SmallBagMissionDelivery:
                    IsPlayerWanted();
                    if (IsPlayerWanted())
                    {
                        currentState = missionProgress;
                        missionProgress = missionState.playerwanted;
                    }
                    else
                    {
                        if (DuffelBagMissionDeliver && !BriefcaseMissionDeliver)
                        {
                            AlexVL_Delivery.Play();
                            UI.ShowSubtitle("Deliver The ~g~DuffelBag~w~ To The ~y~Business~w~", 7000);
                            DuffelBagMissionDeliver = false;
                        }
                        else if (!DuffelBagMissionDeliver && BriefcaseMissionDeliver)
                        {
                            AlexVL_APT3.Play();
                            UI.ShowSubtitle("Deliver The ~g~Briefcase~w~ To The ~y~Business~w~", 7000);
                            BriefcaseMissionDeliver = false;
                        }
                        // Within 3 units of the bunker door, the mission's enemies, car and crew
                        // are removed and the score is stopped. Behind a fade, the player is
                        // placed inside, then the pass screen runs and a stock bag is added.
                        if (Game.Player.Character.Position.DistanceTo(new Vector3(-3158.364f, 1376.6f, 16.73263f)) < 3f)
                        {
                            RemoveEnemyPeds();
                            if (DixonsCar != null)
                            {
                                DixonsCar.Delete();
                                DixonsCar = null;
                            }
                            if (Michael != null)
                            {
                                Michael.Delete();
                                Michael = null;
                            }
                            if (Franklin != null)
                            {
                                Franklin.Delete();
                                Franklin = null;
                            }
                            if (Trevor != null)
                            {
                                Trevor.Delete();
                                Trevor = null;
                            }
                            Function.Call(Hash.TRIGGER_MUSIC_EVENT, "GTA_ONLINE_STOP_SCORE");
                            Game.Player.Character.FreezePosition = true;
                            Game.FadeScreenOut(600);
                            Wait(3000);
                            BunkerDoorSound2.Play();
                            Game.Player.Character.Position = new Vector3(890.7038f, -3245.708f, -98.27129f);
                            Wait(2000);
                            Game.Player.Character.FreezePosition = false;
                            Game.FadeScreenIn(300);

                            Run_mission2Pass();
                            UI.Notify("Stock Added 1");

                            // The Exists flags fill the slots in order from 1 to 5. The branch
                            // whose earlier slots are all filled and whose later ones are empty
                            // places the next bag prop on the crates. With four bags present, the
                            // fifth branch places bag 5, raises StockAmmount itself and sets
                            // StockIsFull, so the count goes from 4 to 5 exactly once.
                            if (!DuffelBag1Exists && !DuffelBag2Exists && !DuffelBag3Exists && !DuffelBag4Exists && !DuffelBag5Exists)
                            {
                                DuffelBag01 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.3164f, -3202.538f, -99.0936f), new Vector3(0f, 0f, 91.6873f), false, false);
                                DuffelBag1Exists = true;
                            }
                            else if (DuffelBag1Exists && !DuffelBag2Exists && !DuffelBag3Exists && !DuffelBag4Exists && !DuffelBag5Exists)
                            {
                                DuffelBag02 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.6167f, -3202.538f, -99.1595f), new Vector3(0f, 0f, 95.5559f), false, false);
                                DuffelBag2Exists = true;
                            }
                            else if (DuffelBag1Exists && DuffelBag2Exists && !DuffelBag3Exists && !DuffelBag4Exists && !DuffelBag5Exists)
                            {
                                DuffelBag03 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.887f, -3202.508f, -99.1595f), new Vector3(0f, 0f, 95.5559f), false, false);
                                DuffelBag3Exists = true;
                            }
                            else if (DuffelBag1Exists && DuffelBag2Exists && DuffelBag3Exists && !DuffelBag4Exists && !DuffelBag5Exists)
                            {
                                DuffelBag04 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(933.1873f, -3202.478f, -99.1595f), new Vector3(0f, 0f, 95.5559f), false, false);
                                DuffelBag4Exists = true;
                            }
                            else if (DuffelBag1Exists && DuffelBag2Exists && DuffelBag3Exists && DuffelBag4Exists && !DuffelBag5Exists)
                            {
                                DuffelBag05 = World.CreateProp(RequestModel("bkr_prop_duffel_bag_01a"), new Vector3(932.3364f, -3202.948f, -99.1595f), new Vector3(0f, 0f, 97.0868f), false, false);
                                DuffelBag5Exists = true;
                                StockAmmount++;
                                Config.SetValue("Stock And Supply", "Stock", StockAmmount);
                                Config.Save();
                                StockIsFull = true;
                            }
                            // For slots 1 to 4, the count is raised here; the first delivery takes
                            // StockAmmount from 0 to 1 and shows the first bag. When StockIsFull
                            // is set, including on the delivery that just placed bag 5, the count
                            // is left as it is and the full-stock notice shows.
                            if (!StockIsFull)
                            {
                                StockAmmount++;
                                Config.SetValue("Stock And Supply", "Stock", StockAmmount);
                                Config.Save();
                            }
                            else if (DuffelBag1Exists && DuffelBag2Exists && DuffelBag3Exists && DuffelBag4Exists && DuffelBag5Exists && StockIsFull)
                            {
                                UI.Notify("Your Stock Is Full Please Sell Your Stock Before Sourceing More");

                            }

                            // Returning to NotStarted leaves the mission switches idle until a new
                            // choice is made.
                            SmallBagProgress = SmallBagState.NotStarted;
                        }
                    }
                    break;
            }
        }
    }
}
