/*
 * Resolves one battle between an attacking army and three defending slots (Roman, Teuton, Gaul)
 * that share one village. Calculate first splits attack into infantry and cavalry. It then builds
 * a defense weighted by that split, or a nature or scout-only variant, and adds palace, wall,
 * one-unit base and morale bonuses before comparing the two totals. WinnerLoses turns the strength
 * ratio into the fraction of troops the winner loses. Every army array is walked over indices 0–9,
 * and tribe collections are picked by RaceType with Roman as the fallback.
 */
using System;
using System.Windows.Forms;
using SytaRix.Lorberix.Races;
using SytaRix.Lorberix.Troops;

namespace SytaRix {
    /// <summary>
    /// Static battle calculator. Calculate writes its results into the armies' Losts arrays. The
    /// CalculateResourceLost, CalculateCropXLost and CalculateLup methods read those Losts, so
    /// call them after Calculate.
    /// </summary>
    public class Simulator {
        /// <summary>
        /// Per-scout base strength used instead of a unit's Attack when only scouts attack; it goes
        /// through the same 1.007^level formula, so at level 0 ten scouts give 350.
        /// </summary>
        static readonly int Capacidad_Acechar = 35;
        /// <summary>
        /// Per-scout base defense for each defending slot's scout unit in a scout battle, upgraded
        /// the same way.
        /// </summary>
        static readonly int Defensa_Acechar = 20;

