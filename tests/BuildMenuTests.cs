/*
 * Plays BuildMenu through Engine as a player would, pressing buttons by name and reading back the
 * texts it shows. Each test points the static Application.persistentDataPath at a new empty temp
 * folder before building its Engine, so Start finds a save only when the test itself made one and
 * then builds a second Engine. Short waits use Run("wait n"), which steps one-second frames. Long
 * spans use Frame with bigger steps, followed by Frame(0) when the texts must be current.
 */
using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
    // Time and Application are static: the tests stay in this one class, which xunit runs one at a time.
    public class BuildMenuTests
    {
        private Engine engine;

        public BuildMenuTests()
        {
            // xunit builds a new instance for each test, so every test gets its own Guid-named
            // folder and no test sees another's save.
            Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "BuildMenuTests", Guid.NewGuid().ToString());
            Directory.CreateDirectory(Application.persistentDataPath);
            engine = new Engine();
            // A zero frame lets Update fill the texts before the first assertion, as Program does
            // before its first screen.
            engine.Frame(0);
        }

        private string Text(string field)
        {
            return engine.Text(field).text;
        }

        private void Buy(string convertor, int times)
        {
            // Each press goes through Run, so it also runs a zero frame; a refused press still
            // costs nothing.
            for (int i = 0; i < times; i++)
            {
                engine.Run(convertor);
            }
        }

        [Fact]
        public void NewGameOpensWithStartingStock()
        {
            Assert.Equal(new[] { "50", "250", "200", "200", "200", "200", "100", "0" },
                new[] { Text("fueltxt"), Text("resourcestxt"), Text("energytxt"), Text("oxygentxt"), Text("watertxt"), Text("foodtxt"), Text("coinstxt"), Text("Score") });
            Assert.Equal("1", Text("statsEnergy"));
            Assert.Equal("0", Text("spaceportLeveltxt"));
            Assert.Equal("900", Text("Resourcesup6"));
            Assert.Equal("60.0 Min", Text("FuelTimeup5"));
        }

        [Fact]
        public void EachMinuteAddsProduction()
        {
            // Two minutes at the starting rate of one unit a minute take fuel from 50 to 52 and
            // each other produced stock from 200 to 202. Resources are not produced and stay at
            // 250.
            engine.Run("wait 120");
            Assert.Equal(new[] { "52", "250", "202", "202", "202", "202" },
                new[] { Text("fueltxt"), Text("resourcestxt"), Text("energytxt"), Text("oxygentxt"), Text("watertxt"), Text("foodtxt") });
        }

        [Fact]
        public void ClockRollsSecondsIntoMinutesHoursAndDays()
        {
            // 181 steps of 20 s make 3620 s, which is 1 h 0 min 20 s. Then 4322 steps in all make
            // 86440 s, which is one 86400 s day plus 40 s.
            for (int i = 0; i < 181; i++)
            {
                engine.Frame(20);
            }
            Assert.Equal("Day: 0  01:00:20", Text("gameTime"));
            for (int i = 181; i < 4322; i++)
            {
                engine.Frame(20);
            }
            Assert.Equal("Day: 1  00:00:40", Text("gameTime"));
        }

        [Fact]
        public void ProductionUpgradesPayWaitAndRise()
        {
            string[] buildings = { "Fuel", "Solar", "Oxygen", "Water", "Greenhouse" };
            string[] labels = { "fuelUpgradetxt", "solarUpgradetxt", "oxygenUpgradetxt", "waterUpgradetxt", "greenhouseUpgradetxt" };
            string[] levels = { "fuelLeveltxt", "solarLeveltxt", "oxygenLeveltxt", "waterLeveltxt", "greenhouseLeveltxt" };
            string[] rates = { "statsFuel", "statsEnergy", "statsOxygen", "statsWater", "statsFood" };
            foreach (string building in buildings)
            {
                // All five upgrades are bought at once. The stocks checked next are the starting
                // stocks minus the summed costs, for example resources 250 to 225 and energy 200
                // to 110.
                engine.Run(building + "UpgradeClick");
            }
            Assert.Equal(new[] { "50", "225", "110", "125", "105", "155" },
                new[] { Text("fueltxt"), Text("resourcestxt"), Text("energytxt"), Text("oxygentxt"), Text("watertxt"), Text("foodtxt") });
            Assert.All(labels, label => Assert.Equal("In process", Text(label)));
            // After 30 s, FuelTimeup3 reads 0.5 Min. The 31 s that follow pass the full minute, so
            // all five upgrades finish together.
            engine.Run("wait 30");
            Assert.Equal("0.5 Min", Text("FuelTimeup3"));
            engine.Run("wait 31");
            Assert.All(labels, label => Assert.Equal("Upgrade", Text(label)));
            Assert.All(levels, level => Assert.Equal("1", Text(level)));
            Assert.All(rates, rate => Assert.Equal("2", Text(rate)));
            // Five finished upgrades show a score of 500. The arrays below are the costs and times
            // shown for the next level.
            Assert.Equal("500", Text("Score"));
            Assert.Equal(new[] { "1", "6", "15", "20", "30", "20", "2.0 Min" },
                new[] { Text("Fuelup1"), Text("Resourcesup1"), Text("Energyup1"), Text("Oxygenup1"), Text("Waterup1"), Text("Foodup1"), Text("FuelTimeup1") });
        }

        [Fact]
        public void GarageAndSpaceportAreBuiltOnce()
        {
            // Coins are set directly on the public field. The 55 convertor presses that follow
            // raise the stocks enough to pay for both builds.
            engine.menu.coins = 11600;
            Buy("FuelConvertor", 13);
            Buy("ResourcesConvertor", 12);
            Buy("EnergyConvertor", 7);
            Buy("OxygenConvertor", 5);
            Buy("WaterConvertor", 6);
            Buy("FoodConvertor", 12);
            engine.Run("RoverGarageUpgradeClick");
            engine.Run("SpaceportUpgradeClick");
            Assert.Equal("In process", Text("rovergarageUpgradetxt"));
            Assert.Equal("In process", Text("spaceportUpgradetxt"));
            // 91 steps of 60 s run past both build times. The closing zero frame refreshes the
            // texts before they are read.
            for (int i = 0; i < 91; i++)
            {
                engine.Frame(60);
            }
            engine.Frame(0);
            Assert.Equal("Completed", Text("rovergarageUpgradetxt"));
            Assert.Equal("Completed", Text("spaceportUpgradetxt"));
            Assert.Equal(new[] { "1", "1", "6000", "0", "0", "0.0 Min", "0.0 Min" },
                new[] { Text("rovergarageLeveltxt"), Text("spaceportLeveltxt"), Text("Score"), Text("Foodup5"), Text("Resourcesup6"), Text("FuelTimeup5"), Text("FuelTimeup6") });
            // A second press on a finished building must leave the whole screen unchanged, which
            // shows that each is built only once.
            string screen = engine.Screen();
            engine.Run("RoverGarageUpgradeClick");
            engine.Run("SpaceportUpgradeClick");
            Assert.Equal(screen, engine.Screen());
        }

        [Fact]
        public void CostsShowRedUntilTheStockCoversThem()
        {
            // At the start, fuel 50 does not cover Fuelup5, so that cost shows red. Six fuel
            // convertors, each adding 100 fuel, raise fuel to 650 and turn it black.
            Assert.Equal(Color.red, engine.Text("Fuelup5").color);
            Assert.Equal(Color.white, engine.Text("Fuelup").color);
            Assert.Equal(Color.black, engine.Text("Fuelup1").color);
            engine.menu.coins = 1200;
            Buy("FuelConvertor", 6);
            Assert.Equal(Color.black, engine.Text("Fuelup5").color);
        }

        [Fact]
        public void ConvertorsTurnCoinsIntoStock()
        {
            // 1100 coins buy exactly one of each convertor and leave 0. Each purchase adds 100 to
            // its stock.
            engine.menu.coins = 1100;
            foreach (string stock in new[] { "Fuel", "Resources", "Energy", "Oxygen", "Water", "Food" })
            {
                engine.Run(stock + "Convertor");
            }
            Assert.Equal(new[] { "150", "350", "300", "300", "300", "300", "0" },
                new[] { Text("fueltxt"), Text("resourcestxt"), Text("energytxt"), Text("oxygentxt"), Text("watertxt"), Text("foodtxt"), Text("coinstxt") });
        }

        [Fact]
        public void NextStartLoadsTheSavedGame()
        {
            engine.Run("EnergyConvertor");
            engine.Run("SolarUpgradeClick");
            // The solar upgrade finishes within these 61 s. The fuel upgrade is then 20 s into its
            // minute when the second Engine loads the save.
            engine.Run("wait 61");
            engine.Run("FuelUpgradeClick");
            engine.Run("wait 20");
            // Built in the same folder, the second Engine loads the save in Start, so both screens
            // must match, clock included.
            Engine next = new Engine();
            next.Frame(0);
            Assert.Equal(engine.Screen(), next.Screen());
            // 40 s more completes the fuel upgrade's minute, so its remaining time was saved and
            // resumed.
            next.Run("wait 40");
            Assert.Equal("1", next.Text("fuelLeveltxt").text);
            Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "PlayerSave.json")));
        }

        [Fact]
        public void PlayerNameIsShownOnTheNextStart()
        {
            // The name keeps its space and quotes, since Run splits only at the first space. The
            // quotes must survive JSON escaping on save and parsing on load.
            engine.Run("name Ada \"the rover\"");
            Assert.Equal("Ada \"the rover\"", new Engine().menu.playerName.text);
        }

        [Fact]
        public void RefusedClicksChangeNothing()
        {
            // The first convertor and the first upgrade are accepted. The repeats that follow,
            // with the upgrade in process, the garage unaffordable and the convertor unaffordable,
            // must leave the screen unchanged. The screen comparison can hold because button
            // presses run only zero frames, so the clock does not move.
            engine.Run("FoodConvertor");
            engine.Run("FuelUpgradeClick");
            string screen = engine.Screen();
            engine.Run("FuelUpgradeClick");
            engine.Run("RoverGarageUpgradeClick");
            engine.Run("FoodConvertor");
            Assert.Equal(screen, engine.Screen());
        }
    }
}
