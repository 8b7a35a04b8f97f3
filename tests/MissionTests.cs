/*
 * Plays each mission that the computer's menu can start through the text host, from its first
 * subtitle to the delivery or payout. The menu picks the mission at random, so Begin starts new
 * games until the wanted first subtitle shows, and ASecondVanSaleHasItsOwnVanAndCrate loops over
 * whole sequences the same way. Each test then moves the player along the mission's stops with
 * "at", ticks, and checks the map's blips, the nearby entities from "look", the money, wanted
 * level and position from "hud", and the saved Stock.
 */
using System.Linq;
using System.Text.RegularExpressions;
using GTA;
using Xunit;

namespace DuffelBagDeliveryBusiness.Tests
{
    /// <summary>The missions that the computer's menu starts, as a player plays them.</summary>
    public class MissionTests : HostTest
    {
        /// <summary>
        /// Menu paths that Select walks, one item per menu level, each ending in the Small Bag.
        /// </summary>
        static readonly string[] Sourcing = { "Source Options", "Select a Bag Type To Source", "Small Bag" };
        static readonly string[] Selling = { "Sell Options", "Select Bag Types To Sell", "Small Bag" };
        /// <summary>
        /// First subtitles that tell which random mission the menu started.
        /// </summary>
        const string MissionRowStart = "subtitle: Go To The ~y~Mission Row Police Station~w~";
        const string VanSaleStart = "subtitle: Deliver The ~g~Duffel Bag Goods~w~ To The ~y~Buyer~w~";

        /// <summary>
        /// Starts again from a bought bunker until the computer's menu starts the mission that shows this first line;
        /// the code picks one at random.
        /// </summary>
        string Begin(string first, string[] menu, params string[] saved)
        {
            string started = "";
            // Up to 60 fresh games; each miss adds its first subtitle to the message thrown at the
            // end, so a failure lists what was started instead.
            for (int attempt = 0; attempt < 60; attempt++)
            {
                // Each attempt starts from a new copy of the game folder with the bought bunker
                // and the test's own values, so nothing from a rejected mission carries over.
                Start(new[] { "Owned=True", "SetupBusiness=3" }.Concat(saved).ToArray());
                string shown = Choose(menu);
                if (shown.Contains(first))
                {
                    return shown;
                }
                started += Regex.Match(shown, "subtitle: .*").Value + "; ";
                // Quit ends the running game before the next Start, as Restart does.
                Host.Command("quit");
            }
            throw new Xunit.Sdk.XunitException("The menu never started the mission that shows " + first + ", only " + started);
        }

        /// <summary>Uses the computer and chooses from its menu; what showed up to the first line of the mission it started.</summary>
        string Choose(string[] menu)
        {
            string shown = Select(UseComputer(), menu);
            // Select can stop before the mission's first subtitle appears; only then are ticks
            // added until it does.
            return shown + (shown.Contains("subtitle: ") ? "" : TickUntil("subtitle: "));
        }

        string BeginSourcing(string first, params string[] saved)
        {
            return Begin(first, Sourcing, saved);
        }

        string BeginSelling(string first, params string[] saved)
        {
            return Begin(first, Selling, saved);
        }

        /// <summary>Mission Row up to the bag in the player's hands.</summary>
        string MissionRow(params string[] saved)
        {
            Assert.Contains("blip Sam at", BeginSourcing(MissionRowStart, saved) + Run("map"));
            return TakeTheStationBag();
        }

