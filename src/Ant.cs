using System;
using System.Collections.Generic;
using System.Drawing;

namespace AntGP
{
    /// <summary>
    /// An ant on one map that keeps its own position, facing, load and move count; food it shares
    /// with other ants is linked through the food's lead ant and its list of lifting ants.
    /// </summary>
    public class Ant
    {
        private Map map;    // which map on which ant is located
        private Point location;  // location of ant on map
        private Compass.CompassDirection direction; // direction ant is currently facing
        private bool alive = true; // is ant alive or dead?
        private Food foodCarried;  // Food that ant is currently carrying, null if not carrying food
        private bool carryingLeaf; // current ant is currently carrying leaf
        private int totalMovement; // total movement by this ant - must be under max moves allowed per day
        private GeneticProgramOptions options; // options for this ant

        public Ant() {}
        public Ant(Point nestLocation, Compass.CompassDirection direction, Map map)
        {
            Map = map;
            Location = nestLocation;
            Direction = direction;
            IsAlive = true;
            foodCarried = null;
        }

        // map
        public Map Map
        {
            get { return map; }
            set { map = value; }
        }

        // Ant Location
        public Point Location
        {
            get { return location; }
            set { location = value; }
        }

        // Ant Direction
        public Compass.CompassDirection Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        // Alive or dead
        public bool IsAlive
        {
            get { return alive; }
            set { alive = value; }
        }

        // current food item possesed (carried) by ant if any
        public Food FoodCarried
        {
            get { return foodCarried; }
            set { foodCarried = value; }
        }

        // current ant is carrying a leaf
        public bool CarryingLeaf
        {
            get { return carryingLeaf; }
            set { carryingLeaf = value; }
        }

        // total movement by this ant this day
        public int TotalMovement
        {
            get { return totalMovement; }
            set { totalMovement = value; }
        }

        // genetic program options
        public GeneticProgramOptions Options
        {
            get { return options; }
            set { options = value; }
        }

        // turn left
        public void TurnLeft()
        {
            Direction = Compass.LeftDirection(Direction);
        }

        // turn right
        public void TurnRight()
        {
            Direction = Compass.RightDirection(Direction);
        }

        // ant is allowed to move based on status of food being carried - may be none
        public bool AllowedToMoveWithFood()
        {
            // An ant holding food with fewer lifters than its weight stays in place, so a weight-3
            // item needs 3 ants before anyone can move.
            if (FoodTooHeavy()) // if carrying a single item of food too heavy for 1 ant, ant cannot move
                return false;

            // food lifted by several ants this turn cannot be moved until the next turn
            if (FoodCarried != null && FoodCarried.FoundThisTurn && FoodCarried.AntsLifting.Count > 1)
                return false;

            return true;
        }

        // returns true if direction is not a stone wall or water
        // if direction is off map, returns false
        public bool DirectionNotBlockedOrEdge(Compass.CompassDirection direction)
        {
            // get ajacent location
            Point p = Compass.AdjacentLocation(Location, map.MapSize, direction);

            // if off edge, return false
            if (p == Map.NullPoint)
                return false;

            // determine map item in adjacent location
            MapItem.Item mapItem = map.ItemAtLocation(p);

            // if item in adjacent location is obstacle or water, return false
            if (mapItem == MapItem.Item.Obstacle || mapItem == MapItem.Item.Water)
                return false;

            // direction is open and not blocked or edge of map
            return true;
        }

