using System;

namespace AntGP
{
	/// <summary>
	/// Interprets a program using the given map and ant direction information.
	/// </summary>
	public class Interpreter
	{
		/// <summary>
		/// Colony used to store information about ants specific to different maps.
		/// </summary>
		private Colony ants;

		/// <summary>
		/// Terrain information specific to different programs being tested.
		/// </summary>
		private Map map;

		/// <summary>
		/// Options used in the testing of the program.
		/// </summary>
		private GeneticProgramOptions options;
		public GeneticProgramOptions Options
		{
			set
			{
				options = value;
			}
			get
			{
				return options;
			}
		}

		/// <summary>
		/// The program being tested.
		/// </summary>
		private Program program;
		public Program Program
		{
			set
			{
				program = value;
			}
			get
			{
				return program;
			}
		}

		/// <summary>
		/// Event delegate for when a turn has completed.
		/// </summary>
		/// <param name="sender">The object generating the event.</param>
		/// <param name="e">The event contents.</param>
		public delegate void TurnCompletedEventHandler(object sender, TurnCompleteEventArgs e);
		
		/// <summary>
		/// Event called when a turn has completed.
		/// </summary>
		public event TurnCompletedEventHandler TurnCompleted;

		/// <summary>
		/// Whether the interpreter is running.
		/// </summary>
		private bool running;
		public bool Running
		{
			set
			{
				running = value;
			}
			get
			{
				return running;
			}
		}

		/// <summary>
		/// Let's caller know a turn has completed.
		/// </summary>
		private void onTurnComplete(Map map, int numberOfNodes, int turn, int averageAntMovement, bool complete)
		{
			if (TurnCompleted != null)
			{
				TurnCompleteEventArgs e = new TurnCompleteEventArgs(map, ants, numberOfNodes, turn, averageAntMovement, complete);
				TurnCompleted(this, e);
			}
		}

		/// <summary>
		/// Executes a program for a set number of Turns.
		/// </summary>
		public void ExecuteProgram(object stateInfo)
		{
			// Copy the terrain from the option's map, to use it to assess this program's ability.
			// We want each program to have an untainted version of the map on which to work.
			map = new Map(Options.Map);
			ants = new Colony(Options.NumberOfAnts, map);

			int numberOfNodes = program.ProgramSize;
			long totalMovementForAllAnts = 0;
			int turn = 0;
			Running = true;

			onTurnComplete(map, numberOfNodes, 0, 0, false);
			// The loop ends when stopped, when all food is collected, when turns run out, or when
			// movement passes the cap.
			while (Running && totalMovementForAllAnts < Options.MaximumMovementForAllAntsPerTest && !map.IsAllFoodCollected() && turn < Options.NumberOfTurnsPerAnt && ants.TotalMovement < Options.MaximumMovementForAllAntsPerTest)
			{
				// Disipate pheromes
				if (Options.PheromoneDissipationSpeed > 0)
				{
					// Pheromones spread before any ant moves, so this turn's moves see last turn's
					// trails already weakened.
					map.SpreadPheromones(Options.PheromoneDissipationSpeed);
				}

				// Reset all variables which track food movement in the my map according to whether food is new, etc.
				map.ResetFoodForNewTurn();

				// Go through each ant in the colony and move according to the program
				foreach (Ant a in ants)
				{
					if (a.IsAlive)
					{
						// If we have food and we have already moved the food, we move the food with our food carrying leader to try and get all the food.
						if (a.FoodCarried != null && a.FoodCarried.MovedThisTurn)
						{
							// An ant that follows a leader carrying the same food moves with it,
							// and its own program is skipped for that turn.
							a.MoveWithFoodCarryingAntLeader();
						}
						// Otherwise, just move according to the program
						else
						{
							a.Options = Options;
							executeProgramRecursive(this.Program.ProgramTree, a);
						}
					}
				}
				turn ++;
				// The average is a whole number; dividing by ants.Count fails with no ants.
				onTurnComplete(map, numberOfNodes, turn, (int)(ants.TotalMovement / ants.Count), false);
			}

			Running = false;

			// Update fitness information
			program.FoodLeft = map.FoodNotCollected();
			program.FoodNotFound = map.FoodNotLocated();
			program.WaterRemaining = map.WaterRemaining();

			// Unless all food was collected, the turn score is the full turn limit, so finishing
			// faster is rewarded only when the map is cleared.
			int averageAntMovement = Options.NumberOfTurnsPerAnt;
			if (map.IsAllFoodCollected())
			{
				averageAntMovement = (int)(ants.TotalMovement / ants.Count);
			}
			program.NumberOfTurns = averageAntMovement;

			onTurnComplete(map, numberOfNodes, turn, averageAntMovement, true);
		}