        string TakeTheStationBag()
        {
            // The station's blip is fixed, but the bag's pickup lands at one of five listed spots;
            // its position is read from "look", and the player is moved onto it with those printed
            // two-decimal coordinates.
            Assert.Contains("blip Standard at (433.89, -982.04, 30.71)", Run("map"));
            string station = Run("at 433.8931 -982.0432 30.70945", "tick", "tick", "look");
            // Seven peds of one model guard the station.
            Assert.Equal(7, Regex.Matches(station, "ped 1581098148 at").Count);
            Match bag = Regex.Match(station, @"pickup -1158162337 at \((\S+), (\S+), (\S+)\)");
            Assert.Contains(bag.Value.Substring(bag.Value.IndexOf('(')), new[] { "(438.29, -995.67, 30.72)", "(460.10, -1002.83, 24.52)", "(458.46, -993.85, 30.27)", "(452.76, -975.39, 30.26)", "(440.20, -987.80, 30.29)" });
            return Run("at " + bag.Groups[1] + " " + bag.Groups[2] + " " + bag.Groups[3], "tick", "tick", "hud");
        }

        [Fact]
        public void MissionRowGivesTheBagWithFranklinAgainstSevenCops()
        {
            // Taking the station bag sets wanted level 3.
            Assert.Contains("wanted 3", MissionRow());
        }

        [Fact]
        public void TheApartmentIsLootedWithMichaelAndTrevor()
        {
            BeginSourcing("subtitle: Go To The ~y~Apartment~w~");
            Assert.Contains("blip John at", Run("map"));

            // Reaching the apartment door moves the player to an interior far away at (578.62,
            // 4735.26, -59.20), with nine peds in it.
            string inside = Run("at -1027.713 -919.7283 5.041228", "tick", "look");
            Assert.Contains("at (578.62, 4735.26, -59.20), on foot", Run("hud"));
            Assert.Equal(9, Regex.Matches(inside, "^ped ", RegexOptions.Multiline).Count);
            Assert.Contains("help: Press ~INPUT_CONTEXT~ to ~g~Loot~w~ The ~g~DuffelBag~w~", Run("at 582.6586 4753.096 -59.14788", "tick"));
            // Looting the bag raises the wanted level to 2.
            Assert.Contains("wanted 2", Run("press Context", "tick", "hud"));

            // Going back to the interior's entry spot puts the player outside the apartment again,
            // where two peds of another model wait; the delivery subtitle shows only once the
            // wanted level is cleared.
            Run("at 578.6475 4734.444 -59.19624", "tick");
            Assert.Contains("at (-1026.51, -921.18, 5.04), on foot", Run("hud"));
            Assert.Equal(2, Regex.Matches(Run("look"), "ped 1885233650 at").Count);
            Assert.Contains("subtitle: Deliver The ~g~Briefcase~w~ To The ~y~Business~w~", Run("wanted 0", "tick", "tick"));
        }

        [Fact]
        public void TheClubhouseTimetableLeadsToTheBagAtTheIaaFacility()
        {
            BeginSourcing("subtitle: Go To The ~y~Biker Clubhouse~w~");

            // Arriving at the clubhouse spawns the timetable prop, and Context at it puts the next
            // stop at (2176.85, 2903.44, 46.47).
            Assert.Contains("prop 629489439 at", Run("at 982.1607 -103.4918 74.84875", "tick", "look"));
            Run("tick", "at 974.6563 -100.5716 74.87013", "tick", "press Context", "tick");
            Assert.Contains("at (2176.85, 2903.44, 46.47)", Run("map"));

            Run("at 2176.852 2903.441 46.46719", "tick");
            // At that stop the bag's blip appears, guarded by 16 peds, and taking the bag sets
            // wanted level 3.
            Assert.Contains("blip Duffel Bag at (2046.77, 2947.38, 56.65)", Run("map"));
            Assert.Equal(16, Regex.Matches(Run("at 2040 2940 50", "look"), "^ped ", RegexOptions.Multiline).Count);
            Assert.Contains("wanted 3", Run("at 2046.77 2947.38 56.65", "tick", "tick", "hud"));
        }

