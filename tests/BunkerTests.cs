/*
 * Plays the bunker's own features through the text host. Each test starts a new game from saved
 * INI values, moves the player with "at", presses controls and ticks, then checks what the screen
 * printed, where things stand ("hud", "look") and what the INI saved. Prices are found by giving
 * the player one dollar too few first, then enough, and reading the change in money. Restart
 * checks that what was saved comes back at the next start, and UseComputer and Select drive the
 * computer's menu by key presses.
 */
using System.Text.RegularExpressions;
using GTA;
using GTA.Native;
using Xunit;

namespace DuffelBagDeliveryBusiness.Tests
{
    /// <summary>The bunker's jobs, as a player types them.</summary>
    public class BunkerTests : HostTest
    {
        /// <summary>
        /// Saved values of a bunker that is bought and set up: a purchase saves SetupBusiness as 2,
        /// and the first entry's cutscene raises it to 3, so 3 skips both the purchase and the
        /// cutscene.
        /// </summary>
        static readonly string[] Owned = { "Owned=True", "SetupBusiness=3" };

        [Fact]
        public void BuyingTheBunkerAtItsDoorTakesThePriceAndSavesIt()
        {
            Start();
            // One dollar short of the $546,754 that the prompt shows, so the first Context press
            // must leave the money at $546,753 and Owned at False.
            Game.Player.Money = 546753;

            Assert.Contains("help: Head Over The The Big Blue Bunker Blip To Purchase The Bunker", Run("tick"));
            Assert.Contains("help: Press ~INPUT_CONTEXT~ to ~g~Purchase~w~ The ~b~Bunker~w~ (~g~$546,754~w~)", Run("at -3158.48 1376.627 16.71625", "tick"));
            Assert.Contains("money $546753", Run("press Context", "tick", "hud"));
            Assert.Equal("False", Saved("Owned"));

            Game.Player.Money = 1000000;
            // With $1,000,000 the purchase goes through: 1,000,000 minus 546,754 leaves 453,246.
            Assert.Contains("money $453246", Run("press Context", "tick", "hud"));
            Assert.Equal("True", Saved("Owned"));
            Assert.Equal("2", Saved("SetupBusiness"));
        }

        [Fact]
        public void TheDoorTakesThePlayerInOnFootAndTheInsideMarkerOut()
        {
            Start(Owned);

            Run("tick", "at -3158.48 1376.627 16.71625", "tick");
            // The camera is taken after the tick at the door and compared after one more tick: the
            // same camera object must still be rendering, so the entry keeps one camera instead of
            // making one per tick.
            Camera door = World.RenderingCamera;
            Run("tick");
            Assert.NotNull(door);
            Assert.Same(door, World.RenderingCamera);
            // The player stays on foot throughout: outside at this spot after 898 ticks, inside 60
            // ticks later, and back outside near the door from the inside marker.
            Assert.Contains("at (-3175.66, 1375.03, 19.33), on foot", Run("tick 898", "hud"));
            Assert.Contains("at (891.13, -3245.84, -98.27), on foot", Run("tick 60", "hud"));
            Assert.Contains("at (-3154.89, 1376.84, 17.12), on foot", Run("at 895.3256 -3245.885 -99.25323", "tick", "hud"));
        }

        [Fact]
        public void TheFirstEntryPlaysTheSetupCutsceneThenTheTour()
        {
            Start("Owned=True", "SetupBusiness=2");

            // With SetupBusiness=2 the first walk to the inside spot plays the setup cutscene
            // within two ticks and saves 3, so it plays only once.
            Assert.Contains("cutscene: bunk_int", Run("tick", "at 891.13 -3245.84 -98.27", "tick 2"));
            Assert.Equal("3", Saved("SetupBusiness"));
            // The tour gives one help message per tick: seven ticks show exactly seven, from the
            // welcome to the pointer back to the computer.
            string tour = Run("tick 7");
            Assert.Equal(7, Regex.Matches(tour, "help: ").Count);
            Assert.StartsWith("help: This Is Your ~g~Bunker Duffel Bag Business~w~", tour);
            Assert.EndsWith("help: Go Back To Your ~g~Business Computer~w~ To Get Started Sourceing Bags\n", tour);

            Restart();
            // After Restart the saved 3 is read back, so the same walk in and ten ticks show no
            // cutscene.
            Assert.DoesNotContain("cutscene:", Run("tick", "at 891.13 -3245.84 -98.27", "tick 10"));
        }

        [Fact]
        public void BuyingTheCaddyPlacesItNowAndAtTheNextStart()
        {
            Start(Owned);
            // The caddy costs $25,000: $24,999 is refused, leaving no vehicle and Caddy Owned at
            // False, while $1,000,000 leaves $975,000.
            Game.Player.Money = 24999;

            Run("tick", "at 880.2249 -3248.169 -98.2892", "tick", "press Context", "tick");
            Assert.DoesNotContain("vehicle", Run("look"));
            Assert.Equal("False", Saved("Caddy Owned"));

            Game.Player.Money = 1000000;
            Run("press Context", "tick");
            Assert.Contains("money $975000", Run("hud"));
            Assert.Contains("vehicle 1147287684 at (878.18, -3247.50, -98.89)", Run("look"));
            Assert.Equal("True", Saved("Caddy Owned"));

            Restart();
            // After Restart the saved Caddy Owned=True puts the same model at the same spot again.
            Assert.Contains("vehicle 1147287684 at (878.18, -3247.50, -98.89)", Run("tick", "at 880.2249 -3248.169 -98.2892", "look"));
        }