		/// <summary>
		/// Recursively execute the nodes in a program tree.
		/// </summary>
		private void executeProgramRecursive(ProgramNode node, Ant ant)
		{
			// If ant has died due to water, don't bother carrying out this node
			if (!ant.IsAlive)
			{
				return;
			}

			// Is this node a leaf (an instruction)? Execute it!
			if (Tokens.IsLeafNode(node.Instruction))
			{
				processInstruction(node.Instruction, ant);
			}
			// Is it an if statement? Need to decide which side to execute (or none).
			else if (Tokens.IsIfStatement(node.Instruction))
			{
				if (evaluateCondition(node.Instruction, ant))
				{
					if (node.Left != null)
					{
						executeProgramRecursive(node.Left, ant);
					}
				}
				else
				{
					if (node.Right != null)
					{
						executeProgramRecursive(node.Right, ant);
					}
				}
			}
			// Is it a two statements splitter? Execute the statements, Left and Right
			else if (node.Instruction == Tokens.Instruction.TwoStatements)
			{
				if (node.Left != null)
				{
					executeProgramRecursive(node.Left, ant);
				}
				if (node.Right != null)
				{
					executeProgramRecursive(node.Right, ant);
				}
			}
		}

		/// <summary>
		/// Checks whether a given condition is valid.
		/// </summary>
		private bool evaluateCondition(Tokens.Instruction instruction, Ant ant)
		{
			switch (instruction)
			{
				case Tokens.Instruction.IfFoodAhead:
					return ant.IsItemAhead(MapItem.Item.AnyFood);
				case Tokens.Instruction.IfFoodLeft:
					return ant.IsItemAdjacent(MapItem.Item.AnyFood, Compass.LeftDirection(ant.Direction));
				case Tokens.Instruction.IfFoodRight:
					return ant.IsItemAdjacent(MapItem.Item.AnyFood, Compass.RightDirection(ant.Direction));
				case Tokens.Instruction.IfFoodAdjacent:
					return (ant.IsItemAdjacent(MapItem.Item.AnyFood) != Compass.CompassDirection.None);
				case Tokens.Instruction.IfFoodHere:
					return ant.IsItemHere(MapItem.Item.AnyFood);
				case Tokens.Instruction.IfPheromoneHere:
					return ant.IsPheromoneHere();
				case Tokens.Instruction.IfLeafHere:
					return ant.IsItemHere(MapItem.Item.Leaf);
				case Tokens.Instruction.IfWaterAhead:
					return ant.IsItemAhead(MapItem.Item.Water);
				case Tokens.Instruction.IfObstacleAhead:
					return ant.IsItemAhead(MapItem.Item.Obstacle);
				case Tokens.Instruction.IfAtNest:
					return ant.IsItemHere(MapItem.Item.Nest);
				case Tokens.Instruction.IfMoveToAdjacentFood:
					return ant.MoveToAdjacentItem(MapItem.Item.AnyFood);
				case Tokens.Instruction.IfMoveToAdjacentLeaf:
					// If moving to a tree works, the second check never runs.
					return ant.MoveToAdjacentItem(MapItem.Item.Tree) || ant.MoveToAdjacentItem(MapItem.Item.Leaf);
				case Tokens.Instruction.IfMoveToStrongestPheromone:
					return ant.MoveToStrongestPheromone();
				case Tokens.Instruction.IfMoveToPheromoneAwayFromNest:
					return ant.MoveToStrongestPheromoneAwayFromNest();
				case Tokens.Instruction.IfMoveToDeadAnt:
					return ant.MoveToAdjacentItem(MapItem.Item.DeadAnt);
				case Tokens.Instruction.IfMoveToNest:
					return ant.MoveToNest();
				case Tokens.Instruction.IfMoveToNestThroughWater:
					// It counts as true if either way of moving works.
					if (!ant.MoveToNest())
					{
						if (!ant.MoveIntoWater())
						{
							return false;
						}
					}
					return true;
				case Tokens.Instruction.IfCarryingFood:
					return (ant.FoodCarried != null);
				case Tokens.Instruction.IfCarryingLeaf:
					return ant.CarryingLeaf;
				case Tokens.Instruction.IfAnotherAntHere:
					foreach (Ant a in ants)
					{
						if (a.Location == ant.Location && a != ant)
						{
							return true;
						}
					}
					return false;
				case Tokens.Instruction.IfCantLiftFood:
					return ant.FoodTooHeavy();
				case Tokens.Instruction.IfTiredOfWaiting:
					// The wait percent is the chance of still waiting: a setting of 70 gives up on
					// 29 draws out of 100.
					if (ant.FoodTooHeavy() && options.InterpreterRandom(100) > Options.WaitForHelpThisTurnPercent)
					{
						return true;
					}
					return false;
				default:
					return false;
			}
		}

