using System.Drawing;

namespace AntGP
{
	/// <summary>
	/// Food to be found by ants.
	/// </summary>
	public class Food
	{
		/// <summary>
		/// The icon for this food.
		/// </summary>
		private MapItem.Item foodMapItem;
		public MapItem.Item FoodMapItem
		{
			set
			{
				foodMapItem = value;
			}
			get
			{
				return foodMapItem;
			}
		}

		/// <summary>
		/// How much food is in this supply.
		/// </summary>
		private int weight;
		public int Weight
		{
			set
			{
				weight = value;
			}
			get
			{
				return weight;
			}
		}

		/// <summary>
		/// The location of the supply of food.
		/// </summary>
		private Point location;
		public Point Location
		{
			set
			{
				location = value;
			}
			get
			{
				return location;
			}
		}

		/// <summary>
		/// Whether the food has been found by an ant.
		/// </summary>
		private bool hasBeenFound;
		public bool HasBeenFound
		{
			set
			{
				hasBeenFound = value;
			}
			get
			{
				return hasBeenFound;
			}
		}

		/// <summary>
		/// Whether the food has been collected by an ant.
		/// </summary>
		private bool hasBeenCollected;
		public bool HasBeenCollected
		{
			set
			{
				hasBeenCollected = value;
			}
			get
			{
				return hasBeenCollected;
			}
		}

		/// <summary>
		/// Whether an ant has found the food this turn.
		/// </summary>
		private bool foundThisTurn;
		public bool FoundThisTurn
		{
			set
			{
				foundThisTurn = value;
			}
			get
			{
				return foundThisTurn;
			}
		}

		/// <summary>
		/// Whether an ant has moved this food this turn.
		/// </summary>
		private bool movedThisTurn;
		public bool MovedThisTurn
		{
			set
			{
				movedThisTurn = value;
			}
			get
			{
				return movedThisTurn;
			}
		}

		/// <summary>
		/// The ant leading the others towards this food.
		/// </summary>
		private Ant leadAntMovingThisFood;
		public Ant LeadAntMovingThisFood
		{
			set
			{
				leadAntMovingThisFood = value;
			}
			get
			{
				return leadAntMovingThisFood;
			}
		}

		/// <summary>
		/// The ants lifting this food.
		/// </summary>
		private System.Collections.Generic.List<Ant> antsLifting;
		public System.Collections.Generic.List<Ant> AntsLifting
		{
			set
			{
				antsLifting = value;
			}
			get
			{
				return antsLifting;
			}
		}

		/// <summary>
		/// The item underneath the black overlay placed on top of food not yet found by an ant.
		/// </summary>
		private MapItem.Item itemUnderFood;
		public MapItem.Item ItemUnderFood
		{
			set
			{
				itemUnderFood = value;
			}
			get
			{
				return itemUnderFood;
			}
		}

		/// <summary>
		/// Constructor to create an empty food object.
		/// </summary>
		public Food()
		{
		}

		/// <summary>
		/// Constructs a food object with the given location and icon.  Finally, it sets default values for all
		/// other member variables.
		/// </summary>
		public Food(Point foodLocation, MapItem.Item foodMapItem)
		{
			Location = foodLocation;
			FoodMapItem = foodMapItem;
			// Weight comes from the icon, so each food size has its own fixed weight.
			Weight = MapItem.FoodWeight(foodMapItem);
			HasBeenFound = false;
			HasBeenCollected = false;
			FoundThisTurn = false;
			MovedThisTurn = false;
			LeadAntMovingThisFood = null;
			// A fresh list per food keeps the lifting ants of one supply apart from those of
			// another.
			AntsLifting = new System.Collections.Generic.List<Ant>();
		}
	}
}
