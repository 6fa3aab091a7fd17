/*
 * Drives the battle simulator window through its named controls and checks each figure it shows
 * against a direct call to the Simulator methods with equal Army values. Boxes 1 to 4 hold the
 * attacker, the defender and the two reinforcement armies, ten troop slots each. The tests type
 * troop counts and levels into the NumericUpDown controls and read the losses back from the
 * nudLosts fields. Reflection raises mouse events and reads the private tooltip field, so hover
 * can be tested without a real pointer.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using SytaRix.Lorberix.Races;
using SytaRix.Lorberix.Troops;
using Xunit;

namespace SytaRix.Tests
{
    public class SimulatorFormTests
    {
        // Built and shown as Server's simulator button does it.
        static SimulatorForm Open()
        {
            // Calls DoEvents after Show so the form's load and layout handlers have run before any
            // control is touched.
            SimulatorForm form = new SimulatorForm(false);
            form.Show();
            Application.DoEvents();
            return form;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Takes the first match found in the whole tree; a name that matches nothing throws
            // instead of returning null.
            return (T)parent.Controls.Find(name, true)[0];
        }

        static SimulatorBox Box(Form form, int n)
        {
            return Find<SimulatorBox>(form, "simulatorBox" + n);
        }

        static NumericUpDown Nud(Control parent, string name)
        {
            return Find<NumericUpDown>(parent, name);
        }

        /// <summary>
        /// The slot is a troop position from 0 to 9 inside one box, and it selects the matching
        /// nudTroops and nudLevel controls.
        /// </summary>
        static void Enter(SimulatorBox box, int slot, int troops, int level)
        {
            Nud(box, "nudTroops" + slot).Value = troops;
            Nud(box, "nudLevel" + slot).Value = level;
        }

        static int[] Losts(SimulatorBox box)
        {
            // Always reads all ten slots, so the result can be compared whole with Army.Losts.
            int[] losts = new int[10];
            for (int i = 0; i < 10; i++)
                losts[i] = (int)Nud(box, "nudLosts" + i).Value;
            return losts;
        }

        static void Raise(Control control, string method)
        {
            // Looks up the non-public On* method on Control and calls it with empty arguments,
            // which runs the same handlers a real mouse event would.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        static string Text(Control parent, string name)
        {
            return Find<Control>(parent, name).Text;
        }

        [Fact]
        public void FightEnteredInTheBoxesGivesTheLossesAndResourcesSimulatorComputes()
        {
            using (SimulatorForm form = Open())
            {
                // With the attacker on index 1 and the defender on index 2, box 3 shows Romans and
                // box 4 Teutons.
                Find<ComboBox>(form, "cbAttacker").SelectedIndex = 1;  // Teutons
                Find<ComboBox>(form, "cbDefender").SelectedIndex = 2;  // Gauls; Romans and Teutons reinforce
                Find<RadioButton>(form, "rbRaid").Checked = true;
                Nud(form, "nudAttPopulatio").Value = 900;
                Nud(form, "nudDefPopulation").Value = 300;
                Nud(form, "nudWall").Value = 10;
                Nud(form, "nudPalace").Value = 10;
                Enter(Box(form, 1), 0, 400, 5);
                Enter(Box(form, 1), 2, 300, 10);
                Enter(Box(form, 1), 5, 50, 0);
                Enter(Box(form, 2), 0, 200, 3);
                Enter(Box(form, 3), 1, 100, 2);
                Enter(Box(form, 4), 1, 80, 0);

                // These armies repeat the values typed into the boxes, so the expected results
                // come from the same Simulator code the form is compared with.
                Army attacker = new Army(), roman = new Army(), teuton = new Army(), gaul = new Army();
                attacker.Troops[0] = 400; attacker.Levels[0] = 5;
                attacker.Troops[2] = 300; attacker.Levels[2] = 10;
                attacker.Troops[5] = 50;
                gaul.Troops[0] = 200; gaul.Levels[0] = 3; gaul.Wall = 10;
                roman.Troops[1] = 100; roman.Levels[1] = 2;
                teuton.Troops[1] = 80;
                Simulator.Calculate(RaceType.Teuton, ref attacker, ref roman, ref teuton, ref gaul, 3, 10, true, false);
                // Partial defender losses, between 1 and 199 of 200, keep the comparison from
                // passing on an all-or-nothing result.
                Assert.InRange(gaul.Losts[0], 1, 199);

                Assert.Equal(attacker.Losts, Losts(Box(form, 1)));
                Assert.Equal(gaul.Losts, Losts(Box(form, 2)));
                Assert.Equal(roman.Losts, Losts(Box(form, 3)));
                Assert.Equal(teuton.Losts, Losts(Box(form, 4)));
                WoodClayIronCrop lost = Simulator.CalculateResourceLost(RaceType.Teuton, attacker);
                Assert.Equal(new[] { lost.Wood, lost.Clay, lost.Iron, lost.Crop, Simulator.CalculateCropXLost(RaceType.Teuton, attacker) },
                    Array.ConvertAll(new[] { "tbAWood", "tbAClay", "tbAIron", "tbACrop", "tbACropX" }, n => int.Parse(Text(form, n), System.Globalization.NumberStyles.Number)));
                Assert.Equal(Simulator.CalculateResourceLost(RaceType.Gaul, gaul).Iron.ToString("N0"), Text(form, "tbD1Iron"));
                Assert.Equal(Simulator.CalculateCropXLost(RaceType.Gaul, gaul).ToString("N0"), Text(form, "tbDCropX"));
                Assert.Equal(Simulator.CalculateResourceLost(RaceType.Roman, roman).Wood.ToString("N0"), Text(form, "tbD2Wood"));
                Assert.Equal(Simulator.CalculateResourceLost(RaceType.Teuton, teuton).Clay.ToString("N0"), Text(form, "tbD3Clay"));
                Assert.Equal("Celková nosnosť: " + Simulator.CalculateLup(RaceType.Teuton, attacker).ToString("N0"), Text(form, "lCapacity"));
            }
        }

        [Fact]
        public void ScoutsAloneMeetOnlyScoutsWithTheirUpgrades()
        {
            using (SimulatorForm form = Open())
            {
                Find<ComboBox>(form, "cbAttacker").SelectedIndex = 2;
                // Only scouts attack, so only the scouts of the defender count.
                Enter(Box(form, 1), 2, 5000, 20);   // Pathfinders: 35 each, upkeep 2
                Enter(Box(form, 2), 0, 900, 0);     // Legionnaires do not count
                Enter(Box(form, 2), 3, 2500, 20);   // Equites Legati: 20 each, upkeep 2
                Nud(form, "nudPalace").Value = 10;

                // The per-unit value is base + (base + 600/7)·(1.007^level − 1). With 1.007^20 ≈
                // 1.1497 that is about 53.07 for attack and 35.83 for defence, giving totals of
                // about 265,350 and 89,570.
                double attack = 5000 * (35 + (35 + 600 / 7d) * (Math.Pow(1.007, 20) - 1));
                double defence = 2500 * (20 + (20 + 600 / 7d) * (Math.Pow(1.007, 20) - 1));
                // The exponent is 2·(1.8592 − 8400^0.015) ≈ 2·(1.8592 − 1.1452) ≈ 1.428. So the
                // fraction is 0.3376^1.428 ≈ 0.212, or about 1,060 attacker losses.
                double fraction = Math.Pow(defence / attack, 2 * (1.8592 - Math.Pow(8400, 0.015)));
                Assert.Equal((int)Math.Round(5000 * fraction), Losts(Box(form, 1))[2]);
                // The defender loses nothing, not even the Legionnaires who took no part.
                Assert.Equal(new int[10], Losts(Box(form, 2)));
            }
        }

        [Fact]
        public void NatureDefendsAloneAndItsAnimalsShowInTheTooltipWithoutTakingTheFocus()
        {
            using (SimulatorForm form = Open())
            {
                // Index 3 makes nature the defender, which hides both reinforcement boxes and
                // disables swapping the sides and the level inputs.
                Find<ComboBox>(form, "cbDefender").SelectedIndex = 3;
                Assert.False(Box(form, 3).Visible);
                Assert.False(Box(form, 4).Visible);
                Assert.False(Find<Button>(form, "bReverse").Enabled);
                Assert.Equal("Príroda", Text(Box(form, 2), "lRace"));
                Assert.False(Nud(Box(form, 2), "nudLevel0").Enabled);

                Enter(Box(form, 1), 0, 100, 0);
                Nud(Box(form, 2), "nudTroops3").Value = 30;
                Army attacker = new Army(), animals = new Army(), none = new Army(), none2 = new Army();
                attacker.Troops[0] = 100;
                animals.Troops[3] = 30;
                Simulator.Calculate(RaceType.Roman, ref attacker, ref animals, ref none, ref none2, 1, 0, false, true);
                Assert.Equal(attacker.Losts, Losts(Box(form, 1)));
                Assert.Equal(animals.Losts, Losts(Box(form, 2)));
                Assert.Equal("Celková nosnosť: " + Simulator.CalculateLup(RaceType.Roman, attacker).ToString("N0"), Text(form, "lCapacity"));

                NumericUpDown typing = Nud(Box(form, 1), "nudTroops1");
                typing.Focus();
                Application.DoEvents();
                // Hovering over the fifth picture of the defender box must show the tooltip for
                // nature's fifth unit.
                Raise(Find<PictureBox>(Box(form, 2), "pbAttackerImg4"), "OnMouseHover");
                Application.DoEvents();
                // The tooltip form lives in a private field, so reflection is the only way to
                // reach it.
                ArmyTooltip tip = (ArmyTooltip)typeof(SimulatorForm).GetField("frmArmyTooltip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal(Troops.Natures[4].Name, tip.lTroop.Text);
                Assert.True(tip.Visible);
                // ContainsFocus covers the inner edit box of the NumericUpDown, which is where the
                // focus actually sits.
                Assert.True(typing.ContainsFocus);
                Raise(Find<PictureBox>(Box(form, 2), "pbAttackerImg4"), "OnMouseLeave");
                // Leaving the picture disposes the tooltip instead of just hiding it.
                Assert.True(tip.IsDisposed);
            }
        }

        [Fact]
        public void ReverseSwapsTheSidesAndClearEmptiesEveryBox()
        {
            using (SimulatorForm form = Open())
            {
                Find<ComboBox>(form, "cbDefender").SelectedIndex = 2;
                Enter(Box(form, 1), 0, 120, 4);
                Enter(Box(form, 2), 1, 70, 6);
                Enter(Box(form, 3), 0, 15, 1);
                Nud(form, "nudAttPopulatio").Value = 500;
                Nud(form, "nudDefPopulation").Value = 200;
                Nud(form, "nudWall").Value = 7;

                // Reverse swaps the race selections, the two main boxes with their levels, and the
                // two population fields.
                Find<Button>(form, "bReverse").PerformClick();
                Assert.Equal(2, Find<ComboBox>(form, "cbAttacker").SelectedIndex);
                Assert.Equal(0, Find<ComboBox>(form, "cbDefender").SelectedIndex);
                Assert.Equal(Races.ToString(RaceType.Gaul), Text(Box(form, 1), "lRace"));
                Assert.Equal(Races.ToString(RaceType.Roman), Text(Box(form, 2), "lRace"));
                Assert.Equal(new[] { 0, 70, 0, 0, 0, 0, 0, 0, 0, 0 }, Box(form, 1).GetTroops());
                Assert.Equal(6, Box(form, 1).GetLevels()[1]);
                Assert.Equal(new[] { 120, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, Box(form, 2).GetTroops());
                Assert.Equal(4, Box(form, 2).GetLevels()[0]);
                Assert.Equal(200, Nud(form, "nudAttPopulatio").Value);
                Assert.Equal(500, Nud(form, "nudDefPopulation").Value);

                Find<Button>(form, "bClear").PerformClick();
                for (int n = 1; n <= 4; n++)
                {
                    Assert.Equal(new int[10], Box(form, n).GetTroops());
                    Assert.Equal(new int[10], Box(form, n).GetLevels());
                }
                // Summing the three fields makes one assertion show that all of them are zero.
                Assert.Equal(0, Nud(form, "nudWall").Value + Nud(form, "nudAttPopulatio").Value + Nud(form, "nudDefPopulation").Value);
                // Clear leaves the race selections as they are.
                Assert.Equal(2, Find<ComboBox>(form, "cbAttacker").SelectedIndex);
            }
        }

        [Theory]
        [InlineData(1, false, "Legionnaire|40|35|50|120|100|150|30|6|50|1")]
        [InlineData(14, true, "Scout|0|10|5|160|100|50|50|18|0|1")]
        [InlineData(21, false, "Phalanx|15|40|50|100|130|55|30|7|35|1")]
        [InlineData(40, true, "Elephant|600|440|520|0|0|0|0|40|0|5")]
        public void ArmyTooltipShowsTheTroopsFigures(int imageIndex, bool speedServer, string figures)
        {
            // The figures are joined in a fixed order: name, attack, two defence values, four
            // resource costs, speed, capacity and crop per hour.
            using (ArmyTooltip tip = new ArmyTooltip())
            {
                tip.ShowTooltip(imageIndex, speedServer);
                string[] names = { "lTroop", "lAttack", "lDef1", "lDef2", "lWood", "lClay", "lIron", "lCrop", "lSpeed", "lCapacity", "lCropHour" };
                Assert.Equal(figures, string.Join("|", Array.ConvertAll(names, n => Text(tip, n))));
                Assert.True(tip.Visible && tip.TopMost);
            }
        }
    }
}
