/*
 * Fixed stats for the Teutonic spearman: constant values throughout, with defense against cavalry
 * (60) higher than against infantry (35); Cost returns a fresh WoodClayIronCrop on every read.
 */
using System;

namespace SytaRix.Lorberix.Troops.Teutonic
{
	public class Spearman : TeutonicTroop
	{
		public override string Name
		{
			get { return "Spearman"; }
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
			get { return 35; }
		}

		public override int DefenseCavalry
		{
			get { return 60; }
		}

		public override SytaRix.WoodClayIronCrop Cost
		{
			get { return new SytaRix.WoodClayIronCrop(145, 70, 85, 40); }
		}

		public override int Velocity
		{
			get { return 7; }
		}

		public override int CanCarry
		{
			get { return 40; }
		}

		public override int CropX
		{
			get { return 1; }
		}
	}
}