        /// <summary>
        /// Writes every army's Losts. With IsNature, DefenderRoman's counts are read as nature
        /// units. An InhabitantRatio of exactly 1 skips morale, and Raid selects the partial-loss
        /// rules.
        /// </summary>
        public static void Calculate(
            RaceType AttackerRace,
            ref Army Attacker,
            ref Army DefenderRoman,
            ref Army DefenderTeuton,
            ref Army DefenderGaul,
            double InhabitantRatio,
            int PalaceLevel,
            bool Raid,
            bool IsNature
            )
        {
            // Calcular la Fuerza de Ataque
            Double AtaqueInfanteria = 0;
            Double AtaqueCaballeria = 0;
            Double TotalAtaque = 0;
            Double Defensa_Infanteria = 0;
            Double Defensa_Caballeria = 0;
            Double Defensa_Total = 0;
            Double Defensa_Muralla;

            // NumeroTotal_Tropas counts units on both sides and feeds only WinnerLoses;
            // NumeroTotal_Tropas_Atacantes counts the attacker alone and feeds only BaseDefense.
            int NumeroTotal_Tropas = 0;
            int NumeroTotal_Tropas_Atacantes = 0;
            // Decided from the attacker alone: true only when the race's scout slot is the sole
            // non-empty slot.
            bool Es_Acechar = IsScouting(Attacker, AttackerRace);

            // Sumar el número total de tropas
            for (int i = 0; i < 10; i++)
            {
                // Indices 0–9 must exist in all four Troops arrays, or this loop throws.
                NumeroTotal_Tropas += Attacker.Troops[i];
                NumeroTotal_Tropas += DefenderRoman.Troops[i];
                NumeroTotal_Tropas += DefenderTeuton.Troops[i];
                NumeroTotal_Tropas += DefenderGaul.Troops[i];
            }

            TroopCollection tribeTroops;
            // Any race other than Gaul or Teuton falls through to the Roman collection.
            switch (AttackerRace) // Cargar coleccion de tropas segun la raza del atacante
            {
                case RaceType.Gaul:
                    tribeTroops = Troops.Gallic;
                    break;
                case RaceType.Teuton:
                    tribeTroops = Troops.Teutonic;
                    break;
                case RaceType.Roman:
                default:
                    tribeTroops = Troops.Roman;
                    break;
            }

            // Calcular la fuerza de ataque de cada una de las tropas atacantes
            for (int tropa = 0; tropa < 10; tropa++)
            {
                NumeroTotal_Tropas_Atacantes += Attacker.Troops[tropa];
                // Slot i of the army is priced with unit i of the collection, so army order must
                // match collection order.
                double temp = UpgradedTroopAttack(tropa, tribeTroops, Attacker.Levels[tropa]) * Attacker.Troops[tropa];
                // Any type other than Infantry, not only Cavalry, is summed as cavalry attack.
                if (tribeTroops[tropa].Type == TroopType.Infantry)
                    AtaqueInfanteria += temp;
                else
                    AtaqueCaballeria += temp;
            }
            TotalAtaque = AtaqueInfanteria + AtaqueCaballeria;

            // force of scouting
            if (Es_Acechar) {
                if (AttackerRace == RaceType.Gaul) {
                    // Replaces the summed attack with the scout formula on slot 2; the Roman and
                    // Teuton branches use slot 3 instead.
                    TotalAtaque = ((Capacidad_Acechar + ((Capacidad_Acechar + (300 * Troops.Gallic[2].CropX / 7d)) * (Math.Pow(1.007, Attacker.Levels[2]) - 1))) * Attacker.Troops[2]);
                } else if (AttackerRace == RaceType.Roman) {
                    TotalAtaque = ((Capacidad_Acechar + ((Capacidad_Acechar + (300 * Troops.Roman[3].CropX / 7d)) * (Math.Pow(1.007, Attacker.Levels[3]) - 1))) * Attacker.Troops[3]);
                } else if (AttackerRace == RaceType.Teuton) {
                    TotalAtaque = ((Capacidad_Acechar + ((Capacidad_Acechar + (300 * Troops.Teutonic[3].CropX / 7d)) * (Math.Pow(1.007, Attacker.Levels[3]) - 1))) * Attacker.Troops[3]);
                }
            }

            // When both scouting and IsNature are true, the nature branch is taken for defense,
            // but scout rules still apply to palace, base defense and losses.
            if (!Es_Acechar && !IsNature) {
                // Calcular la fuerza de defensa contra el ataque calculado - Troops Roman
                for (int i = 0; i < 10; i++) {
                    // Troops from  Roman Defender
                    Defensa_Infanteria += UpgradedTroopDefenseInfantry(i, Troops.Roman, DefenderRoman.Levels[i]) * DefenderRoman.Troops[i];
                    // Each defending unit adds both its defense values; DefenseTotal later weights
                    // them by the attacker's infantry/cavalry split.
                    Defensa_Caballeria += UpgradedTroopDefenseCavalry(i, Troops.Roman, DefenderRoman.Levels[i]) * DefenderRoman.Troops[i];

                    // Troops from  Gaul Defender
                    Defensa_Infanteria += UpgradedTroopDefenseInfantry(i, Troops.Gallic, DefenderGaul.Levels[i]) * DefenderGaul.Troops[i];
                    Defensa_Caballeria += UpgradedTroopDefenseCavalry(i, Troops.Gallic, DefenderGaul.Levels[i]) * DefenderGaul.Troops[i];

                    // Troops from  Teuton Defender
                    Defensa_Infanteria += UpgradedTroopDefenseInfantry(i, Troops.Teutonic, DefenderTeuton.Levels[i]) * DefenderTeuton.Troops[i];
                    Defensa_Caballeria += UpgradedTroopDefenseCavalry(i, Troops.Teutonic, DefenderTeuton.Levels[i]) * DefenderTeuton.Troops[i];
                }

                // Calcular la defensa Total
                Defensa_Total = DefenseTotal(AtaqueInfanteria, AtaqueCaballeria, Defensa_Infanteria, Defensa_Caballeria);
            } else if (IsNature) {
                // Calcular la fuerza de defensa contra el ataque calculado - NATURE
                for (int i = 0; i < 10; i++) {
                    // Nature defense ignores levels and uses the plain stats with DefenderRoman's
                    // counts.
                    Defensa_Infanteria += Troops.Natures[i].DefenseInfantry * DefenderRoman.Troops[i];
                    Defensa_Caballeria += Troops.Natures[i].DefenseCavalry * DefenderRoman.Troops[i];
                }

                // Calcular la defensa Total
                Defensa_Total = DefenseTotal(AtaqueInfanteria, AtaqueCaballeria, Defensa_Infanteria, Defensa_Caballeria);
            } else {
                // Calcular la fuerza de defensa contra el ataque acechar
                Defensa_Total = ((Defensa_Acechar + ((Defensa_Acechar + (300 * Troops.Gallic[2].CropX / 7d)) * (Math.Pow(1.007, DefenderGaul.Levels[2]) - 1))) * DefenderGaul.Troops[2]) +
                    ((Defensa_Acechar + ((Defensa_Acechar + (300 * Troops.Roman[3].CropX / 7d)) * (Math.Pow(1.007, DefenderRoman.Levels[3]) - 1))) * DefenderRoman.Troops[3]) +
                    ((Defensa_Acechar + ((Defensa_Acechar + (300 * Troops.Teutonic[3].CropX / 7d)) * (Math.Pow(1.007, DefenderTeuton.Levels[3]) - 1))) * DefenderTeuton.Troops[3]);
            }

            // Sumar la defensa del Palacio
            if (!Es_Acechar)
                Defensa_Total += 2 * (PalaceLevel * PalaceLevel);

            // Sumar la defensa de la muralla de cada uno
            if (DefenderRoman.Wall != 0) {
                // Only the first slot with a non-zero Wall is applied, checked Roman, then Gaul,
                // then Teuton. The result is rounded to an integer, and the wall applies in scout
                // battles too.
                Defensa_Muralla = Math.Pow(Races.Roman.WallBonus, DefenderRoman.Wall);
                Defensa_Total = Rounding(Defensa_Total * Defensa_Muralla);
            } else if (DefenderGaul.Wall != 0) {
                // Example: a Gaul wall of 20 gives 1.025^20 ≈ 1.639, so a defense of 1000 becomes
                // 1639.
                Defensa_Muralla = Math.Pow(Races.Gaul.WallBonus, DefenderGaul.Wall);
                Defensa_Total = Rounding(Defensa_Total * Defensa_Muralla);
            } else if (DefenderTeuton.Wall != 0) {
                Defensa_Muralla = Math.Pow(Races.Teuton.WallBonus, DefenderTeuton.Wall);
                Defensa_Total = Rounding(Defensa_Total * Defensa_Muralla);
            }

            // Base defense (53) with 1 troop
            if (!Es_Acechar)
                Defensa_Total += BaseDefense(TotalAtaque, NumeroTotal_Tropas_Atacantes);

            // Moral
            if (InhabitantRatio != 1) {
                // avoid dividing by zero
                if (TotalAtaque == 0)
                    TotalAtaque = 1;

                // The ratio passed is defense over attack. The result is between 0 and about 0.5,
                // and defense is scaled by 1 + that value and then rounded.
                double Moral_Bono = Moral(InhabitantRatio, (Defensa_Total / TotalAtaque));
                Defensa_Total = Rounding(Defensa_Total * (1 + Moral_Bono));
            }

            // The comparison is strict, so a tie is a defender win.
            if (TotalAtaque > Defensa_Total) { // The Attacker wins
                if (Es_Acechar) {
                    // If the scouts win, only the attacker takes losses

                    double Losts = WinnerLoses(TotalAtaque, Defensa_Total, false, NumeroTotal_Tropas);
                    // Raid is passed as false, so the scouts lose the plain fraction
                    // (defense/attack)^d1 while no defender is hurt.
                    for (int i = 0; i < 10; i++) {
                        // Defense out!
                        DefenderRoman.Losts[i] = 0;
                        DefenderGaul.Losts[i] = 0;
                        DefenderTeuton.Losts[i] = 0;

                        Attacker.Losts[i] = Rounding(Attacker.Troops[i] * Losts);
                    }
                } else {
                    // If the Attacker wins, calculate how many troops he lost
                    double Attacker_Losts = WinnerLoses(TotalAtaque, Defensa_Total, Raid, NumeroTotal_Tropas);

                    // Calculate how many troops defender lost
                    double Defenser_Losts = (1 - Attacker_Losts);

                    // Raid or attack ?
                    if (!Raid) {  // Attack!
                        // A normal attack that wins wipes out every defending unit, whatever the
                        // ratio.
                        for (int i = 0; i < 10; i++) {
                            DefenderRoman.Losts[i] = DefenderRoman.Troops[i];
                            DefenderGaul.Losts[i] = DefenderGaul.Troops[i];
                            DefenderTeuton.Losts[i] = DefenderTeuton.Troops[i];
                        }
                    } else { // Raid!
                        // In a raid the loser keeps the remainder: with the attacker losing 25%,
                        // each defending slot loses 75% of its units, rounded per slot.
                        for (int i = 0; i < 10; i++) {
                            DefenderRoman.Losts[i] = Rounding(DefenderRoman.Troops[i] * Defenser_Losts);
                            DefenderGaul.Losts[i] = Rounding(DefenderGaul.Troops[i] * Defenser_Losts);
                            DefenderTeuton.Losts[i] = Rounding(DefenderTeuton.Troops[i] * Defenser_Losts);
                        }
                    }

                    // Calculate Attacker troops losts
                    for (int i = 0; i < 10; i++)
                        Attacker.Losts[i] = Rounding(Attacker.Troops[i] * Attacker_Losts);
                }
            } else { // The defender wins
                // Scouts that fail are all lost and inflict no losses.
                if (Es_Acechar) {
                    for (int i = 0; i < 10; i++) {
                        // Defense out!
                        DefenderRoman.Losts[i] = 0;
                        DefenderGaul.Losts[i] = 0;
                        DefenderTeuton.Losts[i] = 0;

                        Attacker.Losts[i] = Attacker.Troops[i];
                    }
                } else {
                    // If the defender wins, calculate how many troops he lost
                    double Defender_Losts = WinnerLoses(Defensa_Total, TotalAtaque, Raid, NumeroTotal_Tropas);

                    // Calculate how many troops attacker lost
                    double Attacker_Losts = 1 - Defender_Losts;

                    // Calculate the defender losts
                    for (int i = 0; i < 10; i++) {
                        // The same loss formula is used with the roles swapped, so the defender's
                        // fraction comes from attack/defense.
                        DefenderRoman.Losts[i] = Rounding(DefenderRoman.Troops[i] * Defender_Losts);
                        DefenderGaul.Losts[i] = Rounding(DefenderGaul.Troops[i] * Defender_Losts);
                        DefenderTeuton.Losts[i] = Rounding(DefenderTeuton.Troops[i] * Defender_Losts);
                    }

                    // Raid or attack ?
                    if (Raid) {  // Raid!
                        // Calculate the Attacker Losts
                        for (int i = 0; i < 10; i++) {
                            // Only in a raid does a losing attacker keep survivors, losing 1 minus
                            // the defender's fraction.
                            Attacker.Losts[i] = Rounding(Attacker.Troops[i] * Attacker_Losts);
                        }
                    } else { // Attack!
                        // If it's an attack and the defender wins, the attacker loses every troop
                        for (int i = 0; i < 10; i++)
                            Attacker.Losts[i] = Attacker.Troops[i];
                    }
                }
            }
        }

