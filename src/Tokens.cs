using System;
using System.Reflection;

namespace AntGP
{
	/// <summary>
	/// All the important antlike instructions are kept in this class
	/// </summary>
	public class Tokens
	{
		/// <summary>
		/// If a node is a leaf node, it is one of these tokens, otherwise it is an if token or two statements
		/// </summary>
		public enum Instruction {MoveRandom,
			/// <summary>
			/// The order matters: every leaf comes before TwoStatements and every branch token
			/// after it. IsLeafNode instead relies on the "If" name prefix.
			/// </summary>
			MoveQuasiRandom,
			MoveToNest,
			MoveToNestThroughWater,
			TurnLeft,
			TurnRight,
			MoveForward,
			PickUpFood,
			DropFood,
			PickUpLeaf,
			DropLeaf,
			DropLeafInWater,
			ReleasePheromone,
			MoveIntoWater,
			EscapePheromone,
			NoOp,
			TwoStatements,
			IfFoodAhead,
			IfFoodLeft,
			IfFoodRight,
			IfFoodAdjacent,
			IfFoodHere,
			IfPheromoneHere,
			IfLeafHere,
			IfCarryingFood,
			IfCarryingLeaf,
			IfAtNest,
			IfMoveToAdjacentFood,
			IfMoveToAdjacentLeaf,
			IfMoveToPheromoneAwayFromNest,
			IfMoveToDeadAnt,
			IfMoveToStrongestPheromone,
			IfMoveToNest,
			IfMoveToNestThroughWater,
			IfWaterAhead,
			IfObstacleAhead,
			IfAnotherAntHere,
			IfCantLiftFood,
			IfTiredOfWaiting,
		};
		/// <summary>
		/// If an instruction is not a leaf node (and has children nodes) it is either an if or a two statement command
		/// </summary>
		/// <param name="instruction">Instruction to be evaluated</param>
		/// <returns>True if it is a leaf node, false if it is non-leaf</returns>
		public static bool IsLeafNode(Instruction instruction)
		{
			// Any name starting with "If", plus TwoStatements, has two children. A new branching
			// token needs that prefix or it will be treated as a leaf.
			if(instruction.ToString().IndexOf("If") == 0 || instruction == Tokens.Instruction.TwoStatements)
				return false;
			return true;
		}
		/// <summary>
		/// Tells if a string is the if instruction
		/// </summary>
		/// <param name="instruction">Instruction to evaluate</param>
		/// <returns>True if is an if statement</returns>
		public static bool IsIfStatement(string instruction)
		{
			// Matching is case-insensitive here, unlike DisplayableInstruction, which needs "If"
			// with a capital I.
			if(instruction.ToLower().IndexOf("if")==0)
				return true;
			return false;
		}
		/// <summary>
		/// Tests to see if an instruction value is an if instruction
		/// </summary>
		/// <param name="instruction">Instruction to evaluate</param>
		/// <returns>True if the instruction is an if statement</returns>
		public static bool IsIfStatement(Instruction instruction)
		{
			return IsIfStatement(instruction.ToString());
		}

		/// <summary>
		/// Tests the input string to see if it is an else instruction
		/// </summary>
		/// <param name="instruction">Instruction to evalutate on</param>
		/// <returns>True if the instruction is an else statement</returns>
		public static bool IsElseStatement(string instruction)
		{
			return instruction.ToLower().Equals("else");
		}
		/// <summary>
		/// This makes the instruction into something that can be displayed easily in a pretty way
		/// </summary>
		/// <param name="instruction">Instruction that will be interpreted</param>
		/// <returns>Newly created and displayable string</returns>
		public static string DisplayableInstruction(string instruction)
		{
			if(instruction.IndexOf("If") == 0)
				return "if ( " + instruction.Substring(2) + " )";
			if(instruction.Equals("TwoStatements"))
				return "Two Statements ()";
			return instruction+";";
		}

		/// <summary>
		/// This makes an instruction into something that can be displayed easily in a pretty way
		/// </summary>
		/// <param name="instruction">Instruction to return a string version of</param>
		/// <returns>Newly created and displayable string</returns>
		public static string DisplayableInstruction(Instruction instruction)
		{
			return DisplayableInstruction(instruction.ToString());
		}

		/// <summary>
		/// Converts a string to an instruction
		/// </summary>
		/// <param name="instructionName">The name of the instruction</param>
		/// <returns>The instruction type matching the string</returns>
		public static Instruction StringToInstruction(string instructionName)
		{
			// Matching ignores case, so "ifcarryingfood" and "IfCarryingFood" both resolve.
			instructionName = instructionName.ToLower();
			// GetFields on an enum also returns the instance field "value__". That name matches no
			// parser input, so it is harmless.
			foreach(FieldInfo fInfo in typeof(Instruction).GetFields())
			{
				if(fInfo.Name.ToLower().Equals(instructionName))
					return (Instruction)fInfo.GetValue(null);
			}
			// An unknown name becomes NoOp, with no error. A misspelled condition such as
			// "ifFoodHeer" becomes a NoOp leaf, and its two child blocks are still attached below
			// it.
			return Instruction.NoOp;
		}

		/// <summary>
		/// Determines a random leaf node that can be used
		/// </summary>
		/// <returns>An instruction that is a leaf node</returns>
		public static Instruction GetRandomLeafNode(GeneticProgramOptions options)
		{
			// The index comes from InterpreterRandom(Count) and must fall in [0, Count). An empty
			// leaf set leaves no valid index.
			return options.LeafInstructionSet[options.InterpreterRandom(options.LeafInstructionSet.Count)];
		}

		/// <summary>
		/// Determines a random non-leaf node that can be used
		/// </summary>
		/// <returns>An instruction that is a non-leaf instruction</returns>
		public static Instruction GetRandomNonLeafNode(GeneticProgramOptions options)
		{
			return options.NonLeafInstructionSet[options.InterpreterRandom(options.NonLeafInstructionSet.Count)];
		}
	}
}