        [Fact]
        public void TheCaddyLeavesByTheInsideMarkerAndComesBackThroughTheDoor()
        {
            Start("Owned=True", "SetupBusiness=3", "Caddy Owned=True");

            // The player gets into the caddy where it stands and drives to the inside marker,
            // which brings player and vehicle out together at the spot that an exit on foot also
            // uses.
            Run("tick", "at 878.18 -3247.5 -98.89", "enter", "at 895.3256 -3245.885 -99.25323", "tick");
            Assert.Contains("at (-3154.89, 1376.84, 17.12), in vehicle 1147287684", Run("hud"));
            Run("at -3158.48 1376.627 16.71625", "tick");
            Camera door = World.RenderingCamera;
            Run("tick");
            Assert.NotNull(door);
            Assert.Same(door, World.RenderingCamera);
            // In the caddy the door uses one camera, as on foot, but the vehicle ends at its own
            // inside spot after the same 958 ticks that the walk takes in two steps (898 + 60).
            Assert.Contains("at (882.76, -3239.36, -98.28), in vehicle 1147287684", Run("tick 958", "hud"));
        }

        [Fact]
        public void BuyingTheBedroomUnfreezesItsDoor()
        {
            Start(Owned);
            Game.Player.Money = 149999;

            // The bedroom door is the prop that World.Reset places at this position; it stays
            // frozen while the $150,000 price is short by a dollar.
            Assert.Contains("prop -2023754432 at (906.62, -3203.32, -97.19) frozen", Run("tick", "at 906.6907 -3203.472 -97.18795", "tick", "look"));
            Assert.Contains("prop -2023754432 at (906.62, -3203.32, -97.19) frozen", Run("press Context", "tick", "look"));
            Assert.Equal("False", Saved("BedRoom Owned"));

            Game.Player.Money = 1000000;
            Run("press Context", "tick");
            // Matching the line break right after the position checks that the line no longer ends
            // in " frozen"; $1,000,000 minus 150,000 leaves $850,000.
            Assert.Contains("prop -2023754432 at (906.62, -3203.32, -97.19)\n", Run("look"));
            Assert.Contains("money $850000", Run("hud"));
            Assert.Equal("True", Saved("BedRoom Owned"));
        }

        [Fact]
        public void TheBedTakesThePlayerInAndOut()
        {
            Start("Owned=True", "SetupBusiness=3", "BedRoom Owned=True");

            Assert.Contains("help: Press ~INPUT_CONTEXT~ to Get In Bed", Run("tick", "at 905.9145 -3199.155 -97.18795", "tick"));
            Assert.Contains("help: Press ~INPUT_CONTEXT~ to Get Out of Bed", Run("press Context", "tick", "tick"));
            // Context toggles the bed: the prompt turns to Get Out after getting in, and back to
            // Get In within the 400 further ticks after getting out.
            Assert.Contains("help: Press ~INPUT_CONTEXT~ to Get In Bed", Run("press Context", "tick", "tick 400"));
        }

        [Fact]
        public void TheComputerMenuShowsTheStockAndClosesWhenThePlayerGetsUp()
        {
            Start("Owned=True", "SetupBusiness=3", "Stock=2");

            string computer = UseComputer();
            Assert.Contains("help: Press ~INPUT_CONTEXT~ to Sit Down", computer);
            Assert.Contains("menu: Source - Computer Options\n> Source Options\n  Sell Options\n  Stock\n", computer);
            // Stock=2 from the INI shows up as the Small Bags count under the Stock submenu.
            Assert.Contains("notify: Small Bags: 2", Select(computer, "Stock", "Small Bag Stock", "Click For Info"));
            Run("press Context", "tick");
            // Context at the computer gets the player up, and a FrontendDown afterwards prints no
            // menu, so the menu closed with it.
            Assert.DoesNotContain("menu:", Run("press FrontendDown", "tick"));
        }

        [Fact]
        public void TheMenuRefusesToSellNothingAndToSourceIntoAFullStock()
        {
            Start(Owned);
            // Owned alone keeps the shipped INI's Stock, and with it the Sell path ends in the
            // refusal notice.
            Assert.Contains("notify: You Don't Have Anything to Sell Go Source Some Bags First", Select(UseComputer(), "Sell Options", "Select Bag Types To Sell", "Small Bag"));

            // A second Start in the same test gives a fresh game folder; Stock=5 is full, so
            // sourcing is refused.
            Start("Owned=True", "SetupBusiness=3", "Stock=5");
            string refused = Select(UseComputer(), "Source Options", "Select a Bag Type To Source", "Small Bag");
            Assert.Contains("notify: Sorry Your Stock is Full Sell It First Before Sourceing More", refused);
            // The player is still at the computer seat, so the refusal started no mission.
            Assert.Contains("at (907.97, -3207.56, -97.19)", Run("hud"));
        }

        [Fact]
        public void HandbrakeAndJSkipACutscene()
        {
            Start(Owned);
            Run("tick");
            Function.Call(Hash.REQUEST_CUTSCENE, "bunk_int", 8);
            Function.Call(Hash.START_CUTSCENE, 0);

            // The cutscene is started straight through the natives after one tick; J alone leaves
            // it playing, and only J while VehicleHandbrake is held stops it.
            Run("key J");
            Assert.True(Function.Call<bool>(Hash.IS_CUTSCENE_PLAYING));
            Run("hold VehicleHandbrake", "key J");
            Assert.False(Function.Call<bool>(Hash.IS_CUTSCENE_PLAYING));
        }
    }
}
