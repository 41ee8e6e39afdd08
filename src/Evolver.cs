using System;
using System.Collections.Generic;

namespace AntGP
{
	/// <summary>
	/// Tournament based Genetic Program Evolver.
	/// </summary>
	class Evolver
	{
		/// <summary>
		/// Which side of a node a childs is on.
		/// </summary>
		private enum ChildSide
		{
			/// <summary>
			/// The values match the numbers RandomSide draws, 0 for Left and 1 for Right.
			/// </summary>
			Left = 0,
			Right = 1,
			None = 2
		}

		/// <summary>
		/// Class InformationForNodeToActOn.
		/// Contains information about a node and whether it is the left or right branch of its parent node.
		/// </summary>
		private class InformationForNodeToActOn
		{
			private ProgramNode parentNode;
			public ProgramNode ParentNode
			{
				set
				{
					parentNode = value;
				}
				get
				{
					return parentNode;
				}
			}

			private ProgramNode childNode;
			public ProgramNode ChildNode
			{
				set
				{
					childNode = value;
				}
				get
				{
					return childNode;
				}
			}

			/// <summary>
			/// None means the chosen node is the root itself, and that is how crossover and
			/// mutation know to replace the whole tree.
			/// </summary>
			ChildSide side = ChildSide.None;
			public ChildSide Side
			{
				set
				{
					side = value;
				}
				get
				{
					return side;
				}
			}
		}

		/// <summary>
		/// Population of possible solution programs.
		/// </summary>
		private Population population;

		/// <summary>
		/// Options for the genetic program.
		/// </summary>
		private GeneticProgramOptions options;

		/// <summary>
		/// Number of iterations. Corresponds to number of programs tested.
		/// </summary>
		private int iteration;

		/// <summary>
		/// Event delegate for when an iteration of the evolution has completed.
		/// </summary>
		/// <param name="sender">The object generating the event.</param>
		/// <param name="e">The event contents.</param>
		public delegate void IterationCompletedEventHandler(object sender, IterationCompleteEventArgs e);
		
		/// <summary>
		/// Event called when an iteration has completed.
		/// </summary>
		public event IterationCompletedEventHandler IterationCompleted;
		
		/// <summary>
		/// Option for the evolver: tournament size, probabilities for crossover and mutation and program code.
		/// </summary>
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
		/// Whether the evolver is running.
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
		/// Get the best program that has been evolved so far.
		/// </summary>
		public Program BestProgram
		{
			get
			{
				if (population != null)
				{
					return population.BestProgram;
				}
				return null;
			}
		}

		/// <summary>
		/// Randomly returns a child side: left or right.
		/// </summary>
		private ChildSide RandomSide()
		{
			// Is it the left or right side?
			int childSide = Options.InterpreterRandom(2);
			// InterpreterRandom(2) gives 0 or 1, so each side has an even chance.
			if (childSide == 0)
			{
				return ChildSide.Left;
			}
			else
			{
				return ChildSide.Right;
			}
		}

		/// <summary>
		/// Chooses a node in the supplied program randomly. Ensures that the root node is not chosen.
		/// </summary>
		/// <param name="program">The program to choose the node from.</param>
		/// <param name="minimumSelectionOdds">The minimum odds for chance that root node will be selected (value of 3 implies first time will only be 33% chance).</param>
		/// <returns>
		/// The selected node.
		/// </returns>
		private InformationForNodeToActOn SelectNodeToActOn(Program program, int minimumSelectionOdds)
		{
			// We want selection odds to be proportional to number of program levels,
			// chances are 2^n
			int selectionOdds = (int)Math.Ceiling(Math.Log(program.ProgramSize, 2));
			// The log floor stops small programs from always stopping at the root; for a program
			// of 5 nodes, ceil(log2 5) = 3, so the walk stops at the root only one time in 3.
			if (selectionOdds < minimumSelectionOdds)
			{
				selectionOdds = minimumSelectionOdds;
			}

			InformationForNodeToActOn result = new InformationForNodeToActOn();
			result.ParentNode = program.ProgramTree;
			result.ChildNode = program.ProgramTree;
			// The walk goes down one level each time the draw is not zero and stops on a leaf, so
			// deeper trees are explored more often.
			while (Options.InterpreterRandom(selectionOdds) != 0 && !(Tokens.IsLeafNode(result.ChildNode.Instruction)))
			{
				result.ParentNode = result.ChildNode;
				result.Side = RandomSide();
				switch (result.Side)
				{
					case ChildSide.Left:
						result.ChildNode = result.ChildNode.Left;
						break;
					case ChildSide.Right:
						result.ChildNode = result.ChildNode.Right;
						break;
				}
			}

			return result;
		}

