/*
 * Checks that starting from saved settings restores the business: the stock notification, the map
 * blip, one crate prop per stock unit and the owned caddy vehicle.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace DuffelBagDeliveryBusiness.Tests
{
    public class StartTests : HostTest
    {
        [Fact]
        public void ASavedGameStartsWithItsStockCaddyAndBlip()
        {
            string start = Start("Owned=True", "SetupBusiness=3", "Stock=3", "Caddy Owned=True");

            Assert.Contains("notify: (Small Bags) Bunker Stock = 3", start);
            string map = Run("tick", "map");
            Assert.Contains("blip DuffelBag Business at (-3158.48, 1376.63, 15.72)", map);
            string crate = Run("at 932.7 -3202.9 -99.2", "look");
            // Stock=3 should yield exactly three matching props near the crate position.
            Assert.Equal(3, Regex.Matches(crate, "prop -1158162337 at").Count);
            Assert.Contains("vehicle 1147287684 at (878.18, -3247.50, -98.89)", Run("at 880 -3247 -98", "look"));
        }
    }
}
