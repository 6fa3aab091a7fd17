/*
 * Fixed stats for the Teutonic Chief: each Troop override returns a constant, and Cost builds a
 * new WoodClayIronCrop of 35500 wood, 26600 clay, 25000 iron and 27200 crop on every read.
 */
namespace SytaRix.Lorberix.Troops.Teutonic {
	public class Chief : TeutonicTroop {
		public override string Name {
			get { return "Chief"; }
		}
		
		public override TroopType Type {
			get { return TroopType.Infantry; }
		}
		
		public override int Attack {
			get { return 40; }
		}
		
		public override int DefenseInfantry {
			get { return 60; }
		}
		
		public override int DefenseCavalry {
			get { return 40; }
		}
		
		public override WoodClayIronCrop Cost {
			get { return new WoodClayIronCrop(35500, 26600, 25000, 27200); }
		}
		
		public override int Velocity {
			get { return 4; }
		}
		
		/// <summary>
		/// Zero, so this unit carries nothing.
		/// </summary>
		public override int CanCarry {
			get { return 0; }
		}
		
		public override int CropX {
			get { return 4; }
		}
	}
}
