/*
 * Defines a cavalry Roman troop as constant overrides of RomanTroop members, with Cost rebuilt on
 * every read.
 */
using System;

namespace SytaRix.Lorberix.Troops.Roman
{
	public class EquitesLegati : RomanTroop
	{
		public override string Name { get { return "Equites Legati"; } }
		public override TroopType Type { get { return TroopType.Cavalry; } }
		/// <summary>
		/// Attack returns 0 even though both defense values are nonzero.
		/// </summary>
		public override int Attack { get { return 0; } }
		public override int DefenseInfantry { get { return 20; } }
		public override int DefenseCavalry { get { return 10; } }
		public override WoodClayIronCrop Cost { get { return new WoodClayIronCrop(140, 160, 20, 40); } }
		public override int Velocity { get { return 16; } }
		public override int CanCarry { get { return 0; } }
		public override int CropX { get { return 2; } }


	}
}