        [Fact]
        public void DixonsCarLeadsToTheThiefWhoDropsTheBag()
        {
            BeginSourcing("subtitle: Get In The ~b~Car~w~");

            // Driving the car to this point plays the dixn_intro cutscene with the player still in
            // the car; the thief's blip then leads to a ped that is killed for the bag, which also
            // brings wanted level 3.
            Run("enter", "tick", "at -1293.601 281.6976 64.78143", "tick");
            Assert.Contains("cutscene: dixn_intro", Run("tick"));
            Assert.Contains("in vehicle 906642318", Run("hud"));
            Assert.Contains("blip ~r~Duffel Bag Thief~w~ at (-1104.85, 256.46, 64.10)", Run("map"));
            Assert.Contains("wanted 3", Run("at -1104.85 256.46 64.10", "kill", "tick", "tick", "tick", "hud"));
        }

        [Fact]
        public void DeliveringTheBagStocksItAndTheFifthFillsTheStock()
        {
            // Stock=4 plus the bag from Mission Row makes 5, which fills the stock, so the same
            // delivery shows both the Stock Added and the Stock Is Full notices.
            MissionRow("Stock=4");

            // Lose the Cops shows while wanted, and clearing the level switches to the delivery
            // subtitle.
            Assert.Contains("subtitle: Lose the Cops", Run("tick"));
            Assert.Contains("subtitle: Deliver The ~g~DuffelBag~w~ To The ~y~Business~w~", Run("wanted 0", "tick", "tick"));
            string delivered = Run("at -3155.9 1376.6 16.73", "tick");
            Assert.Contains("text: DuffelBag Delivered", delivered);
            Assert.Contains("notify: Stock Added 1", delivered);
            Assert.Contains("notify: Your Stock Is Full Please Sell Your Stock Before Sourceing More", delivered);
            Assert.Equal("5", Saved("Stock"));
            // After delivery the player is placed inside the bunker and the mission's blips are
            // gone, while the stock room shows one bag prop per unit: five, of the same model as
            // the station pickup.
            Assert.Contains("at (890.70, -3245.71, -98.27), on foot", Run("hud"));
            string map = Run("map");
            Assert.DoesNotContain("Enemy", map);
            Assert.DoesNotContain("Sam", map);
            Assert.Equal(5, Regex.Matches(Run("at 932.7 -3202.9 -99.2", "look"), "prop -1158162337 at").Count);
        }

        [Fact]
        public void TheVanSaleIsChasedByBikesAndPaysForEachBag()
        {
            BeginSelling(VanSaleStart, "Stock=3");
            Assert.Contains("blip Delivery Van at", Run("map"));
            string outside = Run("look");
            Assert.Contains("prop 614273858 at", outside);
            // Three peds of one model stand by the van's crate prop.
            Assert.Equal(3, Regex.Matches(outside, "ped 1885233650 at").Count);

            string chased = Run("enter", "at 955 -1000 30", "tick", "look");
            // Once the player drives off in the van, three vehicles come after it, with three peds
            // of each of two models.
            Assert.Equal(3, Regex.Matches(chased, "vehicle 1873600305 at").Count);
            Assert.Equal(3, Regex.Matches(chased, "ped 1330042375 at").Count);
            Assert.Equal(3, Regex.Matches(chased, "ped -44746786 at").Count);

            Assert.Contains("text: Goods Delivered", Run("at 955.1882 -2111.483 30.55158", "tick", "tick"));
            // Pay is 5,000 per bag: 1,000,000 + 3 × 5,000 = 1,015,000, and the player is back
            // inside the bunker with no wanted level.
            Assert.Contains("money $1015000, wanted 0, at (890.70, -3245.71, -98.27)", Run("hud"));
            Assert.Equal("0", Saved("Stock"));
            // Selling empties both the saved Stock and the stock room's bag props.
            Assert.DoesNotContain("prop -1158162337", Run("at 932.7 -3202.9 -99.2", "look"));
        }

