/*
 * Runs a resource-and-upgrade base-building screen in Unity. On start it restores saved state.
 * Every frame it then saves all state to a JSON file, advances an in-game clock, grows six stocks
 * by per-minute production rates, and refreshes every label. It also counts down any running
 * upgrade and applies its reward when the countdown drops below zero. Public click and converter
 * methods are the only places stocks are spent or bought. They start upgrades that Update then
 * finishes, or trade coins for stock.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using SimpleJSON;
using TMPro;
using System;

namespace Buildmenu
{
    /// <summary>
    /// Holds every stock, production rate, upgrade level, cost and timer as fields. Update is the
    /// single writer of production and upgrade completion. The click methods only check
    /// affordability, deduct the costs and raise a timer flag, which Update later consumes. The
    /// seven upgrade groups share one stock pool, so starting one can make another unaffordable.
    /// </summary>
    public class BuildMenu : MonoBehaviour
    {
        public TextMeshProUGUI gameTime;
        /// <summary>
        /// The text typed here is written into the save file each frame and restored by LoadData,
        /// so it persists without any other handler.
        /// </summary>
        public TMP_InputField playerName;

        public TextMeshProUGUI Score;

        public TextMeshProUGUI statsFuel;
        public TextMeshProUGUI statsEnergy;
        public TextMeshProUGUI statsOxygen;
        public TextMeshProUGUI statsWater;
        public TextMeshProUGUI statsFood;

        /// <summary>
        /// Each of these receives its stock rounded to a whole number every frame; the underlying
        /// doubles keep the fractional part.
        /// </summary>
        public TextMeshProUGUI fueltxt;
        public TextMeshProUGUI resourcestxt;
        public TextMeshProUGUI energytxt;
        public TextMeshProUGUI oxygentxt;
        public TextMeshProUGUI watertxt;
        public TextMeshProUGUI foodtxt;

        public TextMeshProUGUI coinstxt;


        /// <summary>
        /// Each UpgradeTxt label shows "In process", "Upgrade" or "Completed". Update writes it
        /// only while that group's timer runs or when it finishes. SaveData and LoadData carry it
        /// across sessions, so a finished one-time build keeps showing "Completed" after a reload.
        /// </summary>
        public TextMeshProUGUI fuelUpgradetxt;
        public TextMeshProUGUI fuelLeveltxt;
        public TextMeshProUGUI solarUpgradetxt;
        public TextMeshProUGUI solarLeveltxt;
        public TextMeshProUGUI oxygenUpgradetxt;
        public TextMeshProUGUI oxygenLeveltxt;
        public TextMeshProUGUI waterUpgradetxt;
        public TextMeshProUGUI waterLeveltxt;
        public TextMeshProUGUI greenhouseUpgradetxt;
        public TextMeshProUGUI greenhouseLeveltxt;
        public TextMeshProUGUI rovergarageUpgradetxt;
        public TextMeshProUGUI rovergarageLeveltxt;
        public TextMeshProUGUI spaceportUpgradetxt;
        public TextMeshProUGUI spaceportLeveltxt;

        /// <summary>
        /// Stocks are doubles because production adds a small fraction of a unit each frame. The
        /// starting values apply only when no save file exists, since LoadData replaces them.
        /// </summary>
        private double fuel = 50;
        private double resources = 250;
        private double energy = 200;
        private double oxygen = 200;
        private double water = 200;
        private double food = 200;
        /// <summary>
        /// Inside this class coins only decrease, through the converter methods, or are replaced by
        /// the saved value on load.
        /// </summary>
        public int coins = 100;

        /// <summary>
        /// Production rates are in units per in-game minute of real time. Each completed repeatable
        /// upgrade raises its matching rate by one. Resources has no rate, so it changes only
        /// through spending and ResourcesConvertor.
        /// </summary>
        private int fuelProd = 1;
        private int energyProd = 1;
        private int oxygenProd = 1;
        private int waterProd = 1;
        private int foodProd = 1;

        /// <summary>
        /// Score grows only when an upgrade finishes, by that upgrade's new level times 100, or by
        /// 1000 and 5000 for the two one-time builds.
        /// </summary>
        private int score;

        /// <summary>
        /// Dni, Hodiny, Minuty and Sekundy form the clock that GameTime advances and shows; all
        /// four are saved and loaded.
        /// </summary>
        private int Dni;
        private int Hodiny;
        private int Minuty;
        private double Sekundy;

        /// <summary>
        /// Levels count completed upgrades per building. They feed the next timer length and the
        /// score reward.
        /// </summary>
        private int fuellevel;
        private int solarlevel;
        private int oxygenlevel;
        private int waterlevel;
        private int greenhouselevel;
        private int rovergaragelevel;
        private int spaceportlevel;

        /// <summary>
        /// These fields are the first repeatable upgrade's current costs, one per stock. After each
        /// completion FuelUp and ResourcesUp rise by 1 and the other four rise by 5. Groups 1 to 4
        /// below follow the same pattern with their own starting costs.
        /// </summary>
        private int FuelUp;
        private int ResourcesUp = 5;
        private int EnergyUp = 20;
        private int OxygenUp = 15;
        private int WaterUp = 15;
        private int FoodUp = 10;
        /// <summary>
        /// This holds the minutes left while the upgrade runs. When idle it holds the length the
        /// next run will take, so the label shows the upcoming duration before the player clicks.
        /// </summary>
        private double FuelTimeUp0 = 1;
        /// <summary>
        /// Set by the click method once costs are paid and cleared by Update on completion. While
        /// true, the click method refuses a second start.
        /// </summary>
        private bool FuelTimer = false;

        private int FuelUp1;
        private int ResourcesUp1 = 5;
        private int EnergyUp1 = 10;
        private int OxygenUp1 = 15;
        private int WaterUp1 = 25;
        private int FoodUp1 = 15;
        private double FuelTimeUp1 = 1;
        private bool FuelTimer1 = false;

        private int FuelUp2;
        private int ResourcesUp2 = 5;
        private int EnergyUp2 = 10;
        private int OxygenUp2 = 10;
        private int WaterUp2 = 20;
        private int FoodUp2 = 5;
        private double FuelTimeUp2 = 1;
        private bool FuelTimer2 = false;

        private int FuelUp3;
        private int ResourcesUp3 = 5;
        private int EnergyUp3 = 20;
        private int OxygenUp3 = 15;
        private int WaterUp3 = 5;
        private int FoodUp3 = 10;
        private double FuelTimeUp3 = 1;
        private bool FuelTimer3 = false;

        private int FuelUp4;
        private int ResourcesUp4 = 5;
        private int EnergyUp4 = 30;
        private int OxygenUp4 = 20;
        private int WaterUp4 = 30;
        private int FoodUp4 = 5;
        private double FuelTimeUp4 = 1;
        private bool FuelTimer4 = false;

        /// <summary>
        /// This one-time build costs far more and takes 60 minutes. On completion Update zeroes all
        /// its costs and its timer instead of raising them.
        /// </summary>
        private int FuelUp5 = 600;
        private int ResourcesUp5 = 500;
        private int EnergyUp5 = 300;
        private int OxygenUp5 = 200;
        private int WaterUp5 = 250;
        private int FoodUp5 = 550;
        private double FuelTimeUp5 = 60;
        private bool FuelTimer5 = false;
        /// <summary>
        /// Becomes true when the rover garage build completes, and from then on blocks
        /// RoverGarageUpgradeClick. Its label and permission are both saved.
        /// </summary>
        private bool rovergaragePermission = false;

        private int FuelUp6 = 700;
        private int ResourcesUp6 = 900;
        private int EnergyUp6 = 600;
        private int OxygenUp6 = 500;
        private int WaterUp6 = 550;
        private int FoodUp6 = 850;
        private double FuelTimeUp6 = 90;
        private bool FuelTimer6 = false;
        /// <summary>
        /// Spaceport counterpart of rovergaragePermission: set when the 90-minute build finishes
        /// and checked by SpaceportUpgradeClick.
        /// </summary>
        private bool spaceportPermission = false;

        /// <summary>
        /// Cost labels, one set per upgrade group. Update writes the numbers each frame and
        /// ItemsValueColor tints them by affordability.
        /// </summary>
        public TextMeshProUGUI Fuelup;
        public TextMeshProUGUI Resourcesup;
        public TextMeshProUGUI Energyup;
        public TextMeshProUGUI Oxygenup;
        public TextMeshProUGUI Waterup;
        public TextMeshProUGUI Foodup;
        public TextMeshProUGUI FuelTimeup;

        public TextMeshProUGUI Fuelup1;
        public TextMeshProUGUI Resourcesup1;
        public TextMeshProUGUI Energyup1;
        public TextMeshProUGUI Oxygenup1;
        public TextMeshProUGUI Waterup1;
        public TextMeshProUGUI Foodup1;
        public TextMeshProUGUI FuelTimeup1;

        public TextMeshProUGUI Fuelup2;
        public TextMeshProUGUI Resourcesup2;
        public TextMeshProUGUI Energyup2;
        public TextMeshProUGUI Oxygenup2;
        public TextMeshProUGUI Waterup2;
        public TextMeshProUGUI Foodup2;
        public TextMeshProUGUI FuelTimeup2;

        public TextMeshProUGUI Fuelup3;
        public TextMeshProUGUI Resourcesup3;
        public TextMeshProUGUI Energyup3;
        public TextMeshProUGUI Oxygenup3;
        public TextMeshProUGUI Waterup3;
        public TextMeshProUGUI Foodup3;
        public TextMeshProUGUI FuelTimeup3;

        public TextMeshProUGUI Fuelup4;
        public TextMeshProUGUI Resourcesup4;
        public TextMeshProUGUI Energyup4;
        public TextMeshProUGUI Oxygenup4;
        public TextMeshProUGUI Waterup4;
        public TextMeshProUGUI Foodup4;
        public TextMeshProUGUI FuelTimeup4;

        public TextMeshProUGUI Fuelup5;
        public TextMeshProUGUI Resourcesup5;
        public TextMeshProUGUI Energyup5;
        public TextMeshProUGUI Oxygenup5;
        public TextMeshProUGUI Waterup5;
        public TextMeshProUGUI Foodup5;
        public TextMeshProUGUI FuelTimeup5;

        public TextMeshProUGUI Fuelup6;
        public TextMeshProUGUI Resourcesup6;
        public TextMeshProUGUI Energyup6;
        public TextMeshProUGUI Oxygenup6;
        public TextMeshProUGUI Waterup6;
        public TextMeshProUGUI Foodup6;
        public TextMeshProUGUI FuelTimeup6;

        /// <summary>
        /// Unity calls Start before the first Update. Loading here therefore happens before
        /// Update's first SaveData, which would otherwise overwrite the file with the default field
        /// values.
        /// </summary>
        void Start()
        {
            LoadData();
        }

        /// <summary>
        /// The order per frame is: save, advance the clock, recolour costs, refresh stats, add
        /// production, show stocks, then handle each upgrade group. Because saving comes first, the
        /// file always holds the previous frame's state.
        /// </summary>
        void Update()
        {
            // This rewrites the whole save file every frame, so a quit at any moment loses at most
            // one frame of progress.
            SaveData();
            GameTime();

            // The colours compare against stocks before this frame's production is added. A cost
            // can therefore stay red for one extra frame after the stock reaches it.
            ItemsValueColor();

            Score.text = score.ToString();

            statsFuel.text = fuelProd.ToString();
            statsEnergy.text = energyProd.ToString();
            statsOxygen.text = oxygenProd.ToString();
            statsWater.text = waterProd.ToString();
            statsFood.text = foodProd.ToString();

            // Time.deltaTime is in seconds, so dividing by 60 makes the rate per minute. For
            // example, with fuelProd 2 and a 0.02 s frame, fuel grows by 2 × 0.02 / 60 ≈ 0.00067.
            // Over 60 seconds that adds 2 units.
            fuel += fuelProd * (Time.deltaTime / 60);
            energy += energyProd * (Time.deltaTime / 60);
            oxygen += oxygenProd * (Time.deltaTime / 60);
            water += waterProd * (Time.deltaTime / 60);
            food += foodProd * (Time.deltaTime / 60);

            // Math.Round with no mode rounds a midpoint to the even neighbour, so a stock of 2.5
            // shows as 2 and 3.5 as 4.
            fueltxt.text = Math.Round(fuel, 0).ToString();
            resourcestxt.text = Math.Round(resources, 0).ToString();
            energytxt.text = Math.Round(energy, 0).ToString();
            oxygentxt.text = Math.Round(oxygen, 0).ToString();
            watertxt.text = Math.Round(water, 0).ToString();
            foodtxt.text = Math.Round(food, 0).ToString();

            coinstxt.text = coins.ToString();


            //Fuel Upgrade

            Fuelup.text = FuelUp.ToString();
            // The cost labels are refreshed every frame, so after a completion raises the costs
            // the new figures appear on the next frame.
            Resourcesup.text = ResourcesUp.ToString();
            Energyup.text = EnergyUp.ToString();
            Oxygenup.text = OxygenUp.ToString();
            Waterup.text = WaterUp.ToString();
            Foodup.text = FoodUp.ToString();
            fuelLeveltxt.text = fuellevel.ToString();
            // The quoted part of the format is literal text, so 0.5 minutes left shows as "0.5
            // Min".
            FuelTimeup.text = FuelTimeUp0.ToString("0.0 Min");

            // This branch handles the fuel upgrade, which repeats without limit. Each frame the
            // remaining minutes shrink by the frame time in minutes.
            if (FuelTimer == true)
            {
                FuelTimeUp0 = FuelTimeUp0 - Time.deltaTime / 60;
                fuelUpgradetxt.text = "In process";
                // The finish test is strictly below zero, so the upgrade completes on the frame
                // after the countdown passes zero and may overshoot by up to one frame.
                if (FuelTimeUp0 < 0)
                {
                    FuelTimer = false;
                    fuelProd++;
                    fuellevel++;
                    // The next duration in minutes equals the new level plus one. For example, the
                    // first run lasts 1 minute; after it fuellevel is 1, so the next run lasts 2
                    // minutes and the one after that 3.
                    FuelTimeUp0 = fuellevel + 1;
                    // Costs rise after each completion. Starting from 0/5/20/15/15/10, the first
                    // completion makes them 1/6/25/20/20/15.
                    FuelUp++;
                    ResourcesUp++;
                    EnergyUp = EnergyUp + 5;
                    OxygenUp = OxygenUp + 5;
                    WaterUp = WaterUp + 5;
                    FoodUp = FoodUp + 5;
                    // The level is incremented before this line, so the first completion adds 100,
                    // the second 200, and so on.
                    score = score + fuellevel * 100;
                    fuelUpgradetxt.text = "Upgrade";
                }
            }

            //Solar Upgrade

            Fuelup1.text = FuelUp1.ToString();
            // The solar group works like the fuel group, but its completion raises energyProd and
            // uses solarlevel for the next duration and the score.
            Resourcesup1.text = ResourcesUp1.ToString();
            Energyup1.text = EnergyUp1.ToString();
            Oxygenup1.text = OxygenUp1.ToString();
            Waterup1.text = WaterUp1.ToString();
            Foodup1.text = FoodUp1.ToString();
            solarLeveltxt.text = solarlevel.ToString();
            FuelTimeup1.text = FuelTimeUp1.ToString("0.0 Min");

            if (FuelTimer1 == true)
            {
                FuelTimeUp1 = FuelTimeUp1 - Time.deltaTime / 60;
                solarUpgradetxt.text = "In process";
                if (FuelTimeUp1 < 0)
                {
                    FuelTimer1 = false;
                    energyProd++;
                    solarlevel++;
                    FuelTimeUp1 = solarlevel + 1;
                    FuelUp1++;
                    ResourcesUp1++;
                    EnergyUp1 = EnergyUp1 + 5;
                    OxygenUp1 = OxygenUp1 + 5;
                    WaterUp1 = WaterUp1 + 5;
                    FoodUp1 = FoodUp1 + 5;
                    score = score + solarlevel * 100;
                    solarUpgradetxt.text = "Upgrade";
                }
            }

            //Oxygen Upgrade

            Fuelup2.text = FuelUp2.ToString();
            // The oxygen group works like the fuel group, raising oxygenProd and using
            // oxygenlevel.
            Resourcesup2.text = ResourcesUp2.ToString();
            Energyup2.text = EnergyUp2.ToString();
            Oxygenup2.text = OxygenUp2.ToString();
            Waterup2.text = WaterUp2.ToString();
            Foodup2.text = FoodUp2.ToString();
            oxygenLeveltxt.text = oxygenlevel.ToString();
            FuelTimeup2.text = FuelTimeUp2.ToString("0.0 Min");

            if (FuelTimer2 == true)
            {
                FuelTimeUp2 = FuelTimeUp2 - Time.deltaTime / 60;
                oxygenUpgradetxt.text = "In process";
                if (FuelTimeUp2 < 0)
                {
                    FuelTimer2 = false;
                    oxygenProd++;
                    oxygenlevel++;
                    FuelTimeUp2 = oxygenlevel + 1;
                    FuelUp2++;
                    ResourcesUp2++;
                    EnergyUp2 = EnergyUp2 + 5;
                    OxygenUp2 = OxygenUp2 + 5;
                    WaterUp2 = WaterUp2 + 5;
                    FoodUp2 = FoodUp2 + 5;
                    score = score + oxygenlevel * 100;
                    oxygenUpgradetxt.text = "Upgrade";
                }
            }

            //Water Upgrade

            Fuelup3.text = FuelUp3.ToString();
            // The water group works like the fuel group, raising waterProd and using waterlevel.
            Resourcesup3.text = ResourcesUp3.ToString();
            Energyup3.text = EnergyUp3.ToString();
            Oxygenup3.text = OxygenUp3.ToString();
            Waterup3.text = WaterUp3.ToString();
            Foodup3.text = FoodUp3.ToString();
            waterLeveltxt.text = waterlevel.ToString();
            FuelTimeup3.text = FuelTimeUp3.ToString("0.0 Min");

            if (FuelTimer3 == true)
            {
                FuelTimeUp3 = FuelTimeUp3 - Time.deltaTime / 60;
                waterUpgradetxt.text = "In process";
                if (FuelTimeUp3 < 0)
                {
                    FuelTimer3 = false;
                    waterProd++;
                    waterlevel++;
                    FuelTimeUp3 = waterlevel + 1;
                    FuelUp3++;
                    ResourcesUp3++;
                    EnergyUp3 = EnergyUp3 + 5;
                    OxygenUp3 = OxygenUp3 + 5;
                    WaterUp3 = WaterUp3 + 5;
                    FoodUp3 = FoodUp3 + 5;
                    score = score + waterlevel * 100;
                    waterUpgradetxt.text = "Upgrade";
                }
            }

            //Food Upgrade

            Fuelup4.text = FuelUp4.ToString();
            // The greenhouse group works like the fuel group, raising foodProd and using
            // greenhouselevel.
            Resourcesup4.text = ResourcesUp4.ToString();
            Energyup4.text = EnergyUp4.ToString();
            Oxygenup4.text = OxygenUp4.ToString();
            Waterup4.text = WaterUp4.ToString();
            Foodup4.text = FoodUp4.ToString();
            greenhouseLeveltxt.text = greenhouselevel.ToString();
            FuelTimeup4.text = FuelTimeUp4.ToString("0.0 Min");

            if (FuelTimer4 == true)
            {
                FuelTimeUp4 = FuelTimeUp4 - Time.deltaTime / 60;
                greenhouseUpgradetxt.text = "In process";
                if (FuelTimeUp4 < 0)
                {
                    FuelTimer4 = false;
                    foodProd++;
                    greenhouselevel++;
                    FuelTimeUp4 = greenhouselevel + 1;
                    FuelUp4++;
                    ResourcesUp4++;
                    EnergyUp4 = EnergyUp4 + 5;
                    OxygenUp4 = OxygenUp4 + 5;
                    WaterUp4 = WaterUp4 + 5;
                    FoodUp4 = FoodUp4 + 5;
                    score = score + greenhouselevel * 100;
                    greenhouseUpgradetxt.text = "Upgrade";
                }
            }

            //Rovergarage Upgrade

            Fuelup5.text = FuelUp5.ToString();
            // The rover garage is the one-time build. Its completion changes no production rate;
            // it sets the permission flag, zeroes the costs and adds score.
            Resourcesup5.text = ResourcesUp5.ToString();
            Energyup5.text = EnergyUp5.ToString();
            Oxygenup5.text = OxygenUp5.ToString();
            Waterup5.text = WaterUp5.ToString();
            Foodup5.text = FoodUp5.ToString();
            rovergarageLeveltxt.text = rovergaragelevel.ToString();
            FuelTimeup5.text = FuelTimeUp5.ToString("0.0 Min");

            if (FuelTimer5 == true)
            {
                FuelTimeUp5 = FuelTimeUp5 - Time.deltaTime / 60;
                rovergarageUpgradetxt.text = "In process";
                if (FuelTimeUp5 < 0)
                {
                    // The permission flag is what stops a second purchase. Zeroed costs alone
                    // would let RoverGarageUpgradeClick start it again for free.
                    rovergaragePermission = true;
                    FuelTimer5 = false;
                    rovergaragelevel++;
                    // Zeroing the timer makes the label read "0.0 Min" from now on. The costs read
                    // 0 for the same reason.
                    FuelTimeUp5 = 0;
                    FuelUp5 = 0;
                    ResourcesUp5 = 0;
                    EnergyUp5 = 0;
                    OxygenUp5 = 0;
                    WaterUp5 = 0;
                    FoodUp5 = 0;
                    // rovergaragelevel is 1 at this point, so the first completion adds 1000.
                    score = score + rovergaragelevel * 1000;
                    rovergarageUpgradetxt.text = "Completed";
                }
            }

            //Spaceport Upgrade

            Fuelup6.text = FuelUp6.ToString();
            // The spaceport follows the rover garage pattern with a 90-minute timer and a
            // 5000-per-level score reward.
            Resourcesup6.text = ResourcesUp6.ToString();
            Energyup6.text = EnergyUp6.ToString();
            Oxygenup6.text = OxygenUp6.ToString();
            Waterup6.text = WaterUp6.ToString();
            Foodup6.text = FoodUp6.ToString();
            spaceportLeveltxt.text = spaceportlevel.ToString();
            FuelTimeup6.text = FuelTimeUp6.ToString("0.0 Min");

            if (FuelTimer6 == true)
            {
                FuelTimeUp6 = FuelTimeUp6 - Time.deltaTime / 60;
                spaceportUpgradetxt.text = "In process";
                if (FuelTimeUp6 < 0)
                {
                    spaceportPermission = true;
                    FuelTimer6 = false;
                    spaceportlevel++;
                    FuelTimeUp6 = 0;
                    FuelUp6 = 0;
                    ResourcesUp6 = 0;
                    EnergyUp6 = 0;
                    OxygenUp6 = 0;
                    WaterUp6 = 0;
                    FoodUp6 = 0;
                    score = score + spaceportlevel * 5000;
                    spaceportUpgradetxt.text = "Completed";
                }
            }
        }

        /// <summary>
        /// Starts a fuel upgrade only when none is running and every stock covers its cost. It
        /// deducts all six costs at once and leaves completion to Update. If any check fails
        /// nothing changes, so a repeated click is harmless.
        /// </summary>
        public void FuelUpgradeClick()
        {
            // A stock equal to its cost is enough. FuelUp begins at 0, so the first fuel upgrade
            // needs no fuel.
            if (FuelTimer == false && fuel >= FuelUp && resources >= ResourcesUp && energy >= EnergyUp && oxygen >= OxygenUp && water >= WaterUp && food >= FoodUp)
            {
                FuelTimer = true;
                fuel -= FuelUp;
                resources -= ResourcesUp;
                energy -= EnergyUp;
                oxygen -= OxygenUp;
                water -= WaterUp;
                food -= FoodUp;
            }
        }

        /// <summary>
        /// Solar counterpart of FuelUpgradeClick, using the group-1 costs and FuelTimer1.
        /// </summary>
        public void SolarUpgradeClick()
        {
            if (FuelTimer1 == false && fuel >= FuelUp1 && resources >= ResourcesUp1 && energy >= EnergyUp1 && oxygen >= OxygenUp1 && water >= WaterUp1 && food >= FoodUp1)
            {
                FuelTimer1 = true;
                fuel -= FuelUp1;
                resources -= ResourcesUp1;
                energy -= EnergyUp1;
                oxygen -= OxygenUp1;
                water -= WaterUp1;
                food -= FoodUp1;
            }
        }

        /// <summary>
        /// Oxygen counterpart, using the group-2 costs and FuelTimer2.
        /// </summary>
        public void OxygenUpgradeClick()
        {
            if (FuelTimer2 == false && fuel >= FuelUp2 && resources >= ResourcesUp2 && energy >= EnergyUp2 && oxygen >= OxygenUp2 && water >= WaterUp2 && food >= FoodUp2)
            {
                FuelTimer2 = true;
                fuel -= FuelUp2;
                resources -= ResourcesUp2;
                energy -= EnergyUp2;
                oxygen -= OxygenUp2;
                water -= WaterUp2;
                food -= FoodUp2;
            }
        }

        /// <summary>
        /// Water counterpart, using the group-3 costs and FuelTimer3.
        /// </summary>
        public void WaterUpgradeClick()
        {
            if (FuelTimer3 == false && fuel >= FuelUp3 && resources >= ResourcesUp3 && energy >= EnergyUp3 && oxygen >= OxygenUp3 && water >= WaterUp3 && food >= FoodUp3)
            {
                FuelTimer3 = true;
                fuel -= FuelUp3;
                resources -= ResourcesUp3;
                energy -= EnergyUp3;
                oxygen -= OxygenUp3;
                water -= WaterUp3;
                food -= FoodUp3;
            }
        }

        /// <summary>
        /// Greenhouse counterpart, using the group-4 costs and FuelTimer4.
        /// </summary>
        public void GreenhouseUpgradeClick()
        {
            if (FuelTimer4 == false && fuel >= FuelUp4 && resources >= ResourcesUp4 && energy >= EnergyUp4 && oxygen >= OxygenUp4 && water >= WaterUp4 && food >= FoodUp4)
            {
                FuelTimer4 = true;
                fuel -= FuelUp4;
                resources -= ResourcesUp4;
                energy -= EnergyUp4;
                oxygen -= OxygenUp4;
                water -= WaterUp4;
                food -= FoodUp4;
            }
        }

        /// <summary>
        /// Adds a check on rovergaragePermission, so the build can be bought only until it has
        /// finished once.
        /// </summary>
        public void RoverGarageUpgradeClick()
        {
            if (FuelTimer5 == false && rovergaragePermission == false && fuel >= FuelUp5 && resources >= ResourcesUp5 && energy >= EnergyUp5 && oxygen >= OxygenUp5 && water >= WaterUp5 && food >= FoodUp5)
            {
                FuelTimer5 = true;
                fuel -= FuelUp5;
                resources -= ResourcesUp5;
                energy -= EnergyUp5;
                oxygen -= OxygenUp5;
                water -= WaterUp5;
                food -= FoodUp5;
            }
        }

        /// <summary>
        /// Same gate as the rover garage, using spaceportPermission and the group-6 costs.
        /// </summary>
        public void SpaceportUpgradeClick()
        {
            if (FuelTimer6 == false && spaceportPermission == false && fuel >= FuelUp6 && resources >= ResourcesUp6 && energy >= EnergyUp6 && oxygen >= OxygenUp6 && water >= WaterUp6 && food >= FoodUp6)
            {
                FuelTimer6 = true;
                fuel -= FuelUp6;
                resources -= ResourcesUp6;
                energy -= EnergyUp6;
                oxygen -= OxygenUp6;
                water -= WaterUp6;
                food -= FoodUp6;
            }
        }

        /// <summary>
        /// Serialises the whole game state into one JSON object with SimpleJSON and writes it to
        /// the persistent data folder. Every key here must match a key read in LoadData. A key
        /// added on one side only is either lost on reload or comes back as an empty value.
        /// </summary>
        public void SaveData()
        {
            // The upgrade label texts are saved along with the numbers. Their state ("Completed"
            // in particular) is not derived again from the flags on load.
            JSONObject jsonSaveData = new JSONObject
            {
                {"fuelUpgradetxt", fuelUpgradetxt.text },
                {"solarUpgradetxt", solarUpgradetxt.text },
                {"oxygenUpgradetxt", oxygenUpgradetxt.text },
                {"waterUpgradetxt", waterUpgradetxt.text },
                {"greenhouseUpgradetxt", greenhouseUpgradetxt.text },
                {"rovergarageUpgradetxt", rovergarageUpgradetxt.text },
                {"spaceportUpgradetxt", spaceportUpgradetxt.text },

                {"fuel", fuel },
                {"resources", resources },
                {"energy", energy },
                {"oxygen", oxygen },
                {"water", water },
                {"food", food },

                {"coins", coins },

                {"fuellevel", fuellevel },
                {"solarlevel", solarlevel },
                {"oxygenlevel", oxygenlevel },
                {"waterlevel", waterlevel },
                {"greenhouselevel", greenhouselevel },
                {"rovergaragelevel", rovergaragelevel },
                {"spaceportlevel", spaceportlevel },

                {"fuelProd", fuelProd },
                {"energyProd", energyProd },
                {"waterProd", waterProd },
                {"oxygenProd", oxygenProd },
                {"foodProd", foodProd },

                {"Dni", Dni },
                {"Hodiny", Hodiny },
                {"Minuty", Minuty },
                {"Sekundy", Sekundy },

                {"FuelUp", FuelUp },
                {"ResourcesUp", ResourcesUp },
                {"EnergyUp", EnergyUp },
                {"OxygenUp", OxygenUp },
                {"WaterUp", WaterUp },
                {"FoodUp", FoodUp },
                {"FuelTimeUp0", FuelTimeUp0 },
                {"FuelTimer", FuelTimer },

                {"FuelUp1", FuelUp1 },
                {"ResourcesUp1", ResourcesUp1 },
                {"EnergyUp1", EnergyUp1 },
                {"OxygenUp1", OxygenUp1 },
                {"WaterUp1", WaterUp1 },
                {"FoodUp1", FoodUp1 },
                {"FuelTimeUp1", FuelTimeUp1 },
                {"FuelTimer1", FuelTimer1 },

                {"FuelUp2", FuelUp2 },
                {"ResourcesUp2", ResourcesUp2 },
                {"EnergyUp2", EnergyUp2 },
                {"OxygenUp2", OxygenUp2 },
                {"WaterUp2", WaterUp2 },
                {"FoodUp2", FoodUp2 },
                {"FuelTimeUp2", FuelTimeUp2 },
                {"FuelTimer2", FuelTimer2 },

                {"FuelUp3", FuelUp3 },
                {"ResourcesUp3", ResourcesUp3 },
                {"EnergyUp3", EnergyUp3 },
                {"OxygenUp3", OxygenUp3 },
                {"WaterUp3", WaterUp3 },
                {"FoodUp3", FoodUp3 },
                {"FuelTimeUp3", FuelTimeUp3 },
                {"FuelTimer3", FuelTimer3 },

                {"FuelUp4", FuelUp4 },
                {"ResourcesUp4", ResourcesUp4 },
                {"EnergyUp4", EnergyUp4 },
                {"OxygenUp4", OxygenUp4 },
                {"WaterUp4", WaterUp4 },
                {"FoodUp4", FoodUp4 },
                {"FuelTimeUp4", FuelTimeUp4 },
                {"FuelTimer4", FuelTimer4 },

                {"FuelUp5", FuelUp5 },
                {"ResourcesUp5", ResourcesUp5 },
                {"EnergyUp5", EnergyUp5 },
                {"OxygenUp5", OxygenUp5 },
                {"WaterUp5", WaterUp5 },
                {"FoodUp5", FoodUp5 },
                {"FuelTimeUp5", FuelTimeUp5 },
                {"FuelTimer5", FuelTimer5 },

                {"FuelUp6", FuelUp6 },
                {"ResourcesUp6", ResourcesUp6 },
                {"EnergyUp6", EnergyUp6 },
                {"OxygenUp6", OxygenUp6 },
                {"WaterUp6", WaterUp6 },
                {"FoodUp6", FoodUp6 },
                {"FuelTimeUp6", FuelTimeUp6 },
                {"FuelTimer6", FuelTimer6 },

                {"playerName", playerName.text },
                { "score", score },
                {"rovergaragePermission", rovergaragePermission },
                {"spaceportPermission", spaceportPermission }
            };

            // WriteAllText replaces the whole file each call rather than appending to it.
            File.WriteAllText(Application.persistentDataPath + "/PlayerSave.json", jsonSaveData.ToString());
        }

        /// <summary>
        /// Restores every field saved by SaveData. If the file is missing it returns at once and
        /// leaves the field initialisers in place, which is how a new game starts.
        /// </summary>
        public void LoadData()
        {
            if (!File.Exists(Application.persistentDataPath + "/PlayerSave.json"))
            {
                return;
            }

            string saveData = File.ReadAllText(Application.persistentDataPath + "/PlayerSave.json");
            // JSON.Parse returns a generic node. The cast gives a JSONObject when the file's root
            // is an object, as SaveData writes it.
            JSONObject json = JSON.Parse(saveData) as JSONObject;


            // Label texts are restored first. Update later overwrites a label only while its timer
            // runs or when it completes.
            fuelUpgradetxt.text = json["fuelUpgradetxt"];
            solarUpgradetxt.text = json["solarUpgradetxt"];
            oxygenUpgradetxt.text = json["oxygenUpgradetxt"];
            waterUpgradetxt.text = json["waterUpgradetxt"];
            greenhouseUpgradetxt.text = json["greenhouseUpgradetxt"];
            rovergarageUpgradetxt.text = json["rovergarageUpgradetxt"];
            spaceportUpgradetxt.text = json["spaceportUpgradetxt"];

            // SimpleJSON nodes convert implicitly to string, double, int and bool, so each field
            // takes the type of its assignment target.
            fuel = json["fuel"];
            resources = json["resources"];
            energy = json["energy"];
            oxygen = json["oxygen"];
            water = json["water"];
            food = json["food"];

            coins = json["coins"];

            fuellevel = json["fuellevel"];
            solarlevel = json["solarlevel"];
            oxygenlevel = json["oxygenlevel"];
            waterlevel = json["waterlevel"];
            greenhouselevel = json["greenhouselevel"];
            rovergaragelevel = json["rovergaragelevel"];
            spaceportlevel = json["spaceportlevel"];

            fuelProd = json["fuelProd"];
            energyProd = json["energyProd"];
            waterProd = json["waterProd"];
            oxygenProd = json["oxygenProd"];
            foodProd = json["foodProd"];

            Dni = json["Dni"];
            Hodiny = json["Hodiny"];
            Minuty = json["Minuty"];
            Sekundy = json["Sekundy"];

            FuelUp = json["FuelUp"];
            ResourcesUp = json["ResourcesUp"];
            EnergyUp = json["EnergyUp"];
            OxygenUp = json["OxygenUp"];
            WaterUp = json["WaterUp"];
            FoodUp = json["FoodUp"];
            FuelTimeUp0 = json["FuelTimeUp0"];
            // A timer flag saved as true resumes the countdown from the saved remaining minutes on
            // the first Update. The costs for that run were already deducted before saving, so
            // they are not charged again.
            FuelTimer = json["FuelTimer"];

            FuelUp1 = json["FuelUp1"];
            ResourcesUp1 = json["ResourcesUp1"];
            EnergyUp1 = json["EnergyUp1"];
            OxygenUp1 = json["OxygenUp1"];
            WaterUp1 = json["WaterUp1"];
            FoodUp1 = json["FoodUp1"];
            FuelTimeUp1 = json["FuelTimeUp1"];
            FuelTimer1 = json["FuelTimer1"];

            FuelUp2 = json["FuelUp2"];
            ResourcesUp2 = json["ResourcesUp2"];
            EnergyUp2 = json["EnergyUp2"];
            OxygenUp2 = json["OxygenUp2"];
            WaterUp2 = json["WaterUp2"];
            FoodUp2 = json["FoodUp2"];
            FuelTimeUp2 = json["FuelTimeUp2"];
            FuelTimer2 = json["FuelTimer2"];

            FuelUp3 = json["FuelUp3"];
            ResourcesUp3 = json["ResourcesUp3"];
            EnergyUp3 = json["EnergyUp3"];
            OxygenUp3 = json["OxygenUp3"];
            WaterUp3 = json["WaterUp3"];
            FoodUp3 = json["FoodUp3"];
            FuelTimeUp3 = json["FuelTimeUp3"];
            FuelTimer3 = json["FuelTimer3"];

            FuelUp4 = json["FuelUp4"];
            ResourcesUp4 = json["ResourcesUp4"];
            EnergyUp4 = json["EnergyUp4"];
            OxygenUp4 = json["OxygenUp4"];
            WaterUp4 = json["WaterUp4"];
            FoodUp4 = json["FoodUp4"];
            FuelTimeUp4 = json["FuelTimeUp4"];
            FuelTimer4 = json["FuelTimer4"];

            FuelUp5 = json["FuelUp5"];
            ResourcesUp5 = json["ResourcesUp5"];
            EnergyUp5 = json["EnergyUp5"];
            OxygenUp5 = json["OxygenUp5"];
            WaterUp5 = json["WaterUp5"];
            FoodUp5 = json["FoodUp5"];
            FuelTimeUp5 = json["FuelTimeUp5"];
            FuelTimer5 = json["FuelTimer5"];

            FuelUp6 = json["FuelUp6"];
            ResourcesUp6 = json["ResourcesUp6"];
            EnergyUp6 = json["EnergyUp6"];
            OxygenUp6 = json["OxygenUp6"];
            WaterUp6 = json["WaterUp6"];
            FoodUp6 = json["FoodUp6"];
            FuelTimeUp6 = json["FuelTimeUp6"];
            FuelTimer6 = json["FuelTimer6"];

            // The player name is restored into the input field, and the next frame's SaveData
            // writes it straight back out.
            playerName.text = json["playerName"];
            score = json["score"];
            spaceportPermission = json["spaceportPermission"];
            rovergaragePermission = json["rovergaragePermission"];
        }

        /// <summary>
        /// Advances the in-game clock by real seconds and shows it as "Day: d  hh:mm:ss". It runs
        /// once per frame from Update.
        /// </summary>
        public void GameTime()
        {

            // The clock runs at real time: one second of play adds one to Sekundy.
            Sekundy += Time.deltaTime;

            // The seconds carry is checked first. Because this is an else-if chain, at most one of
            // the three carries happens per frame, and minute or hour carries run only on frames
            // where seconds did not roll over. Resetting to 0 drops any fraction above 59.
            if (Sekundy > 59)
            {
                Sekundy = 0;
                Minuty += 1;
            }
            else if (Minuty > 59)
            {
                // For example, once Minuty reaches 60 it is reset here on a later frame where
                // Sekundy has not passed 59, and Hodiny goes up by one.
                Minuty = 0;
                Hodiny += 1;
            }
            else if (Hodiny > 23)
            {
                Hodiny = 0;
                Dni += 1;
            }

            // The "00" format pads to two digits, so Hodiny 5 shows as "05". Seconds are rounded
            // first, so 7.6 shows as "08".
            gameTime.text = "Day: " + Dni + "  " + Hodiny.ToString("00") + ":" + Minuty.ToString("00") +
                ":" + Math.Round(Sekundy, 0).ToString("00");

        }

        /// <summary>
        /// Tints each cost label red when the matching stock is below it, otherwise white or black
        /// depending on the panel. The comparisons use the current costs, which change after
        /// completions.
        /// </summary>
        public void ItemsValueColor()
        {

            // The first panel uses white for affordable costs.
            if (fuel < FuelUp)
            { Fuelup.color = Color.red; }
            else { Fuelup.color = Color.white; }

            if (resources < ResourcesUp)
            { Resourcesup.color = Color.red; }
            else { Resourcesup.color = Color.white; }

            if (energy < EnergyUp)
            { Energyup.color = Color.red; }
            else { Energyup.color = Color.white; }

            if (oxygen < OxygenUp)
            { Oxygenup.color = Color.red; }
            else { Oxygenup.color = Color.white; }

            if (water < WaterUp)
            { Waterup.color = Color.red; }
            else { Waterup.color = Color.white; }

            if (food < FoodUp)
            { Foodup.color = Color.red; }
            else { Foodup.color = Color.white; }

            //Second upgrade

            if (fuel < FuelUp1)
            { Fuelup1.color = Color.red; }
            else { Fuelup1.color = Color.black; }

            // The second panel (solar) uses black for affordable costs, as do the third, fifth and
            // sixth panels.
            if (resources < ResourcesUp1)
            { Resourcesup1.color = Color.red; }
            else { Resourcesup1.color = Color.black; }

            if (energy < EnergyUp1)
            { Energyup1.color = Color.red; }
            else { Energyup1.color = Color.black; }

            if (oxygen < OxygenUp1)
            { Oxygenup1.color = Color.red; }
            else { Oxygenup1.color = Color.black; }

            if (water < WaterUp1)
            { Waterup1.color = Color.red; }
            else { Waterup1.color = Color.black; }

            if (food < FoodUp1)
            { Foodup1.color = Color.red; }
            else { Foodup1.color = Color.black; }

            //Third upgrade

            if (fuel < FuelUp2)
            { Fuelup2.color = Color.red; }
            else { Fuelup2.color = Color.black; }

            if (resources < ResourcesUp2)
            { Resourcesup2.color = Color.red; }
            else { Resourcesup2.color = Color.black; }

            if (energy < EnergyUp2)
            { Energyup2.color = Color.red; }
            else { Energyup2.color = Color.black; }

            if (oxygen < OxygenUp2)
            { Oxygenup2.color = Color.red; }
            else { Oxygenup2.color = Color.black; }

            if (water < WaterUp2)
            { Waterup2.color = Color.red; }
            else { Waterup2.color = Color.black; }

            if (food < FoodUp2)
            { Foodup2.color = Color.red; }
            else { Foodup2.color = Color.black; }

            //Fourth upgrade

            if (fuel < FuelUp3)
            { Fuelup3.color = Color.red; }
            else { Fuelup3.color = Color.white; }

            // The fourth panel (water) goes back to white for affordable costs.
            if (resources < ResourcesUp3)
            { Resourcesup3.color = Color.red; }
            else { Resourcesup3.color = Color.white; }

            if (energy < EnergyUp3)
            { Energyup3.color = Color.red; }
            else { Energyup3.color = Color.white; }

            if (oxygen < OxygenUp3)
            { Oxygenup3.color = Color.red; }
            else { Oxygenup3.color = Color.white; }

            if (water < WaterUp3)
            { Waterup3.color = Color.red; }
            else { Waterup3.color = Color.white; }

            if (food < FoodUp3)
            { Foodup3.color = Color.red; }
            else { Foodup3.color = Color.white; }

            //Fifth upgrade

            if (fuel < FuelUp4)
            { Fuelup4.color = Color.red; }
            else { Fuelup4.color = Color.black; }

            if (resources < ResourcesUp4)
            { Resourcesup4.color = Color.red; }
            else { Resourcesup4.color = Color.black; }

            if (energy < EnergyUp4)
            { Energyup4.color = Color.red; }
            else { Energyup4.color = Color.black; }

            if (oxygen < OxygenUp4)
            { Oxygenup4.color = Color.red; }
            else { Oxygenup4.color = Color.black; }

            if (water < WaterUp4)
            { Waterup4.color = Color.red; }
            else { Waterup4.color = Color.black; }

            if (food < FoodUp4)
            { Foodup4.color = Color.red; }
            else { Foodup4.color = Color.black; }


            //v6

            if (fuel < FuelUp5)
            { Fuelup5.color = Color.red; }
            else { Fuelup5.color = Color.black; }

            // After the rover garage completes, its costs are 0. From then on these labels stay
            // red only if a stock is below zero.
            if (resources < ResourcesUp5)
            { Resourcesup5.color = Color.red; }
            else { Resourcesup5.color = Color.black; }

            if (energy < EnergyUp5)
            { Energyup5.color = Color.red; }
            else { Energyup5.color = Color.black; }

            if (oxygen < OxygenUp5)
            { Oxygenup5.color = Color.red; }
            else { Oxygenup5.color = Color.black; }

            if (water < WaterUp5)
            { Waterup5.color = Color.red; }
            else { Waterup5.color = Color.black; }

            if (food < FoodUp5)
            { Foodup5.color = Color.red; }
            else { Foodup5.color = Color.black; }


            //v7

            if (fuel < FuelUp6)
            { Fuelup6.color = Color.red; }
            else { Fuelup6.color = Color.white; }

            // The spaceport panel uses white for affordable costs.
            if (resources < ResourcesUp6)
            { Resourcesup6.color = Color.red; }
            else { Resourcesup6.color = Color.white; }

            if (energy < EnergyUp6)
            { Energyup6.color = Color.red; }
            else { Energyup6.color = Color.white; }

            if (oxygen < OxygenUp6)
            { Oxygenup6.color = Color.red; }
            else { Oxygenup6.color = Color.white; }

            if (water < WaterUp6)
            { Waterup6.color = Color.red; }
            else { Waterup6.color = Color.white; }

            if (food < FoodUp6)
            { Foodup6.color = Color.red; }
            else { Foodup6.color = Color.white; }

        }

        /// <summary>
        /// Trades 200 coins for 100 fuel only when the balance covers the price; otherwise it does
        /// nothing. Each click is one trade.
        /// </summary>
        public void FuelConvertor()
        {
            if (coins >= 200)
            {
                coins -= 200;
                fuel += 100;
            }
        }

        /// <summary>
        /// Resources are the dearest trade: 500 coins for 100 units. No production rate ever adds
        /// resources.
        /// </summary>
        public void ResourcesConvertor()
        {
            if (coins >= 500)
            {
                coins -= 500;
                resources += 100;
            }
        }

        /// <summary>
        /// Energy, oxygen, water and food each cost 100 coins per 100 units. The same
        /// all-or-nothing coin check applies.
        /// </summary>
        public void EnergyConvertor()
        {
            if (coins >= 100)
            {
                coins -= 100;
                energy += 100;
            }
        }

        public void OxygenConvertor()
        {
            if (coins >= 100)
            {
                coins -= 100;
                oxygen += 100;
            }
        }

        public void WaterConvertor()
        {
            if (coins >= 100)
            {
                coins -= 100;
                water += 100;
            }
        }

        public void FoodConvertor()
        {
            if (coins >= 100)
            {
                coins -= 100;
                food += 100;
            }
        }

    }
}