        /// <summary>
        /// Math.Round defaults to round-half-to-even, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        private static int Rounding(double value)
        {
            return (int)Math.Round(value);
        }

        /// <summary>
        /// Roman and Teuton scouts sit in slot 3 and Gaul scouts in slot 2. Other slots block
        /// scouting only when greater than 0, and any other race never scouts.
        /// </summary>
        private static bool IsScouting(Army Attacker, RaceType AttackerRace) {
            switch (AttackerRace) {
                case RaceType.Roman:
                case RaceType.Teuton:
                    if (Attacker.Troops[3] == 0)
                        return false;

                    // check if there are troops other than Scouts
                    for (int i = 0; i < 10; i++)
                        if (i != 3 && Attacker.Troops[i] > 0)
                            return false;

                    return true;
                case RaceType.Gaul:
                    if (Attacker.Troops[2] == 0)
                        return false;

                    // check if there are troops other than Scouts
                    for (int i = 0; i < 10; i++)
                        if (i != 2 && Attacker.Troops[i] > 0)
                            return false;

                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The bonus is (base + 300·CropX/7) × (1.007^level − 1), added to the base, so level 0
        /// returns the plain stat; the two defense methods below use the same shape.
        /// </summary>
        private static double UpgradedTroopAttack(int unitIndex, TroopCollection troops, int upgradeLevel) {
            return troops[unitIndex].Attack + ((troops[unitIndex].Attack + (300 * troops[unitIndex].CropX / 7d)) * (Math.Pow(1.007, upgradeLevel) - 1));
        }
        private static double UpgradedTroopDefenseInfantry(int unitIndex, TroopCollection troops, int upgradeLevel) {
            return troops[unitIndex].DefenseInfantry + ((troops[unitIndex].DefenseInfantry + (300 * troops[unitIndex].CropX / 7d)) * (Math.Pow(1.007, upgradeLevel) - 1));
        }
        private static double UpgradedTroopDefenseCavalry(int unitIndex, TroopCollection troops, int upgradeLevel) {
            return troops[unitIndex].DefenseCavalry + ((troops[unitIndex].DefenseCavalry + (300 * troops[unitIndex].CropX / 7d)) * (Math.Pow(1.007, upgradeLevel) - 1));
        }

        /// <summary>
        /// Returns the winner's loss fraction (Loser/Winner)^d1, where d1 shrinks as the total unit
        /// count grows. Example: N = 100 gives d1 ≈ 1.575; attack 2000 against 1000 gives d2 ≈
        /// 0.336, and in a raid 0.336/1.336 ≈ 0.251. Because Winner &gt; Loser, a raid fraction
        /// stays below 0.5. A Winner of 0 returns 0.
        /// </summary>
        private static double WinnerLoses(double Winner, double Loser, bool Raid, int TotalTroopsCount) {
            // the attacker doesn't die if the defender has 15 troops
            // and the attacker only has 1 troop
            if (Winner == 0 || (Winner == 15 && Loser == 1))
                return 0;
            // N = 1 gives d1 ≈ 1.718 and N = 100 gives ≈ 1.575.
            double d1 = 2 * (1.8592 - Math.Pow(TotalTroopsCount, 0.015));
            double d2 = Math.Pow(Loser / Winner, d1);
            if (Raid)
                return d2 / (1 + d2);
            else
                return d2;
        }

        /// <summary>
        /// Returns 53 only when the attacker sends exactly one unit in total, and 0 otherwise.
        /// </summary>
        private static int BaseDefense(double Ataque, int N_Tropas) {
            if (N_Tropas == 1)
                return 53;
            return 0;
        }

        /// <summary>
        /// Example: infantry attack 300 and cavalry 100 give a share of 0.75, so defenses of 1000
        /// (infantry) and 2000 (cavalry) yield 750 + 500 = 1250. Each part is rounded separately,
        /// and zero attack returns the unrounded infantry defense.
        /// </summary>
        private static double DefenseTotal(double Ataque_Infanteria, double Ataque_Caballeria, double Defensa_Infanteria, double Defensa_Caballeria) {
            double Ataque_Total = Ataque_Caballeria + Ataque_Infanteria;
            if (Ataque_Total == 0)
                return Defensa_Infanteria;
            double TipoAtaque = Ataque_Infanteria / Ataque_Total;
            return Rounding(TipoAtaque * Defensa_Infanteria) + Rounding((1.0 - TipoAtaque) * Defensa_Caballeria);
        }

        /// <summary>
        /// The population ratio is rooted by max(1, Ratio_Da), so a defense far above the attack
        /// weakens the bonus. Example: a ratio of 2 with Ratio_Da ≤ 1 gives log(2)/(4.85 − 2/9) ≈
        /// 0.15. A rooted value of 7.5 or more gives a flat 0.5, and 1 or less gives 0.
        /// </summary>
        private static double Moral(double Ratio_Pob, double Ratio_Da) {
            double Exponente;
            if (Ratio_Da <= 1)
                Exponente = 1;
            else
                Exponente = Ratio_Da;
            if (Math.Pow(Ratio_Pob, 1 / Exponente) <= 1)
                return 0;
            else if (Math.Pow(Ratio_Pob, 1 / Exponente) < 7.5)
                return Math.Log(Math.Pow(Ratio_Pob, 1 / Exponente), 2.7181) / (4.85 - Math.Pow(Ratio_Pob, 1 / Exponente) / 9);
            else if (Math.Pow(Ratio_Pob, 1 / Exponente) >= 7.5)
                return 0.5;
            return 0;
        }

        /// <summary>
        /// Adds Losts × unit Cost per slot onto a freshly constructed total; for example 10 lost
        /// units costing (130, 120, 170, 70) add (1300, 1200, 1700, 700).
        /// </summary>
        public static WoodClayIronCrop CalculateResourceLost(RaceType race, Army army) {
            WoodClayIronCrop result = new WoodClayIronCrop();
            TroopCollection troops; // Cargar coleccion de tropas segun la raza del atacante
            switch (race) {
                case RaceType.Gaul:
                    troops = Troops.Gallic;
                    break;
                case RaceType.Teuton:
                    troops = Troops.Teutonic;
                    break;
                case RaceType.Roman:
                default:
                    troops = Troops.Roman;
                    break;
            }

            for (int i = 0; i < 10; i++) {
                result.Wood += army.Losts[i] * troops[i].Cost.Wood;
                result.Clay += army.Losts[i] * troops[i].Cost.Clay;
                result.Iron += army.Losts[i] * troops[i].Cost.Iron;
                result.Crop += army.Losts[i] * troops[i].Cost.Crop;
            }

            return result;
        }

        /// <summary>
        /// Sums Losts × CropX; for example 10 lost units with CropX 3 add 30.
        /// </summary>
        public static int CalculateCropXLost(RaceType race, Army army) {
            TroopCollection troops; // Cargar coleccion de tropas segun la raza del atacante
            int result = 0;
            switch (race) {
                case RaceType.Gaul:
                    troops = Troops.Gallic;
                    break;
                case RaceType.Teuton:
                    troops = Troops.Teutonic;
                    break;
                case RaceType.Roman:
                default:
                    troops = Troops.Roman;
                    break;
            }

            for (int i = 0; i < 10; i++) {
                result += army.Losts[i] * troops[i].CropX;
            }
            return result;
        }

        /// <summary>
        /// Counts survivors, Troops minus Losts, times CanCarry; for example 100 units with 25 lost
        /// and CanCarry 50 give 3750. Without a prior Calculate the result reflects stale Losts.
        /// </summary>
        public static int CalculateLup(RaceType race, Army army) {
            TroopCollection troops = null; // Cargar coleccion de tropas segun la raza del atacante
            int result = 0;

            switch (race) {
                case RaceType.Roman:
                default:
                    troops = Troops.Roman;
                    break;
                case RaceType.Teuton:
                    troops = Troops.Teutonic;
                    break;
                case RaceType.Gaul:
                    troops = Troops.Gallic;
                    break;
            }

            for (int i = 0; i < 10; i++) {
                result += (army.Troops[i] - army.Losts[i]) * troops[i].CanCarry;
            }
            return result;
        }
    }
}
