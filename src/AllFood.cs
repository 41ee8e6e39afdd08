/*
 * Holds the food items on a map as a list, answers counts about collection and discovery, and
 * clears each item's per-turn state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AntGP
{
    // List of food items in food map
    public class AllFood : List<Food>
    {
        public AllFood() { }

        /// <summary>
        /// Only the first food at p is removed, and no match does nothing.
        /// </summary>
        public void Remove(Point p)
        {
            foreach (Food f in this)
            {
                if (f.Location.Equals(p))
                {
                    base.Remove(f);
                    // Returning at once ends the foreach, which would throw after the list
                    // changed.
                    return;
                }
            }
        }

        public void ResetFoodForNewTurn()
        {
            foreach (Food food in this)
            {
                // Clearing these flags and the lead ant each turn lets the next mover become
                // leader.
                food.FoundThisTurn = false;
                food.MovedThisTurn = false;
                food.LeadAntMovingThisFood = null;
            }
        }

        public bool IsAllFoodCollected()
        {
            foreach (Food food in this)
            {
                if (!food.HasBeenCollected)
                {
                    return false;
                }
            }
            // An empty list also counts as fully collected.
            return true;
        }

        public int FoodNotCollected()
        {
            int foodCount = 0;
            foreach (Food food in this)
            {
                if (!food.HasBeenCollected)
                {
                    foodCount++;
                }
            }
            return foodCount;
        }

        public int FoodNotLocated()
        {
            int foodCount = 0;
            foreach (Food food in this)
            {
                // Counts unfound food whether or not it was collected.
                if (!food.HasBeenFound)
                {
                    foodCount++;
                }
            }
            return foodCount;
        }
    }
}
