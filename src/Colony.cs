namespace AntGP
{
	public class Colony : System.Collections.Generic.List<AntGP.Ant>
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Colony()
		{
		}

		/// <summary>
		/// Constructs a colony with a certain number of ants at the nest location.
		/// </summary>
		/// <param name="numberOfAnts">The number of ants in the colony.</param>
		/// <param name="map">The map used for the initial colony location.</param>
		public Colony(int numberOfAnts, Map map)
		{
			// Every ant starts on the nest facing north; the constructor copies nothing from the
			// map beyond its nest location.
			for (int i = 0; i < numberOfAnts; i ++)
			{
				Add(new Ant(map.NestLocation, Compass.CompassDirection.North, map));
			}
		}

		/// <summary>
		/// Gets the total movement of all ants in the colony.
		/// </summary>
		public long TotalMovement
		{
			get
			{
				// A long is used because the per-ant totals can add up past the range of an int
				// over a long run.
				long total = 0;

				foreach (Ant a in this)
				{
					total += a.TotalMovement;
				}
				
				return total;
			}
		}
	}
}