        // move ant 1 pace forward
        // If new location is nest, if ants food is a single item, food is dropped
        // return false if direction is blocked by rock or water
        public bool MoveForward()
        {
            // if item in front, return false
            if (DirectionNotBlockedOrEdge(Direction))
            {
                // move food to ant before ant moves (make food location same as ants location)
                if (FoodCarried != null)
                {
                    // if another ant already moved food this turn, this ant must move in sync with ant leader
                    if (FoodCarried.MovedThisTurn && FoodCarried.LeadAntMovingThisFood != this)
                    {
                        // A follower copies the leader's location and facing and counts a move,
                        // and takes no step of its own.
                        MoveWithFoodCarryingAntLeader();
                        return true;
                    }
                    // the ant moving first sets leadAnt in food record - food assumes new location
                    else
                    {
                        // The first carrier to move this turn becomes the leader, and later
                        // carriers of the same food follow it.
                        FoodCarried.LeadAntMovingThisFood = this;
                        FoodCarried.MovedThisTurn = true;
                    }

                }
                // if there is a food carried and this ant is the 1 ant allowed to drag (luckiest ant)
                if (AllowedToMoveWithFood())
                {
                    Location = Compass.AdjacentLocation(Location, map.MapSize, Direction);

                    // drop food if new location is nest
                    if (Location == map.NestLocation && Options.AutomaticallyDropFood)
                        DropFood();

                    // Counted only when the ant actually steps, not when it is blocked.
                    TotalMovement++;
                    return true;
                }
            }
            // Returned when the way ahead is blocked or off the map, or when the food carried
            // cannot move yet.
            return false;
        }

        // currently - this function returns false if blocked
        // move ant 1 pace closer to nest
        public bool MoveToNest()
        {
            // determine direction to move closer to nest, this greedy algorithm may get ants stuck behind an obstable
            if (Math.Abs(Location.X - map.NestLocation.X) > Math.Abs(Location.Y - map.NestLocation.Y))
            {
                // The axis with the larger gap is closed first; on equal gaps the Y axis is used.
                // An ant at (5,2) with the nest at (1,1) faces West.
                if (Location.X > map.NestLocation.X)
                    Direction = Compass.CompassDirection.West;
                else
                    Direction = Compass.CompassDirection.East;
            }
            else
            {
                // The test treats larger Y as further south, so the ant faces North to reduce Y.
                if (Location.Y > map.NestLocation.Y)
                    Direction = Compass.CompassDirection.North;
                else
                    Direction = Compass.CompassDirection.South;
            }

            // move
            return MoveForward();
        }

        // is water item ahead
        // ant moves into the water and dies
        public bool MoveIntoWater()
        {
            // only allow ant to move into water if food being carried can be handled by 1 ant.
            if (AllowedToMoveWithFood() && IsItemAhead(MapItem.Item.Water))
            {
                // determine the location of water to change to dead ant before ant gets to water
                Point p = Compass.AdjacentLocation(Location, map.MapSize, Direction);
                // The water cell becomes a dead ant before the step, so MoveForward sees no water
                // and lets the ant enter that cell.
                if (p != Map.NullPoint)
                {
                    map.ReplaceWaterWithDeadAnt(p);
                    // Leaving the nest may drop the food on arrival when AutomaticallyDropFood is
                    // set.
                    MoveForward();      // move ant forward to water first (ant drabs food if carried 
                    DropFood();         // drop food - since ant is dying, ant attempts to drop food for ant simulation system, not algorithm
                    // The ant is marked dead after the step and drop, so those two calls still run
                    // as for a live ant.
                    IsAlive = false;
                    return true;
                }
            }
            return false;
        }

        // is specific item ajcacent - in sense, not direction, but location before direction
        // if the ajacent item is in direction, the ant moves to that location
        public bool MoveToAdjacentItem(MapItem.Item item)
        {
            // Looks forward first, then left, right and back, so the first open match in that
            // order wins.
            Compass.CompassDirection directionOfItem = IsItemAdjacent(item);
            // if adjacent, turn to direction and move ahead 1 location
            if (directionOfItem != Compass.CompassDirection.None)
            {
                Direction = directionOfItem;
                return MoveForward();
            }
            // item is not adjacent, so do not move
            return false;
        }

