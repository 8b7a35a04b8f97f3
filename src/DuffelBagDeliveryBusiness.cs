/*
 * Builds the core of a Script Hook V .NET script that runs a duffel-bag sourcing and selling
 * business. The constructor subscribes the tick, key and abort handlers, loads an ini file and
 * builds a NativeUI computer menu. It then fills the lists of music score names, mission ids and
 * bag drop positions. The menu handlers in SourceBagMenu talk to the rest of the class only by
 * reading StockAmmount and assigning missionProgress. SetPedOutfitCutscene records one ped's
 * clothing into CutscenePed1Comp as text, and GetPedOutfitCutscene applies that text to a ped, so
 * Set must run before Get for Get to copy anything other than the defaults.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using System.Media;
using NativeUI;

namespace DuffelBagDeliveryBusiness
{
    public partial class DuffelBagDeliveryBusiness : Script
    {

        
        /// <summary>
        /// ScriptSettings is the Script Hook V .NET reader for key/value ini files; the constructor
        /// only hands the ini path to LoadIniFile and never reads this field itself.
        /// </summary>
        public ScriptSettings Config;

        /// <summary>
        /// Being static, Speed is shared by every instance of this script class rather than held
        /// per instance.
        /// </summary>
        static float Speed;

        // Players team for friendly
        int enemieteam = World.AddRelationshipGroup("aiteam");
        /// <summary>
        /// GET_HASH_KEY returns the game's hash of the given text, so this holds the hash of the
        /// built-in "PLAYER" relationship group; it is not a new group, unlike enemieteam, which
        /// AddRelationshipGroup registers.
        /// </summary>
        int playersTeam = Function.Call<int>(Hash.GET_HASH_KEY, "PLAYER");


        //DEBUG
        bool DEBUG = false;

        bool TeamMatesExist = false;

        bool Agent14IntroCall1 = false;
        bool BusinessBought = false;
        bool Agent14IntroCall2 = false;

        bool IsAtComputer = false;

        bool IsInBed = false;

        UIText myUIText;


        Vehicle Caddy;

        // Delivery Vehicles / Peds
        Vehicle DeliveryVehicle01;
        Vehicle DeliveryVehicle02;

        // DixonsCar
        Vehicle DixonsCar;

        // Biker Vehicles & Peds
        Vehicle Biker01;
        Vehicle Biker02;
        Vehicle Biker03;

        // Duffelbag Thief Vehicle
        Vehicle DuffelBagThief;

        // Source Supply Box
        Prop SupplyCrate;

        // Source Sell Crate
        Prop Crate01;
        Prop Crate02;
        Prop Crate03;

        // Source Sell Models
        Prop DuffelBag01;
        Prop DuffelBag02;
        Prop DuffelBag03;
        Prop DuffelBag04;
        Prop DuffelBag05;

        // Player Peds
        Ped Michael;
        Ped Franklin;
        Ped Trevor;
        Ped CutscenePed1;

        //Supplying Contact
        Ped Agent14;

        // Duffelbag Small
        Pickup DuffelBagSmall;

        // Duffelbag Small Blip
        Blip DuffelBagSmallBlip;

        // BriefCase Container
        Prop Briefcase01;
        Prop DuffelBagDeliveryBag01;
        Prop DuffelBagDeliveryBag02;
        Prop DuffelBagDeliveryBag03;
        Prop DuffelBagDeliveryBag04;
        Prop DuffelBagSmallMission02;
        public Prop Cash01;
        public Prop Cash02;

        Blip missionBlip;

        Blip BunkerBlip;

        Vector3 BunkerBusinessInside = new Vector3(895.3256f, -3245.885f, -99.25323f);
        Vector3 BunkerBusinessOutside = new Vector3(-3158.48f, 1376.627f, 16.71561f);

        // Ped Positions for Cut Scene
        Vector3 ped1pos = new Vector3(2048.8987f, 2947.7434f, 57.5124f);
        Vector3 ped2pos = new Vector3(2020.0217f, 2941.6455f, 47.4635f);
        Vector3 ped3pos = new Vector3(2060.067f, 2937.7888f, 47.3128f);
        List<Ped> pedList = new List<Ped>();

        //String To Store Random XP Scores
        string randomscore;

        // List to Store Random BagPositions For End Location 1
        public List<Vector3> BagPositions = new List<Vector3>();

        //Random End Location1
        Vector3 randomlocation1_1;

        //List to Store Random Missions in
        public List<String> SmallBagSellMissions = new List<String>();

        public List<String> SmallBagMissions = new List<String>();
        

        //List to Store Random XP Scores in
        public List<String> Scores = new List<String>();

      

        //String to Store Random Buy Missions in
        string randommission;

        //String to Store Random Sell Missions in
        string randomsellmission;

        bool BedRoomBought = false;

        bool BriefcaseMissionDeliver = false;

        bool DuffelBagMissionDeliver = false;
        

        bool VoiceLineIsPlaying = false;
        
        int Computerswitch = 0;

        int BedSleepswitch = 0;

        int VoiceLineIndex = 0;
        
        int SmallBagMissionChoice = 0;
        int SmallBagSellMissionChoice = 0;

        int Introduction = 0;

        int BusinessSetup = 0;
        int DoorSmash = 0;

        int BriefcaseMoneyGrab = 0;


        bool SourceMenuIsOpen = false;

        bool cutscene = false;
        int cutsceneswitch = 0;

        bool CaddyBought = false;

        int lastHelpTime = 0;
        int helpInterval = 5000;
        bool loseCopsSubShown = false;

        bool MichaelBlip = false;
        bool FranklinBlip = false;
        bool TrevorBlip = false;

        /// <summary>
        /// Starts at 0, so in a fresh session the Sell menu reports that there is nothing to sell
        /// and resets missionProgress to BusinessSetupDone, unless StockAmmount is raised before
        /// the player chooses Sell.
        /// </summary>
        int StockAmmount = 0;
        int Computer = 0;
        int BedSleep = 0;

        /// <summary>
        /// The pool owns the root computer menu and every submenu created through AddSubMenu, so
        /// drawing and input for the whole menu tree go through this one object.
        /// </summary>
        public MenuPool ComputerMenu;
        public UIMenu DuffelBagComputer;
        public UIMenu SourceOptions;
        public UIMenu SellOptions;
        public UIMenu Stock;
        public UIMenu MenuStuff;

        bool StockIsFull = false;

        bool DuffelBag1Exists = false;
        bool DuffelBag2Exists = false;
        bool DuffelBag3Exists = false;
        bool DuffelBag4Exists = false;
        bool DuffelBag5Exists = false;


      


        // Voicelines
        SoundPlayer BunkerDoorSound1 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/BunkerDoorSound1.wav");
        /// <summary>
        /// These paths are relative, so they resolve against the game process's working directory;
        /// a missing file only surfaces when a player tries to load or play it.
        /// </summary>
        SoundPlayer BunkerDoorSound2 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/BunkerDoorSound2.wav");
        SoundPlayer PhoneRing = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/PhoneRing.wav");

        SoundPlayer Agent14IntroVL1 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/Agent14IntroVL1.wav");
        SoundPlayer Agent14IntroVL2 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/Agent14IntroVL2.wav");

        SoundPlayer AlexIntroVL1 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexIntroVL1.wav");
        SoundPlayer AlexIntroVL2 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexIntroVL2.wav");
        SoundPlayer AlexIntroVL3 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexIntroVL3.wav");
        SoundPlayer AlexIntroVL4 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexIntroVL4.wav");
        SoundPlayer AlexIntroVL5 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexIntroVL5.wav");
        SoundPlayer AlexIntroVL6 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexIntroVL6.wav");
        SoundPlayer AlexIntroVL7 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexIntroVL7.wav");

        SoundPlayer AlexVL_MR1 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_MR1.wav");
        SoundPlayer AlexVL_MR2 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_MR2.wav");
        SoundPlayer AlexVL_MR3 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_MR3.wav");
        SoundPlayer AlexVL_Delivery = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_Delivery.wav");
        SoundPlayer AlexVL_APT1 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_APT1.wav");
        SoundPlayer AlexVL_APT2 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_APT2.wav");
        SoundPlayer AlexVL_APT3 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_APT3.wav");
        SoundPlayer AlexVL_IAA1 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_IAA1.wav");
        SoundPlayer AlexVL_IAA2 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_IAA2.wav");
        SoundPlayer AlexVL_IAA3 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_IAA3.wav");
        SoundPlayer AlexVL_IAA4 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_IAA4.wav");
        SoundPlayer AlexVL_IAA5 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_IAA5.wav");
        SoundPlayer AlexVL_IAA6 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_IAA6.wav");
        SoundPlayer AlexVL_DIX1 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_DIX1.wav");
        SoundPlayer AlexVL_DIX2 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_DIX2.wav");
        SoundPlayer AlexVL_DIX3 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_DIX3.wav");

        SoundPlayer AlexVL_SellMission1_1 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_SellMission1_1.wav");
        SoundPlayer AlexVL_SellMission1_2 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_SellMission1_2.wav");
        SoundPlayer AlexVL_SellMission1_3 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_SellMission1_3.wav");

        SoundPlayer AlexVL_SellMission2_1 = new SoundPlayer("./scripts/DuffelBagDeliveryAssets/AlexVL_SellMission2_1.wav");

         // Mission progress state
        missionState currentState = missionState.playerwanted;
        /// <summary>
        /// Neither missionProgress nor SmallBagProgress has an initializer, so each starts at
        /// whichever enum member has the value 0, while currentState is set explicitly to
        /// playerwanted.
        /// </summary>
        missionState missionProgress;
        SmallBagState SmallBagProgress;

        public Prop timetable;

        int TimeTableSteal = 0;

        public Prop BunkerDoorPart1;

        public Prop BunkerDoorPart2;

        int BunkerDoorScenePlayer = 0;

        int BunkerDoorSceneVehicle = 0;

        bool PlayersPositionSet = false;

        /// <summary>
        /// There are twelve entries, one for each ped component slot 0 to 11, and each is text of
        /// the form slot_drawable_texture. The default "n_0_0" means drawable 0 with texture 0, and
        /// the position in the list, not the leading number, decides which slot Get writes.
        /// </summary>
        public List<string> CutscenePed1Comp = new List<string>() { "0_0_0", "1_0_0", "2_0_0", "3_0_0", "4_0_0", "5_0_0", "6_0_0", "7_0_0", "8_0_0", "9_0_0", "10_0_0", "11_0_0" };
        /// <summary>
        /// The other three lists share the same twelve-entry layout and defaults; the two outfit
        /// methods below read and write only CutscenePed1Comp.
        /// </summary>
        public List<string> CutscenePed2Comp = new List<string>() { "0_0_0", "1_0_0", "2_0_0", "3_0_0", "4_0_0", "5_0_0", "6_0_0", "7_0_0", "8_0_0", "9_0_0", "10_0_0", "11_0_0" };
        public List<string> CutscenePed3Comp = new List<string>() { "0_0_0", "1_0_0", "2_0_0", "3_0_0", "4_0_0", "5_0_0", "6_0_0", "7_0_0", "8_0_0", "9_0_0", "10_0_0", "11_0_0" };
        public List<string> CutscenePed4Comp = new List<string>() { "0_0_0", "1_0_0", "2_0_0", "3_0_0", "4_0_0", "5_0_0", "6_0_0", "7_0_0", "8_0_0", "9_0_0", "10_0_0", "11_0_0" };



        /// <summary>
        /// Events are hooked first, then the ini is loaded, then the menus are built and the lists
        /// filled. Each list is created empty by its field initializer, so every Add below appends
        /// to a list that starts with nothing in it.
        /// </summary>
        public DuffelBagDeliveryBusiness()
        {
            Tick += onTick;
            // Like the sound files, this path is relative and resolves against the game's working
            // directory.
            LoadIniFile(@"scripts\DuffelBagDeliveryBusiness.ini");
            KeyDown += onKeyDown;
            Aborted += OnShutdown;
            

            // The root menu has to be in the pool before AddSubMenu is called on it. Each
            // AddSubMenu call creates the child menu, registers it with the pool and adds an item
            // on the parent that opens it. The root therefore shows Source Options, Sell Options
            // and Stock in that order.
            ComputerMenu = new MenuPool();
            DuffelBagComputer = new UIMenu("Source", "Computer Options");
            ComputerMenu.Add(DuffelBagComputer);
            SourceOptions = ComputerMenu.AddSubMenu(DuffelBagComputer, "Source Options");
            SellOptions = ComputerMenu.AddSubMenu(DuffelBagComputer, "Sell Options");
            Stock = ComputerMenu.AddSubMenu(DuffelBagComputer, "Stock");

            


            //Sourcing Menu
            SourceBagMenu();

           

            // Available Scores to play when completing missions
            Scores.Add("EXEC1_START_WHO_CALLED_POPO");
            Scores.Add("RC_BIKER_9");
            Scores.Add("MIC3_MISSION_START");
            Scores.Add("MP_MC_CMH_IAA_FINALE_START");
            Scores.Add("MP_MC_CMH_SUB_FINALE_START");
            Scores.Add("MP_MC_CMH_SILO_FINALE_START");
            Scores.Add("BKR_DEADLINE_START_MUSIC");
            Scores.Add("CMH_ADV_START");

            // It would be too annoying to include every GunRunning and DoomsDay / Executive Score
            Scores.Add("RC_GUNRUNNING_1");
            Scores.Add("RC_GUNRUNNING_2");
            Scores.Add("RC_GUNRUNNING_3");
            Scores.Add("RC_GUNRUNNING_4");
            Scores.Add("RC_GUNRUNNING_5");
            Scores.Add("RC_GUNRUNNING_6");
            Scores.Add("RC_GUNRUNNING_7");
            Scores.Add("RC_GUNRUNNING_8");
            Scores.Add("RC_GUNRUNNING_9");
            Scores.Add("RC_GUNRUNNING_10");
            Scores.Add("RC_GUNRUNNING_11");
            Scores.Add("RC_GUNRUNNING_12");

            // After these eight, Scores holds 28 names in all: eight general scores, twelve
            // RC_GUNRUNNING and eight RC_EXECUTIVE. Any index into it must stay within 0 to 27.
            Scores.Add("RC_EXECUTIVE_1");
            Scores.Add("RC_EXECUTIVE_2");
            Scores.Add("RC_EXECUTIVE_3");
            Scores.Add("RC_EXECUTIVE_4");
            Scores.Add("RC_EXECUTIVE_5");
            Scores.Add("RC_EXECUTIVE_6");
            Scores.Add("RC_EXECUTIVE_7");
            Scores.Add("RC_EXECUTIVE_8");

            // Small Bag Missions To Complete
            SmallBagMissions.Add("1");
            // Mission ids are stored as the strings "1" to "4", so a match against them is by
            // text, for example "1" rather than the number 1.
            SmallBagMissions.Add("2");
            SmallBagMissions.Add("3");
            SmallBagMissions.Add("4");

            // End Locations For Small Bag MissionS
            SmallBagSellMissions.Add("1");
            // The sell end locations use the same four string ids, "1" to "4", as the sourcing
            // missions.
            SmallBagSellMissions.Add("2");
            SmallBagSellMissions.Add("3");
            SmallBagSellMissions.Add("4");

            //Bag Positions For Small Bags To Sell
            BagPositions.Add(new Vector3(438.2898f, -995.6725f, 30.7238f));
            // Together with the line above, BagPositions holds five world coordinates. Valid
            // indices are 0 to 4, in the order they are added.
            BagPositions.Add(new Vector3(460.099f, -1002.827f, 24.5249f));
            BagPositions.Add(new Vector3(458.4618f, -993.854f, 30.2733f));
            BagPositions.Add(new Vector3(452.7568f, -975.3852f, 30.2557f));
            BagPositions.Add(new Vector3(440.1999f, -987.7999f, 30.286f));
        }

        /// <summary>
        /// Adds one third-level menu under each of the three second-level menus, puts a single item
        /// in each and wires a selection handler to each. Handlers recognise their item by
        /// reference, so each compares against the exact UIMenuItem instance created here, not
        /// against its caption; two items share the caption "Small Bag".
        /// </summary>
        public void SourceBagMenu()
        {
            // These menus and items are kept only in locals, so after this method returns they are
            // reachable only through the pool, the parent menus and the handler closures that
            // capture them.
            UIMenu MenuStuff = ComputerMenu.AddSubMenu(SourceOptions, "Select a Bag Type To Source");
            UIMenu MenuStuff2 = ComputerMenu.AddSubMenu(SellOptions, "Select Bag Types To Sell");
            UIMenu MenuStuff3 = ComputerMenu.AddSubMenu(Stock, "Small Bag Stock");


            UIMenuItem SmallBag = new UIMenuItem("Small Bag");
            UIMenuItem SellSmallBag = new UIMenuItem("Small Bag");
            UIMenuItem SmallBagStock = new UIMenuItem("Click For Info");

            MenuStuff.AddItem(SmallBag);
            MenuStuff2.AddItem(SellSmallBag);
            MenuStuff3.AddItem(SmallBagStock);

            // Triggers When Specified Option Is Selected
            MenuStuff.OnItemSelect += delegate (UIMenu sender, UIMenuItem item, int index)
            {
                // Choosing Small Bag sets missionProgress to SmallBag1 whatever StockAmmount or
                // StockIsFull hold at that moment.
                if (item == SmallBag)
                {
                    missionProgress = missionState.SmallBag1;
                }
                
                

            };

            // When Selling Option is Chosen
            MenuStuff2.OnItemSelect += delegate (UIMenu sender, UIMenuItem item, int index)
            {
                if (item == SellSmallBag)
                {

                    // The stock checks are separate ifs rather than else-ifs, but StockAmmount
                    // does not change between them, so at most one branch runs. An empty stock
                    // shows a notice and sends progress back to BusinessSetupDone.
                    if (StockAmmount == 0)
                    {

                        UI.Notify("You Don't Have Anything to Sell Go Source Some Bags First");
                        missionProgress = missionState.BusinessSetupDone;
                    }

                    // A stock of 1 to 5 leads to SmallBagSell, whatever the exact count. Any value
                    // outside 0 to 5 matches no branch: with StockAmmount at 6 or at -1,
                    // missionProgress keeps whatever value it already had.
                    if (StockAmmount == 1)
                    {
                        missionProgress = missionState.SmallBagSell;
                    }
                      
                    if (StockAmmount == 2)
                    {

                        missionProgress = missionState.SmallBagSell;
                    }

                    if (StockAmmount == 3)
                    {

                        missionProgress = missionState.SmallBagSell;
                    }

                    if (StockAmmount == 4)
                    {

                        missionProgress = missionState.SmallBagSell;
                    }

                    if (StockAmmount == 5)
                    {

                        missionProgress = missionState.SmallBagSell;
                    }

                }

            };

            //Stock
            MenuStuff3.OnItemSelect += delegate (UIMenu sender, UIMenuItem item, int index)
            {
                // This only reports the count in a notification and changes no state.
                if (item == SmallBagStock)
                {
                    UI.Notify("Small Bags: " + StockAmmount);
                }
            };

        }




        /// <summary>
        /// Only the exact, case-sensitive text "MP_1" does anything; any other string leaves the
        /// list untouched, and a null MP throws on the Equals call. For each component slot 0 to
        /// 11, the method reads the ped's drawable and texture through the natives and overwrites
        /// the matching list entry.
        /// </summary>
        public void SetPedOutfitCutscene(string MP, Ped NonCutscene)
        {
            if (MP.Equals("MP_1"))
            {

                // Each entry is built as slot, drawable and texture joined by underscores; for
                // example, component 4 with drawable 21 and texture 3 is stored as "4_21_3".
                CutscenePed1Comp[0] = "0" + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 0).ToString()  + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 0).ToString();
                CutscenePed1Comp[1] = "1" + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 1).ToString()  + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 1).ToString();
                CutscenePed1Comp[2] = "2" + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 2).ToString()  + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 2).ToString();
                CutscenePed1Comp[3] = "3" + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 3).ToString()  + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 3).ToString();
                CutscenePed1Comp[4] = "4" + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 4).ToString()  + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 4).ToString();
                CutscenePed1Comp[5] = "5" + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 5).ToString()  + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 5).ToString();
                CutscenePed1Comp[6] = "6" + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 6).ToString()  + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 6).ToString();
                CutscenePed1Comp[7] = "7" + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 7).ToString()  + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 7).ToString();
                CutscenePed1Comp[8] = "8" + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 8).ToString()  + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 8).ToString();
                CutscenePed1Comp[9] = "9" + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 9).ToString()  + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 9).ToString();
                CutscenePed1Comp[10] = "10" + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 10).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 10).ToString();
                CutscenePed1Comp[11] = "11" + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 11).ToString() + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 11).ToString();             

            }

          

        }


        /// <summary>
        /// Reverses SetPedOutfitCutscene by splitting each stored entry and applying its drawable
        /// and texture to the given ped, again only when MP is exactly "MP_1". Calling Set on one
        /// ped and then Get on another copies the first ped's twelve components onto the second.
        /// Int32.Parse throws a FormatException if an entry's second or third part is not a whole
        /// number.
        /// </summary>
        public void GetPedOutfitCutscene(string MP, Ped NonCutscene)
        {
            if (MP.Equals("MP_1"))
            {
                // split[0] repeats the slot number and is ignored. The slot comes from the literal
                // second argument of the native call, and split[1] and split[2] give the drawable
                // and texture.
                String[] split = CutscenePed1Comp[0].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 0, Int32.Parse(split[1]), Int32.Parse(split[2]), 1); // drawable; texture; palette (1 is the ped's as defined)
                split = CutscenePed1Comp[1].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 1, Int32.Parse(split[1]), Int32.Parse(split[2]), 1); // drawable; texture; palette (1 is the ped's as defined)
                split = CutscenePed1Comp[2].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 2, Int32.Parse(split[1]), Int32.Parse(split[2]), 1); // drawable; texture; palette (1 is the ped's as defined)
                split = CutscenePed1Comp[3].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 3, Int32.Parse(split[1]), Int32.Parse(split[2]), 1); // drawable; texture; palette (1 is the ped's as defined)
                split = CutscenePed1Comp[4].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 4, Int32.Parse(split[1]), Int32.Parse(split[2]), 1); // drawable; texture; palette (1 is the ped's as defined)
                split = CutscenePed1Comp[5].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 5, Int32.Parse(split[1]), Int32.Parse(split[2]), 1); // drawable; texture; palette (1 is the ped's as defined)
                split = CutscenePed1Comp[6].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 6, Int32.Parse(split[1]), Int32.Parse(split[2]), 1); // drawable; texture; palette (1 is the ped's as defined)
                split = CutscenePed1Comp[7].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 7, Int32.Parse(split[1]), Int32.Parse(split[2]), 1); // drawable; texture; palette (1 is the ped's as defined)
                split = CutscenePed1Comp[8].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 8, Int32.Parse(split[1]), Int32.Parse(split[2]), 1); // drawable; texture; palette (1 is the ped's as defined)
                split = CutscenePed1Comp[9].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 9, Int32.Parse(split[1]), Int32.Parse(split[2]), 1); // drawable; texture; palette (1 is the ped's as defined)
                split = CutscenePed1Comp[10].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 10, Int32.Parse(split[1]), Int32.Parse(split[2]), 1); // drawable; texture; palette (1 is the ped's as defined)
                split = CutscenePed1Comp[11].Split('_');
                // Slot 11 is the last entry, so all twelve list entries are applied in order 0 to
                // 11. A list shorter than twelve entries would throw an
                // ArgumentOutOfRangeException at the first missing index.
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 11, Int32.Parse(split[1]), Int32.Parse(split[2]), 1); // drawable; texture; palette (1 is the ped's as defined)  
            }

        }



    }
}
