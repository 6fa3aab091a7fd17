/*
 * Describes one Roman troop kind with fixed constants that override RomanTroop members; it is
 * typed as infantry and carries nothing.
 */
using System;

namespace SytaRix.Lorberix.Troops.Roman
{
	public class BatteringRam : RomanTroop
	{
		public override string Name { get { return "Battering Ram"; } }
		public override TroopType Type { get { return TroopType.Infantry; } }
		public override int Attack { get { return 60; } }
		public override int DefenseInfantry { get { return 30; } }
		public override int DefenseCavalry { get { return 75; } }
		/// <summary>
		/// Each read of Cost builds a fresh WoodClayIronCrop from these four constructor values.
		/// </summary>
		public override WoodClayIronCrop Cost { get { return new WoodClayIronCrop(900, 360, 500, 70); } }
		public override int Velocity { get { return 4; } }
		public override int CanCarry { get { return 0; } }
		public override int CropX { get { return 3; } }
	}
}
