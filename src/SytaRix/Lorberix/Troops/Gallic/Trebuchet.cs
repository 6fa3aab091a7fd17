/*
 * Fixed stats for the Gallic Trebuchet: each Troop override returns a constant, and Cost builds a
 * new WoodClayIronCrop of 960 wood, 1450 clay, 630 iron and 90 crop on every read.
 */
namespace SytaRix.Lorberix.Troops.Gallic {
	public class Trebuchet : GallicTroop {
		public override string Name {
			get { return "Trebuchet"; }
		}
		
		public override TroopType Type {
			get { return TroopType.Infantry; }
		}
		
		public override int Attack {
			get { return 70; }
		}
		
		public override int DefenseInfantry {
			get { return 45; }
		}
		
		public override int DefenseCavalry {
			get { return 10; }
		}
		
		public override WoodClayIronCrop Cost {
			get { return new WoodClayIronCrop(960, 1450, 630, 90); }
		}
		
		public override int Velocity {
			get { return 3; }
		}
		
		/// <summary>
		/// Zero, so this unit carries nothing.
		/// </summary>
		public override int CanCarry {
			get { return 0; }
		}
		
		public override int CropX {
			get { return 6; }
		}
	}
}
