namespace AntGP
{
	/// <summary>
	/// Parameters to pass to an event occuring that a turn has completed
	/// Contains information about ants on the map, intermediate program complexity levels, turns, and whether the simulation is complete or not
	/// </summary>
	public class TurnCompleteEventArgs
	{
		/// <summary>
		/// The map that is being evaluated
		/// </summary>
		private Map map;
		/// <summary>
		/// All the ants on the grid
		/// </summary>
		private Colony ants;
		/// <summary>
		/// Number of nodes that currently store a program being executed
		/// </summary>
		private int numberOfNodes;
		/// <summary>
		/// The current turn in evaluating the program
		/// </summary>
		private int turn;
		/// <summary>
		/// The average movement distance for an ant in this turn
		/// </summary>
		private int averageAntMovement;
		/// <summary>
		/// this stores whether a turn is complete or not, should also indicate that all sub ants have completed their task
		/// </summary>
		private bool complete;
		/// <summary>
		/// The refresh speed for displaying the simulation
		/// </summary>
		private int refreshSpeed;

		/// <summary>
		/// Blank constructor
		/// </summary>
		public TurnCompleteEventArgs()
		{
		}

		/// <summary>
		/// Constructor with all data fields populated
		/// </summary>
		/// <param name="map">The map to pass</param>
		/// <param name="ants">The ants to pass</param>
		/// <param name="numberOfNodes">The number of nodes complete by a given program</param>
		/// <param name="turn">The current turn being executed</param>
		/// <param name="averageAntMovement">The average movements accross all ants on the field within this turn</param>
		/// <param name="complete">Whether this program is complete or not</param>
		public TurnCompleteEventArgs(Map map, Colony ants, int numberOfNodes, int turn, int averageAntMovement, bool complete)
		{
			// RefreshSpeed is not set here; it stays 0 until assigned.
			this.map = map;
			this.ants = ants;
			this.numberOfNodes = numberOfNodes;
			this.turn = turn;
			this.averageAntMovement = averageAntMovement;
			this.complete = complete;
		}

		/// <summary>
		/// The map that is being passed in an event
		/// </summary>
		public Map Map
		{
			get
			{
				return map;
			}
		}

		/// <summary>
		/// The ants that are being passed in this event
		/// </summary>
		public Colony Ants
		{
			get
			{
				return ants;
			}
		}

		/// <summary>
		/// The number of nodes that have been complete thus far by a given program
		/// </summary>
		public int NumberOfNodes
		{
			get
			{
				return numberOfNodes;
			}
		}

		/// <summary>
		/// the turn for which this event applies, the iteration the program is on
		/// </summary>
		public int Turn
		{
			get
			{
				return turn;
			}
		}

		/// <summary>
		/// The average ammount of movements by all the ants of the field
		/// </summary>
		public int AverageAntMovement
		{
			get
			{
				return averageAntMovement;
			}
		}

		/// <summary>
		/// Whether the simulation is complete
		/// </summary>
		public bool Complete
		{
			get
			{
				return complete;
			}
		}

		/// <summary>
		/// Return the food left over on the map that has not been collected yet
		/// </summary>
		public int FoodNotCollected
		{
			get
			{
				// These three values are read from the live map each time they are accessed, so
				// they reflect the map's state at that moment and not a snapshot from when the
				// event was raised.
				return map.FoodNotCollected();
			}
		}

		/// <summary>
		/// The amount of food on the map that has not been located yet
		/// </summary>
		public int FoodNotLocated
		{
			get
			{
				return map.FoodNotLocated();
			}
		}

		/// <summary>
		/// Amount of water remaining on the map
		/// </summary>
		public int WaterRemaining
		{
			get
			{
				return map.WaterRemaining();
			}
		}

		/// <summary>
		/// The refresh speed for displaying the simulation
		/// </summary>
		public int RefreshSpeed
		{
			get
			{
				return refreshSpeed;
			}
			set
			{
				refreshSpeed = value;
			}
		}
	}
}
