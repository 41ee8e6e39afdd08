namespace AntGP
{
	/// <summary>
	/// Allows us to manipulate and find out information about the four main compass directions.
	/// </summary>
	public class Compass
	{
		/// <summary>
		/// Enumerates the four directions.
		/// </summary>
		public enum CompassDirection
		{
			North,
			East, 
			South,
			West,
			/// <summary>
			/// None is not a real heading: the turn helpers map it to North and AdjacentLocation
			/// returns Map.NullPoint for it.
			/// </summary>
			None
		}

		/// <summary>
		/// Calculates the direction left of the specified direction.
		/// </summary>
		public static CompassDirection LeftDirection(CompassDirection currentDirection)
		{
			switch (currentDirection)
			{
				case CompassDirection.North: 
					return CompassDirection.West;
				case CompassDirection.West: 
					return CompassDirection.South;
				case CompassDirection.South: 
					return CompassDirection.East;
				case CompassDirection.East: 
				// Any value outside the four headings, including None, falls through to North.
				default:
					return CompassDirection.North;
			}
		}

		/// <summary>
		/// Calculates the direction right of the specified direction.
		/// </summary>
		public static CompassDirection RightDirection(CompassDirection currentDirection)
		{
			switch (currentDirection)
			{
				case CompassDirection.North: 
					return CompassDirection.East;
				case CompassDirection.East: 
					return CompassDirection.South;
				case CompassDirection.South: 
					return CompassDirection.West;
				case CompassDirection.West: 
				// As with LeftDirection, None and unexpected values fall through to North.
				default:
					return CompassDirection.North;
			}
		}

		/// <summary>
		/// Calculates the direction opposite the specified direction.
		/// </summary>
		public static CompassDirection ReverseDirection(CompassDirection currentDirection)
		{
			switch (currentDirection)
			{
				case CompassDirection.North: 
					return CompassDirection.South;
				case CompassDirection.East: 
					return CompassDirection.West;
				case CompassDirection.West: 
					return CompassDirection.East;
				case CompassDirection.South: 
				// South shares the default branch, so None also reverses to North.
				default:
					return CompassDirection.North;
			}
		}
		
		/// <summary>
		/// Calculates the location adjacent to a given position in a given direction.
		/// </summary>
		public static System.Drawing.Point AdjacentLocation(System.Drawing.Point currentLocation, System.Drawing.Size mapSize, CompassDirection direction)
		{
			// The map does not wrap: a step off any edge, or a None direction, gives
			// Map.NullPoint, and callers must check for it.
			switch (direction)
			{
				case CompassDirection.North:
					if (currentLocation.Y - 1 >= 0)
					{
						return new System.Drawing.Point(currentLocation.X, currentLocation.Y - 1);
					}
					break;
				case CompassDirection.South:
					// Height and Width are exclusive bounds, so on a 10 by 10 map the last valid
					// index is 9.
					if (currentLocation.Y + 1 < mapSize.Height)
					{
						return new System.Drawing.Point(currentLocation.X, currentLocation.Y + 1);
					}
					break;
				case CompassDirection.West:
					if (currentLocation.X - 1 >= 0)
					{
						return new System.Drawing.Point(currentLocation.X - 1, currentLocation.Y);
					}
					break;
				case CompassDirection.East:
					if (currentLocation.X + 1 < mapSize.Width)
					{
						return new System.Drawing.Point(currentLocation.X + 1, currentLocation.Y);
					}
					break;
			}

			return Map.NullPoint;
		}

		/// <summary>
		/// Calculates the location to the left of a given position.
		/// </summary>
		public static System.Drawing.Point LeftLocation(System.Drawing.Point currentLocation, System.Drawing.Size mapSize, CompassDirection direction)
		{
			return AdjacentLocation(currentLocation, mapSize, LeftDirection(direction));
		}

		/// <summary>
		/// Calculates the location to the right of a given position.
		/// </summary>
		public static System.Drawing.Point RightLocation(System.Drawing.Point currentLocation, System.Drawing.Size mapSize, CompassDirection direction)
		{
			return AdjacentLocation(currentLocation, mapSize, RightDirection(direction));
		}

		/// <summary>
		/// Calculates the location behind a given position.
		/// </summary>
		public static System.Drawing.Point BehindLocation(System.Drawing.Point currentLocation, System.Drawing.Size mapSize, CompassDirection direction)
		{
			return AdjacentLocation(currentLocation, mapSize, ReverseDirection(direction));
		}

		/// <summary>
		/// Get a random direction (north, south, west or east).
		/// </summary>
		public static CompassDirection RandomDirection(GeneticProgramOptions options)
		{
			// Next(4) returns 0 to 3, so the default branch is never taken; the interpreter
			// generator is used, so runs stay reproducible from InterpreterSeed.
			switch (options.InterpreterRandom(4))
			{
				case 0: return CompassDirection.North;
				case 1: return CompassDirection.East;
				case 2: return CompassDirection.South;
				case 3: return CompassDirection.West;
				// Should never get here
				default: return CompassDirection.North;
			}
		}
	}
}
