using System;
using System.Collections.Generic;

namespace AntGP
{
	/// <summary>
	/// Options for the genetic program including the instructions and tournament selection size.
	/// </summary>
	public class GeneticProgramOptions
	{
		public GeneticProgramOptions()
		{
		}

		#region Fitness options

		/// <summary>
		/// Population size for the evolver.
		/// </summary>
		private int populationSize;
		public int PopulationSize
		{
			set
			{
				populationSize = value;
			}
			get
			{
				return populationSize;
			}
		}

		/// <summary>
		/// Amount of programs taken at random at each step.
		/// </summary>
		private int tournamentSize;
		public int TournamentSize
		{
			set
			{
				tournamentSize = value;
			}
			get
			{
				return tournamentSize;
			}
		}

		/// <summary>
		/// Percent of probability that a leaf node will be chosen when building a tree.
		/// </summary>
		private int percentLeafNode;
		public int PercentLeafNode
		{
			set
			{
				percentLeafNode = value;
			}
			get
			{
				return percentLeafNode;
			}
		}

		/// <summary>
		/// Maximum program size to allow.
		/// </summary>
		private int maximumProgramSize;
		public int MaximumProgramSize
		{
			set
			{
				maximumProgramSize = value;
			}
			get
			{
				return maximumProgramSize;
			}
		}

		/// <summary>
		/// Percent chance a program will be mutated.
		/// </summary>
		private int percentMutation;
		public int PercentMutation
		{
			set
			{
				percentMutation = value;
			}
			get
			{
				return percentMutation;
			}
		}

		/// <summary>
		/// Percent chance a mutated program will only be returned if higher fitness.
		/// </summary>
		private int percentGreedyMutation;
		public int PercentGreedyMutation
		{
			set
			{
				percentGreedyMutation = value;
			}
			get
			{
				return percentGreedyMutation;
			}
		}

		/// <summary>
		/// Fitness formula for amount of food remaining to be collected.
		/// </summary>
		private int fitnessRemainingFood;
		public int FitnessRemainingFood
		{
			set
			{
				fitnessRemainingFood = value;
			}
			get
			{
				return fitnessRemainingFood;
			}
		}

		/// <summary>
		/// Fitness formula for amount of food undiscovered at end for test.
		/// </summary>
		private int fitnessUndiscoveredFood;
		public int FitnessUndiscoveredFood
		{
			set
			{
				fitnessUndiscoveredFood = value;
			}
			get
			{
				return fitnessUndiscoveredFood;
			}
		}

		/// <summary>
		/// Fitness formula for amount of water remaining after test.
		/// </summary>
		private int fitnessWaterRemaining;
		public int FitnessWaterRemaining
		{
			set
			{
				fitnessWaterRemaining = value;
			}
			get
			{
				return fitnessWaterRemaining;
			}
		}


		/// <summary>
		/// Fitness formula for number of turns ants need before food has been collected.
		/// </summary>
		private int fitnessNumberOfTurns;
		public int FitnessNumberOfTurns
		{
			set
			{
				fitnessNumberOfTurns = value;
			}
			get
			{
				return fitnessNumberOfTurns;
			}
		}

		/// <summary>
		/// Fitness formula for program size.
		/// </summary>
		private int fitnessProgramComplexity;
		public int FitnessProgramComplexity
		{
			set
			{
				fitnessProgramComplexity = value;
			}
			get
			{
				return fitnessProgramComplexity;
			}
		}
		/// <summary>
		/// Governs exponential complexity by grouping small programs together. If the program is less
		/// than or equal to this size then the program size factor is not included in the fitness calculation.
		/// </summary>
		private int fitnessProgramComplexityGrouping;
		public int FitnessProgramComplexityGrouping
		{
			set
			{
				fitnessProgramComplexityGrouping = value;
			}
			get
			{
				return fitnessProgramComplexityGrouping;
			}
		}

		#endregion
		
		#region Ant Options

		/// <summary>
		/// Number of layers that pheromones are added.
		/// </summary>
		private int pheromoneStrength;
		public int PheromoneStrength
		{
			set
			{
				pheromoneStrength = value;
			}
			get
			{
				return pheromoneStrength;
			}
		}

