/*
 * Checks the program tab by driving its private handlers and controls through Ui, and compares
 * programs by the instructions a run reaches rather than by their whole trees. Shown renders the
 * displayed tree as text and Reached walks a program tree, so the round-trip tests can compare
 * what is written, shown and read back even though the display drops children that a run cannot
 * reach.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

namespace AntGP.Tests
{
	/// <summary>
	/// Loading, showing, reading back and editing programs on the program tab.
	/// </summary>
	public class ProgramTabTests
	{
		/// <summary>
		/// Renders the tree view's first node, which holds the whole displayed program, as text; an
		/// empty program shows as NoOp;.
		/// </summary>
		static string Shown(AntProgramTab tab)
		{
			return tab.ConvertTreeToString(Ui.Get<TreeView>(tab, "GeneticProgramTreeView").Nodes[0]);
		}

		/// <summary>
		/// The instructions that a run reaches, in order, and their count with the TwoStatements
		/// nodes. The children of a leaf, as under a condition that no instruction matches, are
		/// never run nor shown.
		/// </summary>
		static int Reached(ProgramNode node, List<Tokens.Instruction> instructions)
		{
			// Walks in pre-order, left before right, so the list follows run order; TwoStatements
			// nodes are counted but not listed because they only chain statements.
			if (node.Instruction != Tokens.Instruction.TwoStatements)
			{
				instructions.Add(node.Instruction);
			}
			if (Tokens.IsLeafNode(node.Instruction))
			{
				return 1;
			}
			return 1 + Reached(node.Left, instructions) + Reached(node.Right, instructions);
		}

		[Fact]
		public void LoadsACannedOrTheEvolvedProgram()
		{
			using (AntForm form = new AntForm())
			{
				AntProgramTab tab = Ui.Get<AntProgramTab>(form, "programTab");
				ComboBox solutions = Ui.Get<ComboBox>(tab, "LoadSolutionComboBox");

				// Nothing evolved yet: the tab stays as it was.
				solutions.SelectedItem = "Load your last Evolved Solution";
				Assert.Equal("NoOp;", Shown(tab));

				solutions.SelectedItem = "Simple Light Grouped Food Solution";
				Assert.StartsWith("if ( CarryingFood ){ReleasePheromone;MoveToNest;}else{if ( FoodHere )", Shown(tab));
				Assert.Equal(new Program(Program.CannedPrograms.SimpleLightGroupedFoodSolution).ProgramSize, form.GetProgramFromProgramTab().ProgramSize);

				// Three seeded iterations on the small evolve tab give a best program to load
				// back.
				Evolver evolver = Ui.Evolve(Ui.SmallEvolveTab(form), 3);
				solutions.SelectedItem = "Load your last Evolved Solution";
				List<Tokens.Instruction> evolved = new List<Tokens.Instruction>();
				List<Tokens.Instruction> shown = new List<Tokens.Instruction>();
				Reached(evolver.BestProgram.ProgramTree, evolved);
				Reached(form.GetProgramFromProgramTab().ProgramTree, shown);
				// Only reached instructions are compared, since the displayed tree leaves out
				// children that a run never reaches.
				Assert.Equal(evolved, shown);
			}
		}

		[Fact]
		public void StatementsAfterAnIfElseAreRead()
		{
			// Five nodes: one TwoStatements joining the if-else to DropFood, the CarryingFood
			// condition, then MoveToNest, PickUpFood and DropFood.
			Assert.Equal(5, new Program("if ( CarryingFood ) { MoveToNest; } else { PickUpFood; } DropFood;").ProgramSize);
			Program nested = new Program("MoveForward; if ( FoodHere ) { if ( AtNest ) { DropFood; } else { NoOp; } TurnLeft; } else { TurnRight; } PickUpFood; MoveToNest;");
			List<Tokens.Instruction> instructions = new List<Tokens.Instruction>();
			// Nine instructions appear in the text, so four of the 13 reached nodes are
			// TwoStatements; the last one listed must be MoveToNest, so nothing after the outer
			// if-else is lost.
			Assert.Equal(13, Reached(nested.ProgramTree, instructions));
			Assert.Equal(Tokens.Instruction.MoveToNest, instructions[instructions.Count - 1]);
		}

		[Fact]
		public void AShownProgramReadsBackTheSame()
		{
			// The standalone tab does the display and read-back; the form only supplies the evolve
			// tab that Ui.Evolve needs.
			using (AntProgramTab tab = new AntProgramTab())
			using (AntForm form = new AntForm())
			{
				List<Program> programs = new List<Program>();
				foreach (Program.CannedPrograms canned in Enum.GetValues(typeof(Program.CannedPrograms)))
				{
					programs.Add(new Program(canned));
				}
				Evolver evolver = Ui.Evolve(Ui.SmallEvolveTab(form), 1);
				programs.Add(evolver.BestProgram);
				// Random programs such as evolving makes, from the evolve tab's instructions.
				for (int i = 0; i < 20; i++)
				{
					programs.Add(new Program(evolver.Options));
				}

				foreach (Program program in programs)
				{
					tab.DisplayProgram(program);
					Program readBack = tab.GetDisplayedProgram();

					List<Tokens.Instruction> written = new List<Tokens.Instruction>();
					List<Tokens.Instruction> read = new List<Tokens.Instruction>();
					// The read-back size must equal the original's reached node count rather than
					// its ProgramSize, because unreachable children are not shown and so are not
					// read back.
					Assert.Equal(Reached(program.ProgramTree, written), readBack.ProgramSize);
					Reached(readBack.ProgramTree, read);
					Assert.Equal(written, read);
				}
			}
		}

		[Fact]
		public void HandEditsChangeTheTreeOrWarn()
		{
			using (AntProgramTab tab = new AntProgramTab())
			{
				TreeNode root = Ui.Get<TreeView>(tab, "GeneticProgramTreeView").Nodes[0];
				ListBox instructions = Ui.Get<ListBox>(tab, "InstructionSetList");
				Label warning = Ui.Get<Label>(tab, "WarningMessage");
				// Each press selects a node through the tree view's AfterSelect handler, picks an
				// instruction in the list (null leaves none selected) and clicks the named button.
				Action<TreeNode, string, string> press = (node, instruction, button) =>
				{
					Ui.Call(tab, "GeneticProgramTreeView_AfterSelect", null, new TreeViewEventArgs(node));
					instructions.SelectedItem = instruction;
					Ui.Click(tab, button);
				};

				// Starting from NoOp;, the displayed nodes end as TurnLeft, NoOp, the if, its else
				// and PickUpFood, which is why later presses take root.Nodes[2] as the if and
				// root.Nodes[3] as the else.
				press(root.Nodes[0], "MoveForward;", "AddNewInstructionBeforeButton_Click");
				press(root.Nodes[1], "if ( FoodHere )", "AddNewInstructionAfterButton_Click");
				press(root.Nodes[0], "TurnLeft;", "ChangeInstructionButton_Click");
				press(root.Nodes[3], "PickUpFood;", "AddNewInstructionAfterButton_Click");
				string edited = "TurnLeft;NoOp;if ( FoodHere ){NoOp;}else{NoOp;}PickUpFood;";
				Assert.Equal(edited, Shown(tab));
				Assert.Equal("", warning.Text);
				// Six instructions (TurnLeft, NoOp, FoodHere, the two NoOp branches and
				// PickUpFood) plus three TwoStatements chaining the four top-level statements.
				Assert.Equal(9, tab.GetDisplayedProgram().ProgramSize);

				// Each refused edit sets its own warning and must leave the tree as it was, which
				// the Shown check after the last refusal confirms.
				press(root, "NoOp;", "AddNewInstructionBeforeButton_Click");
				Assert.Equal("Cannot make any changes at Program Root", warning.Text);
				press(root.Nodes[3], "NoOp;", "AddNewInstructionBeforeButton_Click");
				Assert.Equal("Cannot add a statement between an if and else statement.", warning.Text);
				press(root.Nodes[2], "NoOp;", "AddNewInstructionAfterButton_Click");
				Assert.Equal("Cannot add a statement between an if and else statement.", warning.Text);
				press(root.Nodes[0], null, "ChangeInstructionButton_Click");
				Assert.Equal("Select an instruction from the Instruction Set first.", warning.Text);
				press(root.Nodes[2], "NoOp;", "ChangeInstructionButton_Click");
				Assert.Equal("Cannot replace an if statement with a command.", warning.Text);
				press(root.Nodes[0], "if ( AtNest )", "ChangeInstructionButton_Click");
				Assert.Equal("Cannot replace a command with an if statement.", warning.Text);
				press(root.Nodes[3], "NoOp;", "ChangeInstructionButton_Click");
				Assert.Equal("Cannot change the else part of an if statement.", warning.Text);
				press(root.Nodes[3], null, "RemoveInstructionButton_Click");
				Assert.Equal("Cannot remove the else part of an if statement.", warning.Text);
				Assert.Equal(edited, Shown(tab));

				// Removing the if node also removes its else and both branches.
				press(root.Nodes[2], null, "RemoveInstructionButton_Click");
				Assert.Equal("TurnLeft;NoOp;PickUpFood;", Shown(tab));
				Ui.Click(tab, "ClearProgramButton_Click");
				Assert.Equal("NoOp;", Shown(tab));
			}
		}
	}
}
