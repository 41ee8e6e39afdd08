using System;
using System.Collections.Generic;

namespace AntGP
{
	/// <summary>
	/// Contains the Program Linked List for calculating fitness
	/// </summary>
	public class Program
	{
		/// <summary>
		/// Preset programs that solve particular maps
		/// </summary>
		public enum CannedPrograms {SimpleLightGroupedFoodSolution, SimpleHeavyFoodSolution, TreeRiverSolution, DeadAntRiverSolution, HeavyFoodwithRiverSolution};
		/// <summary>
		/// The Program will be stored in a binary tree
		/// This pointer points to the root node of the tree, which always contains a non-leaf node
		/// </summary>
		private ProgramNode programTree;
		/// <summary>
		/// Storing the program fitness within the Program object
		/// </summary>
		private long fitness;
		/// <summary>
		/// Food remaining at the end of running the program
		/// This is used for fitness evaluation metrics
		/// </summary>
		private int foodLeft;
		/// <summary>
		/// Food that the ants never discovered
		/// This is used for fitness evaluation metrics
		/// </summary>
		private int foodNotFound;
		/// <summary>
		/// Water remaining after running the program
		/// This is used for fitness evaluation metrics
		/// </summary>
		private int waterRemaining;
		/// <summary>
		/// Number of turns until the program was completed by the last (slowest) ant
		/// </summary>
		private int numberOfTurns;
		/// <summary>
		/// This variable is used to calculate the program size
		/// </summary>
		private int programSize;

		/// <summary>
		/// Default empty constructor for the program
		/// </summary>
		public Program()
		{
		}

		/// <summary>
		/// Pass a string to this function to create a program for testing fitness
		/// This function is probably only to be used for testing purposes
		/// </summary>
		/// <param name="program">The genetic program instructions in string format</param>
		public Program(string program)
		{
			// Spaces and parentheses are stripped before parsing, so "if ( X )" and "ifX" read the
			// same.
			LoadProgramString(program);
			// Size is counted after loading because the parser builds nodes without counting them.
			CalculateSizeOfProgram();
		}

		/// <summary>
		/// Creates one of the preset canned programs
		/// </summary>
		/// <param name="cannedProgram">The canned program to load</param>
		public Program(CannedPrograms cannedProgram)
		{
			LoadCannedProgram(cannedProgram);
			CalculateSizeOfProgram();
		}

		/// <summary>
		/// Creates a random program from the initial options generator
		/// </summary>
		public Program(GeneticProgramOptions options)
		{
			// The root is always a non-leaf instruction, so a random program has at least three
			// nodes.
			ProgramTree = new ProgramNode();
			ProgramTree.Instruction = Tokens.GetRandomNonLeafNode(options);
			// The root counts as one node; each call to CreateRandomChildrenNodes adds two more
			// before it decides on the children.
			programSize = 1;
			CreateRandomChildrenNodes(options, ProgramTree);
		}

		/// <summary>
		/// This method copies the nodes from one program to another
		/// </summary>
		/// <param name="myNode">The node to copy data into</param>
		/// <param name="originalNode">The original node to copy data from</param>
		private void CopyProgramRecursive (ProgramNode myNode, ProgramNode originalNode){
			// A leaf instruction ends the copy, so leaf nodes in the copy keep null children even
			// if the source node had any.
			myNode.Instruction = originalNode.Instruction;
			if(!Tokens.IsLeafNode(myNode.Instruction)){
				myNode.Left = new ProgramNode();
				CopyProgramRecursive(myNode.Left,originalNode.Left);
				myNode.Right = new ProgramNode();
				CopyProgramRecursive(myNode.Right,originalNode.Right);
			}
		}

		/// <summary>
		/// Copies a program from one to another
		/// </summary>
		/// <param name="program">The program to copy data from into this program</param>
		public void CopyProgram (Program program){
			// A fresh root is built so the copy shares no nodes with the source; later changes to
			// one tree leave the other alone.
			ProgramTree = new ProgramNode();
			CopyProgramRecursive(ProgramTree, program.ProgramTree);
			CalculateSizeOfProgram();
		}

