/*
 * Checks Simulator battle losses against the loss formula, SQLSettings storage in a temporary
 * SQLite file, DynamicWoodClayIronCrop's live arithmetic, and the KID and coordinate conversions
 * of Utils. The simulator tests build one-sided armies with Attack and compare Losts with
 * Fraction's numbers. SQLSettingsTests creates the tables for each test in its constructor and
 * deletes the file in Dispose. It reads values back through new SQLSettings instances, so only
 * what reached the database counts.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using SytaRix.Lorberix.Races;
using Xunit;

namespace SytaRix.Tests
{
    public class SimulatorTests
    {
        // The loss exponent of Simulator.WinnerLoses for the troops of both sides.
        static double Fraction(double winner, double loser, int troops)
        {
            // Worked example: Fraction(4000, 1750, 150) = 0.4375^(2 × (1.8592 − 150^0.015)) =
            // 0.4375^1.5623 ≈ 0.2749.
            return Math.Pow(loser / winner, 2 * (1.8592 - Math.Pow(troops, 0.015)));
        }

        static Army Attack(RaceType race, int slot, int count, Army defender, bool raid)
        {
            // Only the given slot of the attacker is filled, and the two extra armies are passed
            // empty.
            Army attacker = new Army(), teuton = new Army(), gaul = new Army();
            attacker.Troops[slot] = count;
            // The Losts of both armies are filled through the ref parameters.
            Simulator.Calculate(race, ref attacker, ref defender, ref teuton, ref gaul, 1, 0, raid, false);
            return attacker;
        }

        [Fact]
        public void AttackWonKillsAllDefendersAndCostsTheAttackerItsShare()
        {
            Army defender = new Army();
            defender.Troops[0] = 50;   // 50 Legionnaires: 35 against infantry
            Army attacker = Attack(RaceType.Teuton, 0, 100, defender, false);   // 100 Clubswingers: 40 attack

            // 4000 is 100 × 40 attack, 1750 is 50 × 35 defence, and 150 is all troops. 100 ×
            // 0.2749 rounds to 27 lost.
            Assert.Equal((int)Math.Round(100 * Fraction(4000, 1750, 150)), attacker.Losts[0]);
            Assert.Equal(50, defender.Losts[0]);
            WoodClayIronCrop lost = Simulator.CalculateResourceLost(RaceType.Teuton, attacker);
            // 27 lost at 95 wood each is 2565.
            Assert.Equal(attacker.Losts[0] * 95, lost.Wood);
            // The 73 survivors times 60 give 4380.
            Assert.Equal((100 - attacker.Losts[0]) * 60, Simulator.CalculateLup(RaceType.Teuton, attacker));
        }

        [Fact]
        public void RaidSharesTheLossesBetweenBothSides()
        {
            Army defender = new Army();
            defender.Troops[0] = 50;
            Army attacker = Attack(RaceType.Teuton, 0, 100, defender, true);

            // With d ≈ 0.2749, share = d / (1 + d) ≈ 0.2156, so the attacker loses 22 of 100 and
            // the defender 39 of 50.
            double d = Fraction(4000, 1750, 150), share = d / (1 + d);
            Assert.Equal((int)Math.Round(100 * share), attacker.Losts[0]);
            Assert.Equal((int)Math.Round(50 * (1 - share)), defender.Losts[0]);
        }

        [Fact]
        public void AttackLostLosesEverything()
        {
            Army defender = new Army();
            defender.Troops[0] = 200;
            defender.Wall = 10;
            Army attacker = Attack(RaceType.Roman, 0, 10, defender, false);

            // Ten attackers against 200 defenders behind wall 10 lose every unit, while some
            // defenders survive.
            Assert.Equal(10, attacker.Losts[0]);
            Assert.True(defender.Losts[0] < 200);
        }

        [Fact]
        public void ScoutsFightOnlyScoutsAndDefendersLoseNothing()
        {
            Army defender = new Army();
            defender.Troops[0] = 100;  // Legionnaires do not count against scouts
            defender.Troops[3] = 5;    // Equites Legati: 20 each
            Army attacker = Attack(RaceType.Gaul, 2, 10, defender, false);   // Pathfinders: 35 each

            // 350 = 10 × 35 against 100 = 5 × 20. The 115 counts all three groups, the
            // Legionnaires included, and 10 × 0.1398 rounds to 1.
            Assert.Equal((int)Math.Round(10 * Fraction(350, 100, 115)), attacker.Losts[2]);
            Assert.Equal(0, defender.Losts[3]);

            // Fifty scouts give 1000 defence, above 350. The attack fails and all ten scouts are
            // lost, while the defending scouts still lose none.
            defender = new Army();
            defender.Troops[3] = 50;
            attacker = Attack(RaceType.Gaul, 2, 10, defender, false);
            Assert.Equal(10, attacker.Losts[2]);
            Assert.Equal(0, defender.Losts[3]);
        }
    }

    public class SQLSettingsTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets a fresh temp file, since xUnit builds one instance per test.
        /// </summary>
        readonly string file = Path.GetTempFileName();
        readonly DbConnection db;

        public SQLSettingsTests()
        {
            db = new System.Data.SQLite.SQLiteFactory().CreateConnection();
            db.ConnectionString = "Data Source=" + file;
            db.Open();
            using (DbCommand cmd = db.CreateCommand())
            {
                // x_variables replaces a row when a name repeats. x_flags gets one row, field 5
                // with flag 2, for the flag-type test.
                cmd.CommandText = "CREATE TABLE `x_variables` (`variable_name` varchar(50) NOT NULL UNIQUE ON CONFLICT REPLACE default '', `variable_value` varchar(255) NOT NULL default '', PRIMARY KEY (`variable_name`));" +
                    "CREATE TABLE `x_flags` (`map_id` int(10) NOT NULL default '0', `map_flag` mediumint(8) NOT NULL default '0', `map_cranny` mediumint(8) NOT NULL default '-1', `map_note` varchar(255) NOT NULL default '', PRIMARY KEY (`map_id`));" +
                    "CREATE TABLE `x_flags_types` (`flag_id` INTEGER PRIMARY KEY, `flag_text` varchar(100) NOT NULL default '', `flag_color` int(10) NOT NULL default '0', `flag_order` mediumint(8) NOT NULL default '0');" +
                    "CREATE TABLE `x_map_bookmarks` (`bookmark_id` int(10) NOT NULL default '0', `bookmark_x` mediumint(8) NOT NULL default '0', `bookmark_y` mediumint(8) NOT NULL default '0', `bookmark_describtion` varchar(100) NOT NULL default '', `bookmark_order` mediumint(8) NOT NULL default '0', PRIMARY KEY (`bookmark_id`));" +
                    "CREATE TABLE `x_highlights` (`highlight_text` varchar(100) NOT NULL default '', `highlight_type` mediumint(8) NOT NULL default '0', `highlight_color` int(10) NOT NULL default '0', `highlight_priority` mediumint(8) NOT NULL default '0', `highlight_condition_type` mediumint(8) NOT NULL default '0', `highlight_warn_before_attack` mediumint(1) NOT NULL default '0');" +
                    "INSERT INTO `x_flags` VALUES (5, 2, -1, 'x');";
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            db.Close();
            File.Delete(file);
        }

        [Fact]
        public void SettingsOfEachTypeAreReadBackAfterReopening()
        {
            SQLSettings settings = new SQLSettings(db);
            DateTime time = new DateTime(2026, 12, 13, 10, 20, 30);
            settings.SetSetting("s", "text");
            settings.SetSetting("i", 42);
            settings.SetSetting("b", true);
            settings.SetSetting("c", Color.FromArgb(1, 2, 3));
            settings.SetSetting("d", time);

            // A new SQLSettings must read every value from the database, not from the earlier
            // object.
            settings = new SQLSettings(db);
            Assert.Equal("text", settings.GetSetting("s", ""));
            Assert.Equal(42, settings.GetSetting("i", 0));
            Assert.True(settings.GetSetting("b", false));
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), settings.GetSetting("c", Color.Empty).ToArgb());
            Assert.Equal(time, settings.GetSetting("d", DateTime.MinValue));
            // A missing name returns the default.
            Assert.Equal(7, settings.GetSetting("missing", 7));
            Assert.Equal(42, settings.GetSetting<int>("i", 0));
            Assert.Equal(time, settings.GetSetting<DateTime>("d", DateTime.MinValue));
            settings.SetSetting("s", "x");
            // Stored text that does not parse as int yields the default 0.
            Assert.Equal(0, settings.GetSetting("s", 0));
        }

        [Fact]
        public void FlagTypesGetNewIdsAndDeletedTypesClearTheirFlags()
        {
            SQLSettings settings = new SQLSettings(db);
            settings.SetFlagTypes(new List<FlagType> {
                new FlagType { ID = 2, Text = "Farma", Color = Color.Red, Order = 1 },
                new FlagType { ID = 3, Text = "Nepriateľ", Color = Color.Blue, Order = 0 } });
            // The second call drops type 2 and adds one type without an ID.
            settings.SetFlagTypes(new List<FlagType> {
                new FlagType { ID = 3, Text = "Nepriateľ", Color = Color.Blue, Order = 0 },
                new FlagType { Text = "Nová", Color = Color.Green, Order = 1 } });

            List<FlagType> types = settings.GetFlagTypes();
            // The new type gets id 4, not the freed id 2, and the ids come back as 3 then 4.
            Assert.Equal(new[] { 3, 4 }, types.ConvertAll(t => t.ID));
            Assert.Equal("Nová", types[1].Text);
            Assert.Equal(Color.Green.ToArgb(), settings.GetFlagTypesColors()[4].ToArgb());
            using (DbCommand cmd = db.CreateCommand())
            {
                cmd.CommandText = "SELECT map_flag FROM x_flags WHERE map_id = 5";
                // Field 5 had flag 2, which no longer exists, so its flag is reset to 0.
                Assert.Equal(0L, Convert.ToInt64(cmd.ExecuteScalar()));
            }
        }

        [Fact]
        public void BookmarksHighlightsAndMarketFilterAreReadBack()
        {
            SQLSettings settings = new SQLSettings(db);
            settings.SetMapBookmarks(new List<MapBookmark> {
                new MapBookmark { KID = Utils.XYToKID(10, -20), X = 10, Y = -20, Describtion = "Domov", Order = 1 },
                new MapBookmark { KID = Utils.XYToKID(0, 0), X = 0, Y = 0, Describtion = "Stred", Order = 0 } });
            List<MapBookmark> bookmarks = settings.GetMapBookmarks();
            // Bookmarks come back sorted by Order, with Order 0 first.
            Assert.Equal("Stred", bookmarks[0].Describtion);
            Assert.Equal(-20, bookmarks[1].Y);

            // With an empty x_highlights table, GetHighlights still returns rules. The first is
            // the MYVILLAGE rule, as the last highlight assertion shows.
            List<Highlight> highlights = settings.GetHighlights();
            highlights[0].Color = Color.Orange;
            highlights.Add(new Highlight { ConditionText = "ABC", HighlightType = HighlightType.ALLIANCE,
                ConditionType = HighlightConditionType.REGEX, Color = Color.Pink, Priority = 3, WarnBeforeAttack = true });
            settings.SetHighlights(highlights);
            highlights = new SQLSettings(db).GetHighlights();
            Highlight custom = highlights.Find(h => h.ConditionText == "ABC");
            Assert.Equal(HighlightType.ALLIANCE, custom.HighlightType);
            Assert.Equal(HighlightConditionType.REGEX, custom.ConditionType);
            Assert.Equal(3, custom.Priority);
            Assert.True(custom.WarnBeforeAttack);
            Assert.Equal(Color.Orange.ToArgb(), highlights.Find(h => h.HighlightType == HighlightType.MYVILLAGE).Color.ToArgb());

            MarketFilter filter = new MarketFilter { Avaliable = true, Ratio = 8, MaximumTime = 2 };
            filter.BuyFilter[2] = false;
            settings.SetMarketFilter(filter);
            filter = new SQLSettings(db).GetMarketFilter();
            Assert.True(filter.Avaliable);
            Assert.Equal(8, filter.Ratio);
            Assert.Equal(2, filter.MaximumTime);
            // BuyFilter holds four flags, and only index 2 was cleared.
            Assert.Equal(new[] { true, true, false, true }, filter.BuyFilter);
        }
    }

    public class ResourcesAndMapTests
    {
        [Fact]
        public void DynamicResourcesFollowAChangedOperand()
        {
            WoodClayIronCrop resources = new WoodClayIronCrop(500, 250, 0, 1000);
            WoodClayIronCrop capacity = new WoodClayIronCrop(1000, 1000, 1000, 0);
            DynamicWoodClayIronCrop percentage = new DynamicWoodClayIronCrop(resources);
            // The result is resources × 100 / capacity, recomputed whenever an operand changes.
            percentage.Multiply(100);
            percentage.Divide(capacity);
            List<string> changed = new List<string>();
            percentage.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            // Wood: 500 × 100 / 1000 = 50.
            Assert.Equal(50, percentage[0]);
            Assert.Equal(100000, percentage.Crop);   // division by zero is skipped
            resources.Clay = 800;
            // Changing an operand updates the result, 800 × 100 / 1000 = 80, and raises
            // PropertyChanged for Clay.
            Assert.Equal(80, percentage.Clay);
            Assert.Contains("Clay", changed);
            capacity[0] = 2000;
            // A doubled capacity halves wood: 50000 / 2000 = 25.
            Assert.Equal(25, percentage.Wood);

            // Without the capacity: every value changes, and the capacity is no longer followed.
            changed.Clear();
            percentage.RemoveAllOperations(capacity);
            // Total may also be raised, so it is filtered out.
            Assert.Equal(new[] { "Wood", "Clay", "Iron", "Crop" }, changed.Where(name => name != "Total"));
            // Only the multiplication remains: 500 × 100 = 50000.
            Assert.Equal(50000, percentage.Wood);
            int raised = changed.Count;
            capacity[0] = 1000;
            // No event follows the capacity change once the capacity is removed.
            Assert.Equal(raised, changed.Count);
        }

        [Fact]
        public void KidAndXYConvertAtTheCentreAndTheEdges()
        {
            // KID = (400 − y) × 801 + (x + 401). So (0, 0) gives 400 × 801 + 401 = 320801, the
            // corner (-400, 400) gives 1, and (400, -400) gives 800 × 801 + 801 = 801 × 801.
            Assert.Equal(320801, Utils.XYToKID(0, 0));
            Assert.Equal(new Point(0, 0), Utils.KIDToXY(320801));
            Assert.Equal(1, Utils.XYToKID(-400, 400));
            Assert.Equal(801 * 801, Utils.XYToKID(400, -400));
            Assert.Equal(new Point(400, -400), Utils.KIDToXY(801 * 801));
            Assert.Equal(new Point(-400, 400), Utils.KIDToXY(1));
            // Offsets wrap around the 801-wide map: 397 + 7 = 404 becomes -397, and -398 − 7 =
            // -405 becomes 396.
            Assert.Equal(new Point(-397, 0), Utils.KIDToXY(Utils.KIDOffset(Utils.XYToKID(397, 0), 7, 0)));
            Assert.Equal(new Point(0, 396), Utils.KIDToXY(Utils.KIDOffset(Utils.XYToKID(0, -398), 0, -7)));
        }
    }
}