        // move towards strongest pheromone
        public bool MoveToStrongestPheromone()
        {
            // examine 4 directions (N,S,E,W) for strongest scent, move towards strongest
            int strongestPheromone = 0;
            Compass.CompassDirection strongestDirection = Compass.CompassDirection.None;

            // Check pheromone strength in every direction starting with antDirection
            // keep pheromone counter with strongest scent and the direction the stongest scent is located
            Compass.CompassDirection tempDirToCheck = Direction;
            // Four right turns visit all directions once, starting at the current facing; on ties
            // the earlier direction is kept because the test is strictly greater.
            for (int i = 0; i < 4; i++)
            {
                // Only directions with scent above zero and not blocked are kept; if none qualify,
                // the ant does not turn or move.
                if (map.PheromoneStrength(Location, tempDirToCheck) > strongestPheromone
                    && DirectionNotBlockedOrEdge(tempDirToCheck))
                {
                    strongestPheromone = map.PheromoneStrength(Location, tempDirToCheck);
                    strongestDirection = tempDirToCheck;
                }
                tempDirToCheck = Compass.RightDirection(tempDirToCheck);
            }

            // if a pheromone was found out of any of the directions, move ant in that direction, 
            // else let other checks if blocked proceed...
            if (strongestDirection != Compass.CompassDirection.None)
            {
                Direction = strongestDirection;
                return MoveForward();
            }

            return false;
        }

        // move towards strongest pheromone that is away from nest
        // check to see if pheromone is in an x or y direction away from nest.
        //// the stronger pheromones overall tend to be towards the nest bread crumbs.
        public bool MoveToStrongestPheromoneAwayFromNest()
        {
            // if already aong - continuing forward in same x or y
            Compass.CompassDirection xDirection, yDirection;
            int xPheromone = 0;
            int yPheromone = 0;

            // Smaller X lies west of the nest and smaller Y north of it, so xDirection and
            // yDirection point away from the nest along each axis.
            if (Location.X < map.NestLocation.X)
                xDirection = Compass.CompassDirection.West;
            else
                xDirection = Compass.CompassDirection.East;
            if (Location.Y < map.NestLocation.Y)
                yDirection = Compass.CompassDirection.North;
            else
                yDirection = Compass.CompassDirection.South;

            // check which has highest pheromone X, Y
            if (DirectionNotBlockedOrEdge(xDirection))
            {
                xPheromone = map.PheromoneStrength(Location, xDirection);
            }

            if (DirectionNotBlockedOrEdge(yDirection))
            {
                yPheromone = map.PheromoneStrength(Location, yDirection);
            }

            // if x or y pheromones active, move in direction towards pheromone
            if (xPheromone > 0 || yPheromone > 0)
            {
                // On equal strength the Y direction wins.
                if (xPheromone > yPheromone)
                {
                    Direction = xDirection;
                    // True is returned even when this step fails, for example while carrying food
                    // that cannot move yet.
                    MoveForward();
                }
                else
                {
                    Direction = yDirection;
                    MoveForward();
                }
                // pheromone exists, did move
                return true;
            }

            // else did not move
            return false;
        }

        // if pheromone status similar for all ajacent, it will more likely head in 
        // a direction away from nest
        public void EscapePheromone(GeneticProgramOptions options)
        {
            // if carrying food, drop food first since we are returning without food
            DropFood();

            // The cap of 20 tries ends the loop even when the ant cannot leave the scent.
            int i = 0;
            while (map.PheromoneStrength(Location) > 0 && i < 20)
            {
                i++;
                // if invalid direction, like facing off map, set facing at random direction
                // after setting facing random direction, the ant will continue to move 
                // in that direction until all pheromone scent halts?
                if (!DirectionNotBlockedOrEdge(Direction))
                {
                    // A new random direction is picked only when the current one is blocked or off
                    // the map; it may still be blocked, so that step can fail.
                    Direction = Compass.RandomDirection(options);
                }
                // if direction was blocked, but ant has turned around or sideways and can move, move
                MoveForward();
            }

            // get ant out of strong smell range area by taking last step, and then one more
            // a stronger smell may be present that further away?
            MoveForward();
            // Two more steps happen whether or not the loop left the scent.
            MoveForward();
        }

        // this ant is driven by another ant who discovered food
        // this ant is responsible for moving food with a leaf or other ant
        public void MoveWithFoodCarryingAntLeader()
        {
            // if food was moved by another ant and food is not returned to nest yet
            if (FoodCarried != null && FoodCarried.MovedThisTurn)
            {
                // Counted as a move even though the position is copied from the leader rather than
                // stepped.
                TotalMovement++;
                // The follower lands on the leader's cell, so all carriers of one food stay
                // together.
                Location = FoodCarried.LeadAntMovingThisFood.Location;
                Direction = FoodCarried.LeadAntMovingThisFood.Direction;

                // if lead ant dropped food, this ant must drop food too - just if small amount of food.
                if (FoodCarried.LeadAntMovingThisFood.FoodCarried == null)
                    DropFood();
            }
        }