		/// <summary>
		/// ProgramTree used throughout the program
		/// </summary>
		public ProgramNode ProgramTree
		{
			get
			{
				return programTree;
			}
			set
			{
				programTree = value;
			}
		}

		/// <summary>
		/// Fitness variable
		/// </summary>
		public long Fitness
		{
			get
			{
				return fitness;
			}
			set
			{
				fitness = value;
			}
		}

		/// <summary>
		/// Leftover food
		/// This should be 0 if the ants collected all the food
		/// </summary>
		public int FoodLeft
		{
			get
			{
				return foodLeft;
			}
			set
			{
				foodLeft = value;
			}
		}

		/// <summary>
		/// Food that the ants never discovered
		/// </summary>
		public int FoodNotFound
		{
			get
			{
				return foodNotFound;
			}
			set
			{
				foodNotFound = value;
			}
		}

		/// <summary>
		/// Leftover water on the map
		/// </summary>
		public int WaterRemaining
		{
			get
			{
				return waterRemaining;
			}
			set
			{
				waterRemaining = value;
			}
		}

		/// <summary>
		/// Number of turns that the slowest ant took
		/// </summary>
		public int NumberOfTurns
		{
			get
			{
				return numberOfTurns;
			}
			set
			{
				numberOfTurns = value;
			}
		}


		/// <summary>
		/// Creates a random tree of instructions based on available option tokens
		/// </summary>
		/// <param name="node">node with a valid instruction that must have 2 children</param>
		private void CreateRandomChildrenNodes(GeneticProgramOptions options, ProgramNode node)
		{
			// Both children are counted up front, so the size limit below already includes this
			// node's two children.
			programSize+=2;
			node.Left = new ProgramNode();
			// The left child is forced to a leaf once the size is within two of the maximum. The
			// right check uses a strict "<", so it can allow one more level at the boundary.
			// Otherwise the child is a leaf with a chance of PercentLeafNode out of 100.
			if(options.MaximumProgramSize-2 <= programSize || options.InitialPopulationRandom(100) < options.PercentLeafNode)
				node.Left.Instruction = Tokens.GetRandomLeafNode(options);
			else
			{
				node.Left.Instruction = Tokens.GetRandomNonLeafNode(options);
				CreateRandomChildrenNodes(options, node.Left);
			}
			node.Right = new ProgramNode();
			// This check runs after the whole left subtree is built, so a large left branch can
			// force the right child to be a leaf.
			if(options.MaximumProgramSize-2 < programSize || options.InitialPopulationRandom(100) < options.PercentLeafNode)
				node.Right.Instruction = Tokens.GetRandomLeafNode(options);
			else
			{
				node.Right.Instruction = Tokens.GetRandomNonLeafNode(options);
				CreateRandomChildrenNodes(options, node.Right);
			}
		}
		
		/// <summary>
		/// Finds the matching } curly brace
		/// </summary>
		/// <param name="program">Program string to search within</param>
		/// <param name="beginBlock">The very first opening brace of the if block</param>
		/// <returns>position in the string that refers to the matching close curly brace, or -1 if not found</returns>
		private int FindMatchingCurly(string program, int beginBlock)
		{
			// The brace at beginBlock is already counted as open, so the search starts just after
			// it.
			int openCount = 1;
			int index = beginBlock+1;
			while(index != -1)
			{
				// Because IndexOfAny is called with index+1, the scan skips the character at
				// beginBlock+1. A brace placed directly after the opening one is never seen.
				index = program.IndexOfAny(new char[2] {'{','}'},index+1);
				if(index == -1)
					return index;
				if(program.Substring(index,1).Equals("{"))
					++openCount;
				else
				{
					--openCount;
					// The count reaches zero only on the brace that closes the first one. For
					// "{a{b}c}" from 0, the inner "}" brings the count to 1 and the last one to 0.
					if(openCount == 0)
						return index;
				}
			}
			return -1;
		}

