namespace SytaRix.Lorberix.Troops {

    /// <summary>
    /// Each subclass returns fixed constants, so a unit's stats cannot change while running.
    /// </summary>
    public abstract class Troop {	// base troop class
        // name of the troop
		public abstract string Name { get; }
		// type of the troop
		public abstract TroopType Type { get; }
		// attack power
		public abstract int Attack { get; }
		// defense against infantry
		public abstract int DefenseInfantry { get; }
		// defense aginst cavalry
		public abstract int DefenseCavalry { get; }
		// wood clay iron crop
		public abstract WoodClayIronCrop Cost { get; }
		/// <summary>
		/// Movement speed. The units shown use 3 or 4.
		/// </summary>
		public abstract int Velocity { get; }
		// carry capability
		public abstract int CanCarry { get; }
		// crop consumption
		public abstract int CropX { get; }
	}
}
