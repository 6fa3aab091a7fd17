/*
 * Supplies the fixed stats of a cavalry Roman troop by overriding RomanTroop members with
 * constants.
 */
using System;

namespace SytaRix.Lorberix.Troops.Roman
{
	public class EquitesCaesaris : RomanTroop
	{
		public override string Name { get { return "Equites Caesaris"; } }
		public override TroopType Type { get { return TroopType.Cavalry; } }
		public override int Attack { get { return 180; } }
		public override int DefenseInfantry { get { return 80; } }
		public override int DefenseCavalry { get { return 105; } }
		/// <summary>
		/// Cost is not cached: every read constructs a new WoodClayIronCrop from these four values.
		/// </summary>
		public override WoodClayIronCrop Cost { get { return new WoodClayIronCrop(550, 640, 800, 180); } }
		public override int Velocity { get { return 10; } }
		public override int CanCarry { get { return 70; } }
		public override int CropX { get { return 4; } }


	}
}