		/// <summary>
		/// Loads a root program node (a string) into the program tree instruction recursively
		/// </summary>
		/// <param name="node">The node to insert the contents to</param>
		/// <param name="program">The program in string form</param>
		private void LoadProgramRecursive (ProgramNode node, string program)
		{
			string instruction = null;
			
			// The input must already have spaces stripped and be at least two characters long; a
			// shorter string makes Substring throw.
			if(program.Substring(0,2).Equals("if"))
			{
				int beginBlock = program.IndexOf("{");
				if(beginBlock == -1)
					throw new Exception("Missing open block on if");
				// With the parentheses removed, the text before "{" is the condition name, such as
				// "ifCarryingFood", which matches the enum name without regard to case.
				instruction = program.Substring(0,beginBlock);
				node.Instruction = Tokens.StringToInstruction(instruction);
				int endBlock = FindMatchingCurly(program,beginBlock);
				if(endBlock == -1)
					throw new Exception("Missing close block on if " + instruction);

				node.Left = new ProgramNode();
				LoadProgramRecursive(node.Left,program.Substring(beginBlock+1,endBlock-beginBlock-1));

				// The else block is taken as the next "{" after the if block closes. No "else"
				// keyword is checked, so any text between the two blocks is ignored.
				beginBlock = program.IndexOf("{",endBlock);
				if(beginBlock == -1)
					throw new Exception("Missing open block on else " + instruction);
				endBlock = FindMatchingCurly(program, beginBlock);
				if(endBlock == -1)
					throw new Exception("Missing close block on else " + instruction);

				node.Right = new ProgramNode();
				LoadProgramRecursive(node.Right, program.Substring(beginBlock+1,endBlock-beginBlock-1));

				// Statements after the else block make the same right-leaning chain as after a
				// plain statement: TwoStatements(if, rest).
				if(endBlock+1 < program.Length)
				{
					node.Left = new ProgramNode(node.Instruction, node.Left, node.Right);
					node.Instruction = Tokens.Instruction.TwoStatements;
					node.Right = new ProgramNode();
					LoadProgramRecursive(node.Right, program.Substring(endBlock+1));
				}
			}
			else
			{
				int instructionEnd = program.IndexOf(";");
				if(instructionEnd == -1)
					throw new Exception("No ; after instruction");
				instruction = program.Substring(0,instructionEnd);
				// A statement that ends the string becomes a single leaf. Otherwise the statements
				// form a right-leaning chain of TwoStatements nodes, so "A;B;C;" becomes
				// TwoStatements(A, TwoStatements(B, C)).
				if(instructionEnd+1== program.Length)
				{
					node.Instruction = Tokens.StringToInstruction(instruction);
				}
				else
				{
					// The left child is always a plain statement. An if that follows a statement
					// in the same block lands in the right subtree through the recursive call.
					node.Instruction = Tokens.Instruction.TwoStatements;
					node.Left = new ProgramNode();
					node.Left.Instruction = Tokens.StringToInstruction(instruction);
					node.Right = new ProgramNode();
					LoadProgramRecursive(node.Right, program.Substring(instructionEnd+1));
				}
			}
		}
		/// <summary>
		/// Loads a string-based representation of a Genetic program
		/// </summary>
		/// <param name="program">The program string</param>
		private void LoadProgramString(string program)
		{	
			// Parentheses are removed so that a condition parses like a bare name.
			program = program.Replace(" ","");
			program = program.Replace("(","");
			program = program.Replace(")","");
			ProgramTree = new ProgramNode();
			LoadProgramRecursive(ProgramTree, program);
		}