        [Fact]
        public void ASecondVanSaleHasItsOwnVanAndCrate()
        {
            // Missions are picked at random, so the whole run of van sale, Mission Row and van
            // sale again is tried up to 100 times; a run that takes another branch quits and
            // starts over.
            for (int attempt = 0; attempt < 100; attempt++)
            {
                // Stock=1 sells out, which leaves room for Mission Row's bag, and that bag in turn
                // gives the second sale its stock.
                BeginSelling(VanSaleStart, "Stock=1");
                Run("enter", "at 955.1882 -2111.483 30.55158");
                // TickUntil waits out stages that go on only after their sounds have loaded.
                TickUntil("text: Goods Delivered");
                if (Choose(Sourcing).Contains(MissionRowStart))
                {
                    TakeTheStationBag();
                    Run("tick", "wanted 0", "tick", "tick", "at -3155.9 1376.6 16.73");
                    TickUntil("notify: Stock Added 1");
                    if (Choose(Selling).Contains(VanSaleStart))
                    {
                        string outside = Run("look");
                        // The second sale again shows a van and a crate, both at (-3148.28,
                        // 1380.84, 17.37).
                        Assert.Contains("vehicle -1745203402 at (-3148.28, 1380.84, 17.37)", outside);
                        Assert.Contains("prop 614273858 at (-3148.28, 1380.84, 17.37)", outside);
                        return;
                    }
                }
                Host.Command("quit");
            }
            throw new Xunit.Sdk.XunitException("The menu never started Mission Row and then the van sale again");
        }

        [Fact]
        public void TheInsurgentSaleEndsInTheDropCutsceneAndPaysForEachBag()
        {
            // The Insurgent sale with Stock=2 starts with three peds of one model and four props
            // of another by its vehicle.
            BeginSelling("subtitle: Deliver The ~g~DuffelBag's~w~ To The ~y~Buyer~w~", "Stock=2");
            Assert.Contains("blip Insurgent at", Run("map"));
            string outside = Run("look");
            Assert.Equal(3, Regex.Matches(outside, "ped 1885233650 at").Count);
            Assert.Equal(4, Regex.Matches(outside, "prop 1860506282 at").Count);

            // Reaching the buyer plays the hs3f_all_drp3 cutscene and pays 5,000 per bag:
            // 1,000,000 + 2 × 5,000 = 1,010,000.
            string sold = Run("at 2481.966 4119.693 38.05872", "tick", "tick");
            Assert.Contains("cutscene: hs3f_all_drp3", sold);
            Assert.Contains("text: DuffelBag's Delivered", sold);
            Assert.Contains("money $1010000, wanted 0, at (890.70, -3245.71, -98.27)", Run("hud"));
            Assert.Equal("0", Saved("Stock"));
            Assert.DoesNotContain("prop -1158162337", Run("at 932.7 -3202.9 -99.2", "look"));
            // No peds of that model are left at this spot after the sale.
            Assert.DoesNotContain("ped 1885233650", Run("tick", "at 954.0484 29.75435 116.1642", "look"));
        }

        [Fact]
        public void ShutdownRemovesWhatTheScriptPlaced()
        {
            // With Caddy Owned=True the bunker also holds a vehicle the script placed; the van is
            // driven into the delivery, where a camera is rendering.
            BeginSelling(VanSaleStart, "Stock=3", "Caddy Owned=True");
            Run("enter", "at 955.1882 -2111.483 30.55158", "tick", "tick");
            Assert.NotNull(World.RenderingCamera);

            // Quitting mid-mission must leave the map empty, drop the rendering camera and delete
            // the peds, the van, the caddy and the props, both by the door and inside the bunker.
            Host.Command("quit");

            Assert.Equal("", Run("map"));
            Assert.Null(World.RenderingCamera);
            Assert.DoesNotContain("1885233650", Run("look"));
            Assert.DoesNotContain("vehicle -1745203402", Run("look"));
            Assert.Equal("", Run("at -3158.48 1376.627 16.71625", "look"));
            string bunker = Run("at 905 -3225 -98", "look");
            Assert.DoesNotContain("vehicle 1147287684", bunker);
            Assert.DoesNotContain("prop -1748158271", bunker);
            Assert.DoesNotContain("prop -1158162337", bunker);
        }
    }
}