		/// <summary>
		/// Performs a crossover with a single program.
		/// </summary>
		/// <param name="program1">One of the programs, the results are saved of the crossover are saved into this one.</param>
		/// <param name="program1CrossoverPoint">Where the crossover is occuring.</param>
		/// <param name="program2CrossoverPoint">The other program.</param>
		private void PerformCrossover(Program program1, InformationForNodeToActOn program1CrossoverPoint, InformationForNodeToActOn program2CrossoverPoint)
		{
			switch (program1CrossoverPoint.Side)
			{
				// A Side of None means the root was chosen, so the whole tree is swapped rather
				// than one branch.
				case ChildSide.None:
					program1.ProgramTree = program2CrossoverPoint.ChildNode;
					break;
				case ChildSide.Left:
					program1CrossoverPoint.ParentNode.Left = program2CrossoverPoint.ChildNode;
					break;
				case ChildSide.Right:
					program1CrossoverPoint.ParentNode.Right = program2CrossoverPoint.ChildNode;
					break;
			}
		}

		/// <summary>
		/// Takes two parent programs and performs crossover between them.
		/// </summary>
		/// <param name="child1">One of the resulting child programs.</param>
		/// <param name="child2">The other resulting child program.</param>
		private void Crossover(Program parent1, Program parent2, Program child1, Program child2)
		{
			// Take copies of programs to operate on
			child1.CopyProgram(parent1);
			child2.CopyProgram(parent2);

			// Choose a node at random from tree
			InformationForNodeToActOn randomNodeProg1 = SelectNodeToActOn(child1, 3);
			
			// Take a node at random from second tree
			InformationForNodeToActOn randomNodeProg2 = SelectNodeToActOn(child2, 3);

			// Copy node selected in 2nd program onto first node in parent program.
			PerformCrossover(child1, randomNodeProg1, randomNodeProg2);
			// Each child takes the subtree chosen in the other, so the two subtrees trade places.
			PerformCrossover(child2, randomNodeProg2, randomNodeProg1);

			// Update program size for both programs
			child1.CalculateSizeOfProgram();
			// Sizes must be recounted after grafting, because SelectNodeToActOn reads ProgramSize
			// to set its odds.
			child2.CalculateSizeOfProgram();
		}

		/// <summary>
		/// Randomly mutates the supplied program.
		/// </summary>
		/// <param name="program">And program that might be mutated.</param>
		public void Mutate(Program program, GeneticProgramOptions options)
		{
			// Choose whether to apply operator and if so which type
			int rand = Options.InterpreterRandom(100);
			// Draws run from 0 to 99 and only a draw above PercentMutation skips, so a setting of
			// 10 mutates on 11 draws out of 100.
			if (rand > options.PercentMutation)
			{
				return;
			}

			// Greedy mutation, if enabled only update mutated tree if it is better than 
			// the original.
			bool greedyMutation = Options.InterpreterRandom(100) < options.PercentGreedyMutation;

			// Choose a node in the program to mutate
			InformationForNodeToActOn nodeToMutate = SelectNodeToActOn(program, 2);
			// The scores are saved before the change so a greedy mutation can put them back
			// without running the simulation again.
			long originalFitness = program.Fitness;
			int originalFoodLeft = program.FoodLeft;
			int originalFoodNotFound = program.FoodNotFound;
			int originalWaterRemaining = program.WaterRemaining;
			int originalNumberOfTurns = program.NumberOfTurns;
			Tokens.Instruction originalInstruction = nodeToMutate.ChildNode.Instruction;
			
			// Is the node to mutate a leaf? Just replace it.
			if (Tokens.IsLeafNode(nodeToMutate.ChildNode.Instruction))
			{
				if (nodeToMutate.Side == ChildSide.None)
				{
					program.ProgramTree.Instruction = Tokens.GetRandomLeafNode(options);
				}
				else
				{
					nodeToMutate.ChildNode.Instruction = Tokens.GetRandomLeafNode(options);
				}
			}
			// Not a leaf, replace it with an entire subtree.
			else
			{
				// Create a whole subtree at the node to mutate
				if (nodeToMutate.Side == ChildSide.None)
				{
					program.ProgramTree.Instruction = Tokens.GetRandomNonLeafNode(options);
				}
				else
				{
					nodeToMutate.ChildNode.Instruction = Tokens.GetRandomNonLeafNode(options);
				}
			}

			// Determine fitness
			if (population.TestNewProgram(program, Options))
			{
				onIterationComplete(population);
			}

			// Reverting when the new fitness is higher means a lower Fitness value is counted as
			// better here.
			if (greedyMutation && originalFitness < program.Fitness)
			{
				if (nodeToMutate.Side == ChildSide.None)
				{
					// Only the instruction is put back; child nodes are left as they are.
					program.ProgramTree.Instruction = originalInstruction;
				}
				else
				{
					nodeToMutate.ChildNode.Instruction = originalInstruction;
				}
				program.Fitness = originalFitness;
				program.FoodLeft = originalFoodLeft;
				program.FoodNotFound = originalFoodNotFound;
				program.WaterRemaining = originalWaterRemaining;
				program.NumberOfTurns = originalNumberOfTurns;
			}
		}