		/// <summary>
		/// Speed the pheromone loses layers per turn.
		/// </summary>
		private int pheromoneDissipationSpeed;
		public int PheromoneDissipationSpeed
		{
			set
			{
				pheromoneDissipationSpeed = value;
			}
			get
			{
				return pheromoneDissipationSpeed;
			}
		}

		/// <summary>
		/// Number of ants working colony.
		/// </summary>
		private int numberOfAnts;
		public int NumberOfAnts
		{
			set
			{
				numberOfAnts = value;
			}
			get
			{
				return numberOfAnts;
			}
		}

		/// <summary>
		/// Number of turns a simulation of program is done in.
		/// </summary>
		private int numberOfTurnsPerAnt;
		public int NumberOfTurnsPerAnt
		{
			set
			{
				numberOfTurnsPerAnt = value;
			}
			get
			{
				return numberOfTurnsPerAnt;
			}
		}

		/// <summary>
		/// Abort the evaluation of a program after this amount of movement regardless
		/// of number of ants and number of moves per ant in the test.
		/// </summary>
		public long MaximumMovementForAllAntsPerTest
		{
			get
			{
				// Total movement is capped at twice the ideal, for example 100 turns with 20 ants
				// allows 4000 moves; the long cast stops the product from overflowing.
				return (long)NumberOfTurnsPerAnt * NumberOfAnts * 2;
			}
		}

		/// <summary>
		/// Percent chance an ant will wait for another ant to help it pick up and move food.
		/// </summary>
		private int waitForHelpThisTurnPercent;
		public int WaitForHelpThisTurnPercent
		{
			set
			{
				waitForHelpThisTurnPercent = value;
			}
			get
			{
				return waitForHelpThisTurnPercent;
			}
		}

		/// <summary>
		/// Does the ant drop food if it is placed beside the nest?
		/// </summary>
		private bool automaticallyDropFood;
		public bool AutomaticallyDropFood
		{
			set
			{
				automaticallyDropFood = value;
			}
			get
			{
				return automaticallyDropFood;
			}
		}

		#endregion

		#region Programming Instructions

		/// <summary>
		/// Instruction set.
		/// </summary>
		private List<Tokens.Instruction> nonLeafInstructionSet = new List<Tokens.Instruction>();
		public List<Tokens.Instruction> NonLeafInstructionSet
		{
			set
			{
				nonLeafInstructionSet = value;
			}
			get
			{
				return nonLeafInstructionSet;
			}
		}

		/// <summary>
		/// Leaf instruction set.
		/// </summary>
		private List<Tokens.Instruction> leafInstructionSet = new List<Tokens.Instruction>();
		public List<Tokens.Instruction> LeafInstructionSet
		{
			set
			{
				leafInstructionSet = value;
			}
			get
			{
				return leafInstructionSet;
			}
		}

		/// <summary>
		/// Terrain of food to be passed to be executed.
		/// </summary>
		private Map map;
		public Map Map
		{
			set
			{
				map = value;
			}
			get
			{
				return map;
			}
		}

		/// <summary>
		/// This random number generator is used to create programs.
		/// Because it is seeded, we can reproduce the 
		/// results of a test by running it again with the same seed.
		/// </summary>
		private Random initialPopulationRandomGenerator = new Random();
		/// <summary>
		/// This seed can only be written, and setting it replaces the generator, so the random
		/// sequence starts over.
		/// </summary>
		public int InitialPopulationSeed
		{
			set
			{
				initialPopulationRandomGenerator = new Random(value);
			}
		}
		public int InitialPopulationRandom(int n)
		{
			return initialPopulationRandomGenerator.Next(n);
		}

		/// <summary>
		/// This random number generator is used during the execution of programs.
		/// Because it is seeded, we can reproduce the 
		/// results of a test by running it again with the same seed.
		/// </summary>
		private Random interpreterRandomGenerator = new Random();
		/// <summary>
		/// Program execution has its own generator, so tests can be repeated without also changing
		/// how programs are created.
		/// </summary>
		public int InterpreterSeed
		{
			set
			{
				interpreterRandomGenerator = new Random(value);
			}
		}
		/// <summary>
		/// Next(n) returns a value from 0 to n - 1, and n must not be negative.
		/// </summary>
		public int InterpreterRandom(int n)
		{
			return interpreterRandomGenerator.Next(n);
		}

		#endregion
	}
}