		/// <summary>
		/// Loads one of the canned programs
		/// </summary>
		/// <param name="cannedProgram">The canned program to load</param>
		private void LoadCannedProgram(CannedPrograms cannedProgram)
		{
			// Each case only picks the text, and the call after the switch parses it. A value with
			// no case keeps "NOOP", one leaf that StringToInstruction matches to NoOp.
			string prog = "NOOP";
			switch(cannedProgram)
			{
				case CannedPrograms.SimpleLightGroupedFoodSolution:
					prog = "if ( CarryingFood ) { ReleasePheromone; MoveToNest; } else { if ( FoodHere ) { PickUpFood; } else { if ( MoveToAdjacentFood ) { PickUpFood; } else { if ( MoveToPheromoneAwayFromNest ) { PickUpFood; } else { MoveQuasiRandom; } } } }";
					break;
				case CannedPrograms.SimpleHeavyFoodSolution:
					prog = "if ( CantLiftFood ) { if ( TiredOfWaiting ) { EscapePheromone; } else { ReleasePheromone; } } else { if ( CarryingFood ) { ReleasePheromone; MoveToNest; } else { if ( FoodHere ) { PickUpFood; } else { if ( MoveToAdjacentFood ) { PickUpFood; } else { if ( MoveToPheromoneAwayFromNest ) { PickUpFood; } else { MoveQuasiRandom; } } } } }";
					break;
				case CannedPrograms.TreeRiverSolution:
					prog = "if ( CarryingFood ) { MoveToNest; MoveQuasiRandom; } else { if ( MoveToAdjacentFood ) { if ( AnotherAntHere ) { PickUpFood; } else { if ( MoveToAdjacentFood ) { MoveRandom; ReleasePheromone; } else { PickUpFood; } } } else { if ( FoodHere ) { PickUpFood; } else { if ( CarryingLeaf ) { if ( WaterAhead ) { DropLeafInWater; } else { MoveQuasiRandom; } } else { if ( MoveToAdjacentLeaf ) { PickUpLeaf; } else { if ( MoveToStrongestPheromone ) { MoveQuasiRandom; } else { MoveQuasiRandom; } } } } } }";
					break;
				case CannedPrograms.DeadAntRiverSolution:
					prog = "if ( CarryingFood ) { ReleasePheromone; MoveToNestThroughWater; } else { if ( MoveToAdjacentFood ) { if ( AnotherAntHere ) { PickUpFood; } else { if ( MoveToAdjacentFood ) { MoveRandom; ReleasePheromone; } else { PickUpFood; } } } else { if ( FoodHere ) { PickUpFood; } else { if ( MoveToDeadAnt ) { ReleasePheromone; ReleasePheromone; ReleasePheromone; ReleasePheromone; ReleasePheromone; ReleasePheromone; MoveForward; MoveForward; MoveForward; MoveIntoWater; } else { if ( MoveToPheromoneAwayFromNest ) { MoveForward; if ( MoveIntoWater ) { ReleasePheromone; ReleasePheromone; } else { MoveForward; } } else { if ( PheromoneHere ) { MoveRandom; } else { if ( WaterAhead ) { ReleasePheromone; ReleasePheromone; ReleasePheromone; MoveIntoWater; } else { MoveQuasiRandom; } } } } } } }";
					break;
				case CannedPrograms.HeavyFoodwithRiverSolution:
					prog = "if ( CantLiftFood ) { if ( TiredOfWaiting ) { DropFood; EscapePheromone; } else { ReleasePheromone; } } else { if ( CarryingFood ) { MoveToNestThroughWater; } else { if ( MoveToAdjacentFood ) { if ( AnotherAntHere ) { PickUpFood; } else { if ( MoveToAdjacentFood ) { MoveRandom; ReleasePheromone; } else { PickUpFood; } } } else { if ( FoodHere ) { PickUpFood; } else { if ( MoveToDeadAnt ) { ReleasePheromone; ReleasePheromone; ReleasePheromone; ReleasePheromone; ReleasePheromone; ReleasePheromone; if ( WaterAhead ) { MoveIntoWater; } else { EscapePheromone; } } else { if ( MoveToStrongestPheromone ) { if ( FoodHere ) { PickUpFood; } else { if ( ObstacleAhead ) { EscapePheromone; } else { PickUpFood; } } if ( MoveIntoWater ) { ReleasePheromone; ReleasePheromone; } else { MoveForward; } } else { if ( PheromoneHere ) { MoveRandom; } else { if ( WaterAhead ) { ReleasePheromone; ReleasePheromone; ReleasePheromone; MoveIntoWater; } else { MoveQuasiRandom; } } } } } } } }";
					break;
			}
			LoadProgramString(prog);
		}

