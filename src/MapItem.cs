using System;

namespace AntGP
{
    /// <summary>
    /// This class mainly just contains the enums for items.  The items all correspond to some sort of picture
    /// </summary>
    public class MapItem
    {
        // an enum to determine a square's contents
        public enum Item {
            /// <summary>
            /// The numbering is fixed; Food1 to Food9 must keep names of the form FoodN because
            /// IsFood and FoodWeight read the names.
            /// </summary>
            Nothing = 0,        // Open field
            Obstacle = 1,       // Blocking Obstacle
            Water = 2,          // Water that kills ants
            DeadAnt = 3,        // A dead ant acts as a bridge over the water
            Ant = 4,            // Normal ant
            AntWithFood = 5,    // An ant carrying food
            AntWithLeaf = 6,    // An ant carrying a leaf
            Tree = 7,           // A tree that holds leaves
            Leaf = 8,           // A leaf on the ground you can pick up
            LeafOnWater = 9,    // A leaf on the water, can now pass
            Nest = 10,           // Ant Nest (only one per ant colony)
            Food1 = 11,
            Food2 = 12,
            Food3 = 13,
            Food4 = 14,
            Food5 = 15,
            Food6 = 16,
            Food7 = 17,
            Food8 = 18,
            Food9 = 19,
            AnyFood = 20        // Food any weight
        }

        // is this item considered food
        static public bool IsFood(Item item) {
            // Any enum name starting with Food counts, which includes AnyFood as well as Food1 to
            // Food9.
            if (item.ToString().IndexOf("Food") == 0)
                return true;

            return false;
        }

        // gets the weight of a food item from the digit in its name
        static public int FoodWeight(Item item) {
            // The weight is the digit after "Food", so Food6 gives 6; AnyFood has no digits and
            // would throw a FormatException.
            if (MapItem.IsFood(item))
                return System.Convert.ToInt32(item.ToString().Substring(4));
            else
                return 0;
        }
    }
}
