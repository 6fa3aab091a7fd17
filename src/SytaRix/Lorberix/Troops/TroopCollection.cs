/*
 * An append-only list of troops, read by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SytaRix.Lorberix.Troops
{
	public class TroopCollection
	{
		private List<Troop> troops;

		public Troop this[int index]
		{
			// An index outside 0..Count-1 yields null instead of throwing; for example, index 2 on
			// a two-troop collection returns null.
			get { return ((index >= 0 && index < troops.Count) ? troops[index] : null); }
		}

		public int Count
		{
			get { return troops.Count; }
		}

		public TroopCollection()
		{
			troops = new List<Troop>();
		}

		public void AddTroop(Troop troop)
		{
			troops.Add(troop);
		}
	}
}