        // pick up food that is found and ant location not carrying food
        public void PickUpFood()
        {
            // Carrying a leaf or food stops another pickup.
            if (FoodCarried == null && !CarryingLeaf && IsItemHere(MapItem.Item.AnyFood))
            {
                // Each ant taking the food is added to its lifters; the food stays on the map
                // until the lifter count reaches its weight.
                FoodCarried = map.FoodAtLocation(Location);

                // mark food as found since an ant now know where it is
                FoodCarried.HasBeenFound = true;

                // add ant to list of ants respsonible for lifting food
                FoodCarried.AntsLifting.Add(this);

                // if the minimum ants to lift are collected for this food
                // no more ants can carry this food, so food speed is limited for all carrying 
                // this food perhaps by a leaf
                if (FoodCarried.AntsLifting.Count == FoodCarried.Weight)
                {
                    // The ant that brings the count up to the weight becomes the leader, and
                    // FoundThisTurn keeps the group from moving until the next turn.
                    FoodCarried.LeadAntMovingThisFood = this; // this ant leads food
                    FoodCarried.MovedThisTurn = true;
                    FoodCarried.FoundThisTurn = true;

                    // clear food on map since its being picked up
                    map.PickUpFood(Location, FoodCarried);
                }
                // otherwise food is heavy, but minimum ants are not there yet except this one which found food
            }
        }

        // drop food if food is being carried and food is carried
        public void DropFood()
        {
            // determine which food item being dropped by this ant.
            MapItem.Item item = map.ItemAtLocation(Location);
            // if ant is over allowed and has food, drop food
            if (FoodCarried != null)
            {
                // check map food location where ant is placing food
                switch (map.ItemAtLocation(Location))
                {
                    // standard food circumstances - can drop food if ant has food
                    // food can be dropped on nest/home, dead ants or on other food
                    case MapItem.Item.Nothing:
                    // Food can only be set down on an empty, nest or dead-ant cell; other cells
                    // are handled by the default branch.
                    case MapItem.Item.Nest:
                    case MapItem.Item.DeadAnt:
                        FoodCarried.Location = Location;  // move food location to this location

                        // if ant is dropping food on nest, more intelligent, since food is delivered,
                        // ants in system don't need to know about individual food items, just that food
                        // is being delivered
                        if (item == MapItem.Item.Nest)
                        {
                            // Delivering to the nest clears the food from every lifter at once, so
                            // the others need no drop of their own.
                            FoodCarried.HasBeenCollected = true;
                            foreach (Ant a in FoodCarried.AntsLifting)
                            {
                                a.FoodCarried = null;
                            }
                        }
                        else
                        {
                            // Off the nest only this ant lets go; any other lifters still hold the
                            // same food.
                            FoodCarried.AntsLifting.Remove(this); // remove this ant as lifting this food
                            map.DropFood(Location, FoodCarried); // drop food to map
                            FoodCarried = null; // removing food over ant
                        }

                        break;
                    // if food is too heavy for ant, just drop food and ant lets food go
                    default:
                        // On any other cell only food that is still too heavy is let go; food that
                        // can move stays held.
                        if (FoodTooHeavy())
                        {
                            foodCarried.AntsLifting.Remove(this); // food too heavy, drop food and food stays to another food is carried
                            FoodCarried = null;
                        }
                        break;
                }
            }
        }

        // pick up leaf if not already carrying leaf.
        // if ant is over a tree, ant (assumes) it can pick up leaf endlessly - does not matter
        // if ant is hovering over a leaf, ant picks up the leaf
        public bool PickUpLeaf()
        {
            // Leaves and food cannot be carried together.
            if (FoodCarried == null && !CarryingLeaf)
            {
                if (IsItemHere(MapItem.Item.Tree))
                {
                    // A tree gives a leaf without removing anything from the map, so it never runs
                    // out.
                    CarryingLeaf = true;
                    return true;
                }
                else if (IsItemHere(MapItem.Item.Leaf))
                {
                    CarryingLeaf = true;
                    map.PickUpLeaf(Location);
                    return true;
                }
            }
            return false;
        }