		private void onIterationComplete(Population programs)
		{
			if (IterationCompleted != null)
			{
				IterationCompleteEventArgs e = new IterationCompleteEventArgs(programs.BestProgram, programs.AverageFitness, programs.AverageProgramSize, programs.Count, iteration);
				IterationCompleted(this, e);
			}
		}

		/// <summary>
		/// Evolves a solution to an ant search problem.
		/// </summary>
		private void StartRunningEvolver(object stateInfo)
		{
			while (Running)
			{
				// Progress is reported once every ten iterations, and also whenever a test finds a
				// new best program.
				if (iteration % 10 == 0)
				{
					onIterationComplete(population);
				}

				iteration ++;

				// Select some programs for crossover/mutation
				List<Program> programs = population.SelectTournament(Options);

				// Cross over programs
				Crossover(programs[0], programs[1], programs[programs.Count - 2], programs[programs.Count - 1]);

				// Determine fitness
				if (population.TestNewProgram(programs[programs.Count - 2], Options))
				{
					onIterationComplete(population);
				}
				if (population.TestNewProgram(programs[programs.Count - 1], Options))
				{
					onIterationComplete(population);
				}

				// Mutate programs
				Mutate(programs[programs.Count - 2], Options);
				Mutate(programs[programs.Count - 1], Options);
			}
			onIterationComplete(population);
		}

		/// <summary>
		/// Resume solution of an ant search problem with a different ant type.
		/// </summary>
		public void ResumeSolution(object stateInfo)
		{
			// A negative count means the population shrank in the options, so the extra programs
			// are cut from the end of the list.
			int numberToAdd = options.PopulationSize - population.Count;
			Running = true;
			if (numberToAdd > 0)
			{
				// Generate a random population of programs
				for (int i = 0; i < numberToAdd; i++)
				{
					if (!Running)
					{
						onIterationComplete(population);
						return;
					}

					Program program = new Program(options);
					population.TestNewProgram(program, options);
					population.Add(program);
					if (population.Count % 10 == 0)
					{
						onIterationComplete(population);
					}
				}
			}
			else if (numberToAdd < 0)
			{
				population.RemoveRange(population.Count + numberToAdd, -numberToAdd);
				// The best program may have been among the removed ones, so it has to be found
				// again.
				population.FindBestProgram();
			}

			StartRunningEvolver(stateInfo);
		}

		/// <summary>
		/// Evolves a solution to an ant search problem.
		/// </summary>
		public void EvolveSolution(object stateInfo)
		{
			population = new Population();

			// Running is set before the loop so a stop request during setup ends it early and
			// still sends a final report.
			Running = true;

			// Generate a random population of programs
			for (int i = 0; i < options.PopulationSize; i ++)
			{
				if (!Running)
				{
					onIterationComplete(population);
					return;
				}

				// Let the caller know of progress every ten programs
				if (i % 10 == 0)
				{
					onIterationComplete(population);
				}

				Program program = new Program(options);
				population.TestNewProgram(program, options);
				population.Add(program);
			}

			// The count is reset only here, so ResumeSolution carries on numbering from where it
			// stopped.
			iteration = 0;

			StartRunningEvolver(stateInfo);
		}
	}
}
