/*
 * Fixed stats for the Teutonic settler troop: an infantry unit with equal defense (80) against
 * infantry and cavalry; every property returns a constant, and Cost builds a new WoodClayIronCrop
 * on each read.
 */
using System;

namespace SytaRix.Lorberix.Troops.Teutonic
{
	public class Settler : TeutonicTroop
	{
		public override string Name
		{
			get { return "Settler"; }
		}

		public override TroopType Type
		{
			get { return TroopType.Infantry; }
		}

		public override int Attack
		{
			get { return 10; }
		}

		public override int DefenseInfantry
		{
			get { return 80; }
		}

		public override int DefenseCavalry
		{
			get { return 80; }
		}

		public override SytaRix.WoodClayIronCrop Cost
		{
			get { return new SytaRix.WoodClayIronCrop(7200, 5500, 5800, 6500); }
		}

		public override int Velocity
		{
			get { return 5; }
		}

		public override int CanCarry
		{
			get { return 3000; }
		}

		public override int CropX
		{
			get { return 1; }
		}
	}
}