        // ant drops carried leaf
        public bool DropLeaf()
        {
            // if leaf carried and is over open space, drop leaf at location
            if (CarryingLeaf && IsItemHere(MapItem.Item.Nothing))
            {
                CarryingLeaf = false;
                map.DropLeaf(Location);
            }
            // Always false, even when a leaf was dropped.
            return false;
        }

        // drop leaf in water
        public bool DropLeafInWater()
        {
            // if ant is carrying a leaf, and water ahead
            if (CarryingLeaf && IsItemAhead(MapItem.Item.Water))
            {
                // The leaf is not dropped when the cell ahead is off the map, as IsItemAhead is
                // then false.
                CarryingLeaf = false;

                // place leaf in water ahead of ant
                map.DropLeaf(Compass.AdjacentLocation(Location, map.MapSize, Direction));
            }
            // Always false, even when the leaf went into the water.
            return false;
        }

        // if no food being carried, false, if food being carried, 
        // if food can be carried by just this 1 ant, return false
        // otherwise if food can't be carried by 1 ant, return true, food is too heavy
        public bool FoodTooHeavy()
        {
            // assume that since food is carried, an ant is already near food. a limit has to be place somewhere
            // that the ant can only pick up a finite amount of food if the food is far away in distance
            if (FoodCarried != null && FoodCarried.AntsLifting.Count < FoodCarried.Weight)
            {
                // True only while lifters are fewer than the weight; with no food it is false.
                return true;
            }
            return false;
        }

        // release pheromones, does not check if ant is over obstaple
        public void ReleasePheromone(int pheromoneStrength)
        {
            map.AddPheromone(Location, pheromoneStrength);
        }

        // is pheromone here
        public bool IsPheromoneHere()
        {
            return map.PheromoneStrength(Location) > 0;
        }

        // is item in ant's current location
        public bool IsItemHere(MapItem.Item item)
        {
            // AnyFood matches any food kind through MapItem.IsFood; every other item must match
            // exactly.
            if (item == MapItem.Item.AnyFood)
                return MapItem.IsFood(map.ItemAtLocation(Location));
            else
                return map.ItemAtLocation(Location) == item;
        }

        // is item adjacent in direction specified
        public bool IsItemAdjacent(MapItem.Item item, Compass.CompassDirection directionToLook)
        {
            // get ajacent location
            Point p = Compass.AdjacentLocation(Location, map.MapSize, directionToLook);

            // if off edge, return false
            if (p != Map.NullPoint)
            {
                // Off-map cells give false for every item.
                if (item == MapItem.Item.AnyFood)
                    return MapItem.IsFood(map.ItemAtLocation(p));
                else
                    return map.ItemAtLocation(p) == item;
            }
            return false;
        }

        // return ant Direction where adjacent item is, Direction if item same direction as ant, etc... NONE
        // in case 2 item directions could be two witin the same adjacent location, give priority to foward, left, right, back
        public Compass.CompassDirection IsItemAdjacent(MapItem.Item item)
        {
            // check forward, left, right, and back for adjacent item
            if (IsItemAdjacent(item, Direction))
            {
                return Direction;
            }
            else if (IsItemAdjacent(item, Compass.LeftDirection(Direction))) 
            {
                return Compass.LeftDirection(Direction);
            }
            else if (IsItemAdjacent(item, Compass.RightDirection(Direction)))
            {
                return Compass.RightDirection(Direction);
            }
            else if (IsItemAdjacent(item, Compass.ReverseDirection(Direction)))
            {
                return Compass.ReverseDirection(Direction);
            }
            return Compass.CompassDirection.None;
        }

        // is item adjacent in ant direction
        public bool IsItemAhead(MapItem.Item item)
        {
            return IsItemAdjacent(item, Direction);
        }
    }
}