		/// <summary>
		/// Calculates the fitness of a program given certain parameters
		/// </summary>
		/// <param name="options">The current genetic options</param>
		/// <param name="foodLeft">The metric of the food remaining at the end of the run</param>
		/// <param name="foodNotFound">The food that the ants never discovered</param>
		/// <param name="waterRemaining">Water remaining at completion</param>
		/// <param name="numberOfTurns">Turns at completion</param>
		/// <param name="numberOfNodes">Number of nodes in the program</param>
		/// <returns>The calculated fitness of a completion metrics</returns>
		public static long DetermineFitness(GeneticProgramOptions options, int foodLeft, int foodNotFound, int waterRemaining, int numberOfTurns, int numberOfNodes)
		{ 
			// The terms are widened to long before multiplying to avoid int overflow. Lower is
			// better, since each term grows with what was left undone. The turns term is scaled
			// down by 100: 250 turns at weight 40 adds 100. Nodes are grouped by integer division,
			// so 23 nodes in groups of 10 cost 2 times the complexity weight. The evolve tab keeps
			// the grouping at 1 or more.
			return (long)foodLeft * options.FitnessRemainingFood +
				(long)foodNotFound * options.FitnessUndiscoveredFood + 
				(long)waterRemaining * options.FitnessWaterRemaining +
				(long)numberOfTurns * options.FitnessNumberOfTurns/100L + 
				(long)numberOfNodes / options.FitnessProgramComplexityGrouping * options.FitnessProgramComplexity;
		}

		/// <summary>
		/// Stores the size of the program
		/// </summary>
		public int ProgramSize
		{
			get
			{
				return programSize;
			}
		}
		/// <summary>
		/// Calculates the size of the program recursively
		/// </summary>
		/// <param name="node">The node that will be recursively examined</param>
		private void CalculateSizeOfProgramRecursive(ProgramNode node)
		{
			// Null children mark the end of a branch, so every non-null node counts once, whether
			// it is a leaf or not.
			if(node != null)
			{
				++ programSize;
				CalculateSizeOfProgramRecursive(node.Left);
				CalculateSizeOfProgramRecursive(node.Right);
			}
		}
		/// <summary>
		/// Calculates the size of a program 
		/// </summary>
		/// <returns>The size of a program in nodes</returns>
		public int CalculateSizeOfProgram()
		{
			// The counter is reset here because the recursion only adds to it.
			programSize = 0;
			CalculateSizeOfProgramRecursive(ProgramTree);
			return programSize;
		}
		/// <summary>
		/// Evaluates the fitness of an entire program
		/// </summary>
		/// <param name="options">The options for this program currently</param>
		public void EvaluateFitness(GeneticProgramOptions options)
		{
			Interpreter interpreter = new Interpreter();
			interpreter.Options = options;
			interpreter.Program = this;
			// The interpreter is expected to fill FoodLeft, FoodNotFound, WaterRemaining and
			// NumberOfTurns on this object through its Program reference before fitness is
			// computed.
			interpreter.ExecuteProgram(null);
			// ProgramSize is the value from the last size count, which the constructors and
			// CopyProgram set.
			Fitness = DetermineFitness(options, FoodLeft, FoodNotFound, WaterRemaining, NumberOfTurns, ProgramSize);
		}
	}
}