		/// <summary>
		/// Calls the appropriate action for the program's instruction.
		/// </summary>
		private void processInstruction(Tokens.Instruction instruction, Ant ant)
		{
			switch (instruction)
			{
				case Tokens.Instruction.TurnLeft:
					ant.TurnLeft();
					break;
				case Tokens.Instruction.TurnRight:
					ant.TurnRight();
					break;
				case Tokens.Instruction.MoveForward:
					ant.MoveForward();
					break;
				case Tokens.Instruction.MoveRandom:
					ant.Direction = Compass.RandomDirection(options);
					ant.MoveForward();
					break;
				case Tokens.Instruction.MoveQuasiRandom:
					int randomInt = options.InterpreterRandom(10);
					// 10% chance of reversing out
					if (randomInt < 1)
					{
						ant.TurnRight();
						ant.TurnRight();
					}
					// 20% chance of going right
					else if (randomInt < 3)
					{
						ant.TurnRight();
					}
					// 20% chance of going left
					else if (randomInt < 5)
					{
						ant.TurnLeft();
					}
					// 50% chance of going the same direction
					ant.MoveForward();
					break;
				case Tokens.Instruction.MoveToNest:
					ant.MoveToNest();
					break;
				case Tokens.Instruction.MoveToNestThroughWater:
					if (!ant.MoveToNest())
					{
						ant.MoveIntoWater();
					}
					break;
				case Tokens.Instruction.MoveIntoWater:
					ant.MoveIntoWater();
					break;
				case Tokens.Instruction.PickUpFood:
					ant.PickUpFood();
					break;
				case Tokens.Instruction.DropFood:
					ant.DropFood();
					break;
				case Tokens.Instruction.PickUpLeaf:
					ant.PickUpLeaf();
					break;
				case Tokens.Instruction.DropLeaf:
					ant.DropLeaf();
					break;
				case Tokens.Instruction.DropLeafInWater:
					ant.DropLeafInWater();
					break;
				case Tokens.Instruction.ReleasePheromone:
					ant.ReleasePheromone(Options.PheromoneStrength);
					break;
				case Tokens.Instruction.EscapePheromone:
					ant.EscapePheromone(options);
					break;
			}
		}
	}
}
