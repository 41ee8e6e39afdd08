/*
 * Checks Ant moves on tiny hand-built maps: blocking by obstacles, water and edges, carrying food
 * that needs several ants, and crossing water on leaves or dead ants. Each test places items by
 * cell coordinates, makes ants through NewAnt, and asserts on move results, locations and what the
 * map holds afterwards.
 */
using System.Drawing;
using Xunit;

namespace AntGP.Tests
{
	/// <summary>
	/// The ant moves that the interpreter's instructions call.
	/// </summary>
	public class AntTests
	{
		static Ant NewAnt(int x, int y, Compass.CompassDirection direction, Map map)
		{
			Ant ant = new Ant(new Point(x, y), direction, map);
			ant.Options = new GeneticProgramOptions();
			// With this set, a carrying ant that steps onto the nest drops the food itself, which
			// is what empties the map in the heavy-food test.
			ant.Options.AutomaticallyDropFood = true;
			return ant;
		}

		[Fact]
		public void ObstaclesWaterAndEdgesBlockMoves()
		{
			Map map = new Map(new Size(3, 3));
			map.AddItem(1, 0, MapItem.Item.Obstacle);
			map.AddItem(2, 1, MapItem.Item.Water);
			// Facing north, the obstacle blocks the move, then after one right turn the water to
			// the east blocks it, and facing south the ant reaches (1,2) before the edge stops it.
			// Only the one successful move adds to TotalMovement.
			Ant ant = NewAnt(1, 1, Compass.CompassDirection.North, map);

			Assert.False(ant.MoveForward());
			ant.TurnRight();
			Assert.False(ant.MoveForward());
			ant.TurnRight();
			Assert.True(ant.MoveForward());
			Assert.False(ant.MoveForward());
			Assert.Equal(new Point(1, 2), ant.Location);
			Assert.Equal(1, ant.TotalMovement);
		}

		[Fact]
		public void HeavyFoodMovesOnlyWithItsWeightInAnts()
		{
			Map map = new Map(new Size(3, 4));
			map.AddItem(1, 0, MapItem.Item.Nest);
			map.AddItem(1, 2, MapItem.Item.Food3);
			Colony ants = new Colony();
			for (int i = 0; i < 3; i++)
			{
				ants.Add(NewAnt(1, 2, Compass.CompassDirection.North, map));
			}

			// Food3 needs three carriers, so a single ant holding it can neither move nor leave
			// the pile's cell.
			ants[0].PickUpFood();
			Assert.True(ants[0].FoodTooHeavy());
			Assert.False(ants[0].MoveForward());
			ants[1].PickUpFood();
			ants[2].PickUpFood();
			Assert.Equal(MapItem.Item.Nothing, map.ItemAtLocation(new Point(1, 2)));
			// Lifted this turn: it moves from the next turn on.
			Assert.False(ants[2].MoveForward());

			// Lifted food may move only after a turn reset, so ResetFoodForNewTurn must come
			// between turns.
			map.ResetFoodForNewTurn();
			Assert.True(ants[2].MoveForward());
			ants[0].MoveWithFoodCarryingAntLeader();
			Assert.Equal(new Point(1, 1), ants[0].Location);
			// A follower's own move keeps it with the leader and the food.
			Assert.True(ants[1].MoveForward());
			Assert.Equal(new Point(1, 1), ants[1].Location);
			Assert.Equal(1, ants[1].TotalMovement);

			map.ResetFoodForNewTurn();
			// This second step lands on the nest at (1,0), so the food is dropped and counted as
			// collected.
			Assert.True(ants[2].MoveForward());
			Assert.True(map.IsAllFoodCollected());
			Assert.Null(ants[0].FoodCarried);
			Assert.Equal(0, map.FoodNotLocated());
		}

		[Fact]
		public void LeavesAndDeadAntsBridgeWater()
		{
			Map map = new Map(new Size(3, 3));
			map.AddItem(1, 0, MapItem.Item.Water);
			map.AddItem(1, 1, MapItem.Item.Water);
			map.AddItem(0, 1, MapItem.Item.Tree);
			Ant leafCarrier = NewAnt(0, 1, Compass.CompassDirection.East, map);
			Ant walker = NewAnt(1, 2, Compass.CompassDirection.North, map);

			// From the tree at (0,1) facing east, the ant drops its leaf on the water at (1,1),
			// which becomes walkable. Turned north at (1,1), it still cannot step onto plain water
			// at (1,0). MoveIntoWater kills it and leaves a DeadAnt that bridges the last water
			// cell.
			Assert.True(leafCarrier.PickUpLeaf());
			leafCarrier.DropLeafInWater();
			Assert.False(leafCarrier.CarryingLeaf);
			Assert.Equal(MapItem.Item.LeafOnWater, map.ItemAtLocation(new Point(1, 1)));
			Assert.True(leafCarrier.MoveForward());

			leafCarrier.TurnLeft();
			Assert.False(leafCarrier.MoveForward());
			Assert.True(leafCarrier.MoveIntoWater());
			Assert.False(leafCarrier.IsAlive);
			Assert.Equal(MapItem.Item.DeadAnt, map.ItemAtLocation(new Point(1, 0)));
			Assert.Equal(0, map.WaterRemaining());

			Assert.True(walker.MoveForward());
			Assert.True(walker.MoveForward());
			Assert.Equal(new Point(1, 0), walker.Location);
		}
	}
}
