/*
 * Hosts the settings and live results for a genetic-programming run in which programs are evolved
 * to control a simulated ant colony. The constructor builds the widgets, fills the instruction
 * list and draws the default map. Start and Resume read every text box into a
 * GeneticProgramOptions object through SetupEvolver and GetOptions, add the checked instructions
 * and the selected map, and run the Evolver on a new thread. The Evolver raises IterationCompleted
 * from that thread, and the handler marshals the update back onto the UI thread. Leaving any
 * numeric box re-clamps every numeric box, which keeps the later Convert.ToInt32 calls from
 * failing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AntGP
{
	/// <summary>
	/// This class encapsulates the components making up the GUI tab
	/// for evolving a GP Program.
	/// </summary>
	public class AntEvolveProgramTab : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.CheckedListBox InstructionSetList;
		private System.Windows.Forms.Label InstructionSetLabel;
		private System.Windows.Forms.Label PopulationSizeLabel;
		private System.Windows.Forms.TextBox PopulationSizeTextBox;
		private System.Windows.Forms.TextBox TournamentSizeTextBox;
		private System.Windows.Forms.Label TournamentSizeLabel;
		private System.Windows.Forms.GroupBox InitialPopulationGroup;
		private System.Windows.Forms.TextBox PercentGreedyMutateTextBox;
		private System.Windows.Forms.Label PercentGreedyMutateLabel;
		private System.Windows.Forms.GroupBox FitnessCalculationGroup;
		private System.Windows.Forms.TextBox RemainingFoodValueTextBox;
		private System.Windows.Forms.Label RemainingFoodValueLabel;
		private System.Windows.Forms.TextBox UndiscoveredFoodValueTextBox;
		private System.Windows.Forms.Label UndiscoveredFoodValueLabel;
		private System.Windows.Forms.TextBox ProgramComplexityValueTextBox;
		private System.Windows.Forms.Label ProgramComplexityValueLabel;
		private System.Windows.Forms.TextBox SolutionSpeedValueTextBox;
		private System.Windows.Forms.Label SolutionSpeedValueLabel;
		private System.Windows.Forms.TextBox PercentMutateTextBox;
		private System.Windows.Forms.Label PercentMutateLabel;
		private System.Windows.Forms.GroupBox CrossoverGroup;
		private System.Windows.Forms.TextBox ProgramComplexityGroupingTextBox;
		private System.Windows.Forms.Label ProgramComplexityGroupingLabel;
		private System.Windows.Forms.Button StartGPButton;
		private System.Windows.Forms.TextBox PercentLeafNodeTextBox;
		private System.Windows.Forms.Label PercentLeafNodeLabel;
		private System.Windows.Forms.GroupBox InterpreterGroup;
		private System.Windows.Forms.Label NumberOfAntsLabel;
		private System.Windows.Forms.TextBox NumberOfAntsTextBox;
		private System.Windows.Forms.Label PheromoneStrengthLabel;
		private System.Windows.Forms.TextBox PheromoneStrengthTextBox;
		private System.Windows.Forms.Label PheromoneSpreadSpeedLabel;
		private System.Windows.Forms.TextBox PheromoneSpreadSpeedTextBox;
		private System.Windows.Forms.Label WaitForHelpPercentLabel;
		private System.Windows.Forms.TextBox WaitForHelpPercentTextBox;
		private System.Windows.Forms.GroupBox CurrentBestResultGroup;
		private System.Windows.Forms.Label BestProgramFitnessLabel;
		private System.Windows.Forms.TextBox BestProgramFitnessTextBox;
		private System.Windows.Forms.Label BestProgramSizeLabel;
		private System.Windows.Forms.TextBox BestProgramSizeTextBox;
		private System.Windows.Forms.Label BestProgramTurnsLabel;
		private System.Windows.Forms.TextBox BestProgramNumberOfTurnsTextBox;
		private System.Windows.Forms.Label BestProgramFoodNotCollectedLabel;
		private System.Windows.Forms.TextBox BestProgramFoodNotCollectedTextBox;
		private System.Windows.Forms.Label BestProgramFoodNotDiscoveredLabel;
		private System.Windows.Forms.TextBox BestProgramFoodNotDiscoveredTextBox;
		private System.Windows.Forms.GroupBox CurrentAverageResultGroup;
		private System.Windows.Forms.TextBox AverageProgramFitnessTextBox;
		private System.Windows.Forms.Label AverageProgramFitnessLabel;
		private System.Windows.Forms.Label NumberOfTurnsPerAntLabel;
		private System.Windows.Forms.TextBox NumberOfTurnsPerAntTextBox;
		private System.Windows.Forms.GroupBox EvolverStatusGroup;
		private System.Windows.Forms.TextBox NumberOfIterationsTextBox;
		private System.Windows.Forms.Label NumberOfIterationsLabel;
		private System.Windows.Forms.TextBox CreatedPopulationSizeTextBox;
		private System.Windows.Forms.Label CreatedPopulationSizeLabel;
		private System.Windows.Forms.Label LoadMapLabel;
		/// <summary>
		/// Its Text, not its index, picks the map in GetSelectedMap, so each item string here must
		/// match a string tested there exactly.
		/// </summary>
		private System.Windows.Forms.ComboBox CannedMapComboBox;
		private System.Windows.Forms.GroupBox MapGroup;
		private System.Windows.Forms.TextBox AverageProgramSizeTextBox;
		private System.Windows.Forms.Label AverageProgramSizeLabel;
		/// <summary>
		/// Its caption doubles as the run state: PauseResumeButton_Click compares it with "Pause
		/// Genetic Program" to choose between pausing and resuming.
		/// </summary>
		private System.Windows.Forms.Button PauseResumeButton;
		private System.Windows.Forms.TextBox MaximumProgramSizeTextBox;
		private System.Windows.Forms.Label MaximumProgramSizeLabel;
		private System.Windows.Forms.TextBox WaterRemainingValueTextBox;
		private System.Windows.Forms.Label WaterRemainingValueLabel;
		private System.Windows.Forms.Label WarningLabel;
		private System.Windows.Forms.CheckBox AutoDropFoodCheckBox;
		private System.Windows.Forms.TextBox BestProgramWaterRemainingTextBox;
		private System.Windows.Forms.Label BestProgramWaterRemainingLabel;
		private System.Windows.Forms.Label TitleLabel;
		/// <summary>
		/// Shows a preview of the map the run will use; it is redrawn whenever the combo box
		/// selection changes.
		/// </summary>
		private AntGP.SimulatorControl MapArea;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// The evolver that does the GP work.
		private Evolver evolver;

		// This link to the main form is used to communicate back and forth with the
		// other tabs.  For instance, grabbing the current custom map, if the user
		// wants to evolve programs for the current custom map.
		private AntForm antForm;

		/// <summary>
		/// The controls must exist before the list is filled and the map is drawn, so
		/// InitializeComponent runs first.
		/// </summary>
		public AntEvolveProgramTab()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			PopulateInstructionSetList();

			// The combo box starts on a canned map, so this first draw does not go through
			// AntForm, which is still unset at this point.
			MapArea.DrawMap(GetSelectedMap(true));
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Besides layout and default values, this wires the Leave event of each editable numeric
		/// box to OptionChanged, and wires both buttons and the map combo box to their handlers.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			this.InstructionSetList = new System.Windows.Forms.CheckedListBox();
			this.InstructionSetLabel = new System.Windows.Forms.Label();
			this.PopulationSizeLabel = new System.Windows.Forms.Label();
			this.PopulationSizeTextBox = new System.Windows.Forms.TextBox();
			this.TournamentSizeTextBox = new System.Windows.Forms.TextBox();
			this.TournamentSizeLabel = new System.Windows.Forms.Label();
			this.PercentLeafNodeTextBox = new System.Windows.Forms.TextBox();
			this.PercentLeafNodeLabel = new System.Windows.Forms.Label();
			this.InitialPopulationGroup = new System.Windows.Forms.GroupBox();
			this.MaximumProgramSizeTextBox = new System.Windows.Forms.TextBox();
			this.MaximumProgramSizeLabel = new System.Windows.Forms.Label();
			this.PercentGreedyMutateTextBox = new System.Windows.Forms.TextBox();
			this.PercentGreedyMutateLabel = new System.Windows.Forms.Label();
			this.FitnessCalculationGroup = new System.Windows.Forms.GroupBox();
			this.WaterRemainingValueTextBox = new System.Windows.Forms.TextBox();
			this.WaterRemainingValueLabel = new System.Windows.Forms.Label();
			this.ProgramComplexityGroupingTextBox = new System.Windows.Forms.TextBox();
			this.ProgramComplexityGroupingLabel = new System.Windows.Forms.Label();
			this.SolutionSpeedValueTextBox = new System.Windows.Forms.TextBox();
			this.SolutionSpeedValueLabel = new System.Windows.Forms.Label();
			this.ProgramComplexityValueTextBox = new System.Windows.Forms.TextBox();
			this.ProgramComplexityValueLabel = new System.Windows.Forms.Label();
			this.UndiscoveredFoodValueTextBox = new System.Windows.Forms.TextBox();
			this.UndiscoveredFoodValueLabel = new System.Windows.Forms.Label();
			this.RemainingFoodValueTextBox = new System.Windows.Forms.TextBox();
			this.RemainingFoodValueLabel = new System.Windows.Forms.Label();
			this.PercentMutateTextBox = new System.Windows.Forms.TextBox();
			this.PercentMutateLabel = new System.Windows.Forms.Label();
			this.CrossoverGroup = new System.Windows.Forms.GroupBox();
			this.StartGPButton = new System.Windows.Forms.Button();
			this.InterpreterGroup = new System.Windows.Forms.GroupBox();
			this.AutoDropFoodCheckBox = new System.Windows.Forms.CheckBox();
			this.NumberOfTurnsPerAntTextBox = new System.Windows.Forms.TextBox();
			this.NumberOfTurnsPerAntLabel = new System.Windows.Forms.Label();
			this.WaitForHelpPercentTextBox = new System.Windows.Forms.TextBox();
			this.WaitForHelpPercentLabel = new System.Windows.Forms.Label();
			this.PheromoneSpreadSpeedTextBox = new System.Windows.Forms.TextBox();
			this.PheromoneSpreadSpeedLabel = new System.Windows.Forms.Label();
			this.PheromoneStrengthTextBox = new System.Windows.Forms.TextBox();
			this.PheromoneStrengthLabel = new System.Windows.Forms.Label();
			this.NumberOfAntsTextBox = new System.Windows.Forms.TextBox();
			this.NumberOfAntsLabel = new System.Windows.Forms.Label();
			this.CurrentBestResultGroup = new System.Windows.Forms.GroupBox();
			this.BestProgramWaterRemainingTextBox = new System.Windows.Forms.TextBox();
			this.BestProgramWaterRemainingLabel = new System.Windows.Forms.Label();
			this.BestProgramFoodNotDiscoveredTextBox = new System.Windows.Forms.TextBox();
			this.BestProgramFoodNotDiscoveredLabel = new System.Windows.Forms.Label();
			this.BestProgramFoodNotCollectedTextBox = new System.Windows.Forms.TextBox();
			this.BestProgramFoodNotCollectedLabel = new System.Windows.Forms.Label();
			this.BestProgramNumberOfTurnsTextBox = new System.Windows.Forms.TextBox();
			this.BestProgramTurnsLabel = new System.Windows.Forms.Label();
			this.BestProgramSizeTextBox = new System.Windows.Forms.TextBox();
			this.BestProgramSizeLabel = new System.Windows.Forms.Label();
			this.BestProgramFitnessTextBox = new System.Windows.Forms.TextBox();
			this.BestProgramFitnessLabel = new System.Windows.Forms.Label();
			this.CurrentAverageResultGroup = new System.Windows.Forms.GroupBox();
			this.AverageProgramSizeTextBox = new System.Windows.Forms.TextBox();
			this.AverageProgramSizeLabel = new System.Windows.Forms.Label();
			this.AverageProgramFitnessTextBox = new System.Windows.Forms.TextBox();
			this.AverageProgramFitnessLabel = new System.Windows.Forms.Label();
			this.LoadMapLabel = new System.Windows.Forms.Label();
			this.CannedMapComboBox = new System.Windows.Forms.ComboBox();
			this.MapGroup = new System.Windows.Forms.GroupBox();
			this.MapArea = new AntGP.SimulatorControl();
			this.PauseResumeButton = new System.Windows.Forms.Button();
			this.EvolverStatusGroup = new System.Windows.Forms.GroupBox();
			this.NumberOfIterationsTextBox = new System.Windows.Forms.TextBox();
			this.NumberOfIterationsLabel = new System.Windows.Forms.Label();
			this.CreatedPopulationSizeTextBox = new System.Windows.Forms.TextBox();
			this.CreatedPopulationSizeLabel = new System.Windows.Forms.Label();
			this.WarningLabel = new System.Windows.Forms.Label();
			this.TitleLabel = new System.Windows.Forms.Label();
			this.InitialPopulationGroup.SuspendLayout();
			this.FitnessCalculationGroup.SuspendLayout();
			this.CrossoverGroup.SuspendLayout();
			this.InterpreterGroup.SuspendLayout();
			this.CurrentBestResultGroup.SuspendLayout();
			this.CurrentAverageResultGroup.SuspendLayout();
			this.MapGroup.SuspendLayout();
			this.EvolverStatusGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// InstructionSetList
			// 
			this.InstructionSetList.CheckOnClick = true;
			this.InstructionSetList.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.InstructionSetList.HorizontalScrollbar = true;
			this.InstructionSetList.Location = new System.Drawing.Point(4, 80);
			this.InstructionSetList.Name = "InstructionSetList";
			this.InstructionSetList.Size = new System.Drawing.Size(192, 532);
			this.InstructionSetList.TabIndex = 0;
			// 
			// InstructionSetLabel
			// 
			this.InstructionSetLabel.Location = new System.Drawing.Point(4, 64);
			this.InstructionSetLabel.Name = "InstructionSetLabel";
			this.InstructionSetLabel.Size = new System.Drawing.Size(192, 16);
			this.InstructionSetLabel.TabIndex = 0;
			this.InstructionSetLabel.Text = "Instruction Set";
			// 
			// PopulationSizeLabel
			// 
			this.PopulationSizeLabel.Location = new System.Drawing.Point(8, 20);
			this.PopulationSizeLabel.Name = "PopulationSizeLabel";
			this.PopulationSizeLabel.Size = new System.Drawing.Size(176, 16);
			this.PopulationSizeLabel.TabIndex = 0;
			this.PopulationSizeLabel.Text = "Population Size";
			// 
			// PopulationSizeTextBox
			// 
			this.PopulationSizeTextBox.Location = new System.Drawing.Point(8, 36);
			this.PopulationSizeTextBox.MaxLength = 5;
			this.PopulationSizeTextBox.Name = "PopulationSizeTextBox";
			this.PopulationSizeTextBox.Size = new System.Drawing.Size(176, 22);
			this.PopulationSizeTextBox.TabIndex = 0;
			this.PopulationSizeTextBox.Text = "500";
			this.PopulationSizeTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// TournamentSizeTextBox
			// 
			this.TournamentSizeTextBox.Location = new System.Drawing.Point(8, 35);
			this.TournamentSizeTextBox.MaxLength = 3;
			this.TournamentSizeTextBox.Name = "TournamentSizeTextBox";
			this.TournamentSizeTextBox.Size = new System.Drawing.Size(176, 22);
			this.TournamentSizeTextBox.TabIndex = 0;
			this.TournamentSizeTextBox.Text = "4";
			this.TournamentSizeTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// TournamentSizeLabel
			// 
			this.TournamentSizeLabel.Location = new System.Drawing.Point(8, 19);
			this.TournamentSizeLabel.Name = "TournamentSizeLabel";
			this.TournamentSizeLabel.Size = new System.Drawing.Size(176, 16);
			this.TournamentSizeLabel.TabIndex = 0;
			this.TournamentSizeLabel.Text = "Tournament Size";
			// 
			// PercentLeafNodeTextBox
			// 
			this.PercentLeafNodeTextBox.Location = new System.Drawing.Point(8, 80);
			this.PercentLeafNodeTextBox.MaxLength = 3;
			this.PercentLeafNodeTextBox.Name = "PercentLeafNodeTextBox";
			this.PercentLeafNodeTextBox.Size = new System.Drawing.Size(176, 22);
			this.PercentLeafNodeTextBox.TabIndex = 1;
			this.PercentLeafNodeTextBox.Text = "55";
			this.PercentLeafNodeTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// PercentLeafNodeLabel
			// 
			this.PercentLeafNodeLabel.Location = new System.Drawing.Point(8, 64);
			this.PercentLeafNodeLabel.Name = "PercentLeafNodeLabel";
			this.PercentLeafNodeLabel.Size = new System.Drawing.Size(176, 16);
			this.PercentLeafNodeLabel.TabIndex = 0;
			this.PercentLeafNodeLabel.Text = "Odds that a node is a leaf";
			// 
			// InitialPopulationGroup
			// 
			this.InitialPopulationGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.MaximumProgramSizeTextBox,
																								  this.MaximumProgramSizeLabel,
																								  this.PercentLeafNodeTextBox,
																								  this.PercentLeafNodeLabel,
																								  this.PopulationSizeLabel,
																								  this.PopulationSizeTextBox});
			this.InitialPopulationGroup.Location = new System.Drawing.Point(202, 8);
			this.InitialPopulationGroup.Name = "InitialPopulationGroup";
			this.InitialPopulationGroup.Size = new System.Drawing.Size(192, 152);
			this.InitialPopulationGroup.TabIndex = 1;
			this.InitialPopulationGroup.TabStop = false;
			this.InitialPopulationGroup.Text = "Initial Population";
			// 
			// MaximumProgramSizeTextBox
			// 
			this.MaximumProgramSizeTextBox.Location = new System.Drawing.Point(8, 124);
			this.MaximumProgramSizeTextBox.MaxLength = 4;
			this.MaximumProgramSizeTextBox.Name = "MaximumProgramSizeTextBox";
			this.MaximumProgramSizeTextBox.Size = new System.Drawing.Size(176, 22);
			this.MaximumProgramSizeTextBox.TabIndex = 2;
			this.MaximumProgramSizeTextBox.Text = "99";
			this.MaximumProgramSizeTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// MaximumProgramSizeLabel
			// 
			this.MaximumProgramSizeLabel.Location = new System.Drawing.Point(8, 108);
			this.MaximumProgramSizeLabel.Name = "MaximumProgramSizeLabel";
			this.MaximumProgramSizeLabel.Size = new System.Drawing.Size(176, 16);
			this.MaximumProgramSizeLabel.TabIndex = 0;
			this.MaximumProgramSizeLabel.Text = "Maximum Program Size";
			// 
			// PercentGreedyMutateTextBox
			// 
			this.PercentGreedyMutateTextBox.Location = new System.Drawing.Point(8, 124);
			this.PercentGreedyMutateTextBox.MaxLength = 3;
			this.PercentGreedyMutateTextBox.Name = "PercentGreedyMutateTextBox";
			this.PercentGreedyMutateTextBox.Size = new System.Drawing.Size(176, 22);
			this.PercentGreedyMutateTextBox.TabIndex = 2;
			this.PercentGreedyMutateTextBox.Text = "80";
			this.PercentGreedyMutateTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// PercentGreedyMutateLabel
			// 
			this.PercentGreedyMutateLabel.Location = new System.Drawing.Point(8, 108);
			this.PercentGreedyMutateLabel.Name = "PercentGreedyMutateLabel";
			this.PercentGreedyMutateLabel.Size = new System.Drawing.Size(176, 16);
			this.PercentGreedyMutateLabel.TabIndex = 0;
			this.PercentGreedyMutateLabel.Text = "Greedy Mutation %";
			// 
			// FitnessCalculationGroup
			// 
			this.FitnessCalculationGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																								   this.WaterRemainingValueTextBox,
																								   this.WaterRemainingValueLabel,
																								   this.ProgramComplexityGroupingTextBox,
																								   this.ProgramComplexityGroupingLabel,
																								   this.SolutionSpeedValueTextBox,
																								   this.SolutionSpeedValueLabel,
																								   this.ProgramComplexityValueTextBox,
																								   this.ProgramComplexityValueLabel,
																								   this.UndiscoveredFoodValueTextBox,
																								   this.UndiscoveredFoodValueLabel,
																								   this.RemainingFoodValueTextBox,
																								   this.RemainingFoodValueLabel});
			this.FitnessCalculationGroup.Location = new System.Drawing.Point(202, 332);
			this.FitnessCalculationGroup.Name = "FitnessCalculationGroup";
			this.FitnessCalculationGroup.Size = new System.Drawing.Size(192, 280);
			this.FitnessCalculationGroup.TabIndex = 3;
			this.FitnessCalculationGroup.TabStop = false;
			this.FitnessCalculationGroup.Text = "Fitness Calculations";
			// 
			// WaterRemainingValueTextBox
			// 
			this.WaterRemainingValueTextBox.Location = new System.Drawing.Point(9, 124);
			this.WaterRemainingValueTextBox.MaxLength = 10;
			this.WaterRemainingValueTextBox.Name = "WaterRemainingValueTextBox";
			this.WaterRemainingValueTextBox.Size = new System.Drawing.Size(176, 22);
			this.WaterRemainingValueTextBox.TabIndex = 2;
			this.WaterRemainingValueTextBox.Text = "1000";
			this.WaterRemainingValueTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// WaterRemainingValueLabel
			// 
			this.WaterRemainingValueLabel.Location = new System.Drawing.Point(9, 108);
			this.WaterRemainingValueLabel.Name = "WaterRemainingValueLabel";
			this.WaterRemainingValueLabel.Size = new System.Drawing.Size(176, 16);
			this.WaterRemainingValueLabel.TabIndex = 5;
			this.WaterRemainingValueLabel.Text = "Remaining Water Value";
			// 
			// ProgramComplexityGroupingTextBox
			// 
			this.ProgramComplexityGroupingTextBox.Location = new System.Drawing.Point(9, 212);
			this.ProgramComplexityGroupingTextBox.MaxLength = 5;
			this.ProgramComplexityGroupingTextBox.Name = "ProgramComplexityGroupingTextBox";
			this.ProgramComplexityGroupingTextBox.Size = new System.Drawing.Size(176, 22);
			this.ProgramComplexityGroupingTextBox.TabIndex = 4;
			this.ProgramComplexityGroupingTextBox.Text = "50";
			this.ProgramComplexityGroupingTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// ProgramComplexityGroupingLabel
			// 
			this.ProgramComplexityGroupingLabel.Location = new System.Drawing.Point(9, 196);
			this.ProgramComplexityGroupingLabel.Name = "ProgramComplexityGroupingLabel";
			this.ProgramComplexityGroupingLabel.Size = new System.Drawing.Size(176, 16);
			this.ProgramComplexityGroupingLabel.TabIndex = 0;
			this.ProgramComplexityGroupingLabel.Text = "Program Complex Group";
			// 
			// SolutionSpeedValueTextBox
			// 
			this.SolutionSpeedValueTextBox.Location = new System.Drawing.Point(8, 252);
			this.SolutionSpeedValueTextBox.MaxLength = 10;
			this.SolutionSpeedValueTextBox.Name = "SolutionSpeedValueTextBox";
			this.SolutionSpeedValueTextBox.Size = new System.Drawing.Size(176, 22);
			this.SolutionSpeedValueTextBox.TabIndex = 5;
			this.SolutionSpeedValueTextBox.Text = "1";
			this.SolutionSpeedValueTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// SolutionSpeedValueLabel
			// 
			this.SolutionSpeedValueLabel.Location = new System.Drawing.Point(9, 237);
			this.SolutionSpeedValueLabel.Name = "SolutionSpeedValueLabel";
			this.SolutionSpeedValueLabel.Size = new System.Drawing.Size(176, 15);
			this.SolutionSpeedValueLabel.TabIndex = 0;
			this.SolutionSpeedValueLabel.Text = "Solution Speed Value";
			// 
			// ProgramComplexityValueTextBox
			// 
			this.ProgramComplexityValueTextBox.Location = new System.Drawing.Point(9, 168);
			this.ProgramComplexityValueTextBox.MaxLength = 10;
			this.ProgramComplexityValueTextBox.Name = "ProgramComplexityValueTextBox";
			this.ProgramComplexityValueTextBox.Size = new System.Drawing.Size(176, 22);
			this.ProgramComplexityValueTextBox.TabIndex = 3;
			this.ProgramComplexityValueTextBox.Text = "100";
			this.ProgramComplexityValueTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// ProgramComplexityValueLabel
			// 
			this.ProgramComplexityValueLabel.Location = new System.Drawing.Point(9, 152);
			this.ProgramComplexityValueLabel.Name = "ProgramComplexityValueLabel";
			this.ProgramComplexityValueLabel.Size = new System.Drawing.Size(176, 16);
			this.ProgramComplexityValueLabel.TabIndex = 0;
			this.ProgramComplexityValueLabel.Text = "Program Complexity Value";
			// 
			// UndiscoveredFoodValueTextBox
			// 
			this.UndiscoveredFoodValueTextBox.Location = new System.Drawing.Point(10, 80);
			this.UndiscoveredFoodValueTextBox.MaxLength = 10;
			this.UndiscoveredFoodValueTextBox.Name = "UndiscoveredFoodValueTextBox";
			this.UndiscoveredFoodValueTextBox.Size = new System.Drawing.Size(176, 22);
			this.UndiscoveredFoodValueTextBox.TabIndex = 1;
			this.UndiscoveredFoodValueTextBox.Text = "1000000";
			this.UndiscoveredFoodValueTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// UndiscoveredFoodValueLabel
			// 
			this.UndiscoveredFoodValueLabel.Location = new System.Drawing.Point(9, 64);
			this.UndiscoveredFoodValueLabel.Name = "UndiscoveredFoodValueLabel";
			this.UndiscoveredFoodValueLabel.Size = new System.Drawing.Size(176, 16);
			this.UndiscoveredFoodValueLabel.TabIndex = 0;
			this.UndiscoveredFoodValueLabel.Text = "Undiscovered Food Value";
			// 
			// RemainingFoodValueTextBox
			// 
			this.RemainingFoodValueTextBox.Location = new System.Drawing.Point(9, 36);
			this.RemainingFoodValueTextBox.MaxLength = 10;
			this.RemainingFoodValueTextBox.Name = "RemainingFoodValueTextBox";
			this.RemainingFoodValueTextBox.Size = new System.Drawing.Size(176, 22);
			this.RemainingFoodValueTextBox.TabIndex = 0;
			this.RemainingFoodValueTextBox.Text = "100000000";
			this.RemainingFoodValueTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// RemainingFoodValueLabel
			// 
			this.RemainingFoodValueLabel.Location = new System.Drawing.Point(9, 20);
			this.RemainingFoodValueLabel.Name = "RemainingFoodValueLabel";
			this.RemainingFoodValueLabel.Size = new System.Drawing.Size(176, 16);
			this.RemainingFoodValueLabel.TabIndex = 0;
			this.RemainingFoodValueLabel.Text = "Remaining Food Value";
			// 
			// PercentMutateTextBox
			// 
			this.PercentMutateTextBox.Location = new System.Drawing.Point(8, 80);
			this.PercentMutateTextBox.MaxLength = 3;
			this.PercentMutateTextBox.Name = "PercentMutateTextBox";
			this.PercentMutateTextBox.Size = new System.Drawing.Size(176, 22);
			this.PercentMutateTextBox.TabIndex = 1;
			this.PercentMutateTextBox.Text = "100";
			this.PercentMutateTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// PercentMutateLabel
			// 
			this.PercentMutateLabel.Location = new System.Drawing.Point(8, 64);
			this.PercentMutateLabel.Name = "PercentMutateLabel";
			this.PercentMutateLabel.Size = new System.Drawing.Size(176, 16);
			this.PercentMutateLabel.TabIndex = 0;
			this.PercentMutateLabel.Text = "Mutation %";
			// 
			// CrossoverGroup
			// 
			this.CrossoverGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.PercentMutateLabel,
																						 this.PercentMutateTextBox,
																						 this.PercentGreedyMutateLabel,
																						 this.TournamentSizeTextBox,
																						 this.TournamentSizeLabel,
																						 this.PercentGreedyMutateTextBox});
			this.CrossoverGroup.Location = new System.Drawing.Point(202, 168);
			this.CrossoverGroup.Name = "CrossoverGroup";
			this.CrossoverGroup.Size = new System.Drawing.Size(192, 152);
			this.CrossoverGroup.TabIndex = 2;
			this.CrossoverGroup.TabStop = false;
			this.CrossoverGroup.Text = "Crossover / Mutation";
			// 
			// StartGPButton
			// 
			this.StartGPButton.BackColor = System.Drawing.Color.WhiteSmoke;
			this.StartGPButton.Location = new System.Drawing.Point(597, 3);
			this.StartGPButton.Name = "StartGPButton";
			this.StartGPButton.Size = new System.Drawing.Size(192, 48);
			this.StartGPButton.TabIndex = 15;
			this.StartGPButton.Text = "Start Genetic Program";
			this.StartGPButton.UseVisualStyleBackColor = false;
			this.StartGPButton.Click += new System.EventHandler(this.StartGPButton_Click);
			// 
			// InterpreterGroup
			// 
			this.InterpreterGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.AutoDropFoodCheckBox,
																							this.NumberOfTurnsPerAntTextBox,
																							this.NumberOfTurnsPerAntLabel,
																							this.WaitForHelpPercentTextBox,
																							this.WaitForHelpPercentLabel,
																							this.PheromoneSpreadSpeedTextBox,
																							this.PheromoneSpreadSpeedLabel,
																							this.PheromoneStrengthTextBox,
																							this.PheromoneStrengthLabel,
																							this.NumberOfAntsTextBox,
																							this.NumberOfAntsLabel});
			this.InterpreterGroup.Location = new System.Drawing.Point(400, 8);
			this.InterpreterGroup.Name = "InterpreterGroup";
			this.InterpreterGroup.Size = new System.Drawing.Size(192, 295);
			this.InterpreterGroup.TabIndex = 4;
			this.InterpreterGroup.TabStop = false;
			this.InterpreterGroup.Text = "Interpreter Options";
			// 
			// AutoDropFoodCheckBox
			// 
			this.AutoDropFoodCheckBox.Checked = true;
			this.AutoDropFoodCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.AutoDropFoodCheckBox.Location = new System.Drawing.Point(6, 260);
			this.AutoDropFoodCheckBox.Name = "AutoDropFoodCheckBox";
			this.AutoDropFoodCheckBox.Size = new System.Drawing.Size(178, 33);
			this.AutoDropFoodCheckBox.TabIndex = 10;
			this.AutoDropFoodCheckBox.Text = "Automatically Drop Food when Ant is at the Nest";
			this.AutoDropFoodCheckBox.UseVisualStyleBackColor = true;
			// 
			// NumberOfTurnsPerAntTextBox
			// 
			this.NumberOfTurnsPerAntTextBox.Location = new System.Drawing.Point(8, 232);
			this.NumberOfTurnsPerAntTextBox.MaxLength = 5;
			this.NumberOfTurnsPerAntTextBox.Name = "NumberOfTurnsPerAntTextBox";
			this.NumberOfTurnsPerAntTextBox.Size = new System.Drawing.Size(176, 22);
			this.NumberOfTurnsPerAntTextBox.TabIndex = 9;
			this.NumberOfTurnsPerAntTextBox.Text = "1000";
			this.NumberOfTurnsPerAntTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// NumberOfTurnsPerAntLabel
			// 
			this.NumberOfTurnsPerAntLabel.Location = new System.Drawing.Point(8, 216);
			this.NumberOfTurnsPerAntLabel.Name = "NumberOfTurnsPerAntLabel";
			this.NumberOfTurnsPerAntLabel.Size = new System.Drawing.Size(176, 16);
			this.NumberOfTurnsPerAntLabel.TabIndex = 0;
			this.NumberOfTurnsPerAntLabel.Text = "Number of Turns per Ant";
			// 
			// WaitForHelpPercentTextBox
			// 
			this.WaitForHelpPercentTextBox.Location = new System.Drawing.Point(8, 184);
			this.WaitForHelpPercentTextBox.MaxLength = 3;
			this.WaitForHelpPercentTextBox.Name = "WaitForHelpPercentTextBox";
			this.WaitForHelpPercentTextBox.Size = new System.Drawing.Size(176, 22);
			this.WaitForHelpPercentTextBox.TabIndex = 7;
			this.WaitForHelpPercentTextBox.Text = "98";
			this.WaitForHelpPercentTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// WaitForHelpPercentLabel
			// 
			this.WaitForHelpPercentLabel.Location = new System.Drawing.Point(8, 168);
			this.WaitForHelpPercentLabel.Name = "WaitForHelpPercentLabel";
			this.WaitForHelpPercentLabel.Size = new System.Drawing.Size(176, 16);
			this.WaitForHelpPercentLabel.TabIndex = 0;
			this.WaitForHelpPercentLabel.Text = "Wait For Help Percent";
			// 
			// PheromoneSpreadSpeedTextBox
			// 
			this.PheromoneSpreadSpeedTextBox.Location = new System.Drawing.Point(8, 136);
			this.PheromoneSpreadSpeedTextBox.MaxLength = 3;
			this.PheromoneSpreadSpeedTextBox.Name = "PheromoneSpreadSpeedTextBox";
			this.PheromoneSpreadSpeedTextBox.Size = new System.Drawing.Size(176, 22);
			this.PheromoneSpreadSpeedTextBox.TabIndex = 5;
			this.PheromoneSpreadSpeedTextBox.Text = "40";
			this.PheromoneSpreadSpeedTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// PheromoneSpreadSpeedLabel
			// 
			this.PheromoneSpreadSpeedLabel.Location = new System.Drawing.Point(8, 120);
			this.PheromoneSpreadSpeedLabel.Name = "PheromoneSpreadSpeedLabel";
			this.PheromoneSpreadSpeedLabel.Size = new System.Drawing.Size(176, 16);
			this.PheromoneSpreadSpeedLabel.TabIndex = 0;
			this.PheromoneSpreadSpeedLabel.Text = "Pheromone Spread Speed";
			// 
			// PheromoneStrengthTextBox
			// 
			this.PheromoneStrengthTextBox.Location = new System.Drawing.Point(8, 88);
			this.PheromoneStrengthTextBox.MaxLength = 4;
			this.PheromoneStrengthTextBox.Name = "PheromoneStrengthTextBox";
			this.PheromoneStrengthTextBox.Size = new System.Drawing.Size(176, 22);
			this.PheromoneStrengthTextBox.TabIndex = 3;
			this.PheromoneStrengthTextBox.Text = "300";
			this.PheromoneStrengthTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// PheromoneStrengthLabel
			// 
			this.PheromoneStrengthLabel.Location = new System.Drawing.Point(8, 72);
			this.PheromoneStrengthLabel.Name = "PheromoneStrengthLabel";
			this.PheromoneStrengthLabel.Size = new System.Drawing.Size(176, 16);
			this.PheromoneStrengthLabel.TabIndex = 0;
			this.PheromoneStrengthLabel.Text = "Pheromone Strength";
			// 
			// NumberOfAntsTextBox
			// 
			this.NumberOfAntsTextBox.Location = new System.Drawing.Point(8, 40);
			this.NumberOfAntsTextBox.MaxLength = 4;
			this.NumberOfAntsTextBox.Name = "NumberOfAntsTextBox";
			this.NumberOfAntsTextBox.Size = new System.Drawing.Size(176, 22);
			this.NumberOfAntsTextBox.TabIndex = 1;
			this.NumberOfAntsTextBox.Text = "25";
			this.NumberOfAntsTextBox.Leave += new System.EventHandler(this.OptionChanged);
			// 
			// NumberOfAntsLabel
			// 
			this.NumberOfAntsLabel.Location = new System.Drawing.Point(8, 24);
			this.NumberOfAntsLabel.Name = "NumberOfAntsLabel";
			this.NumberOfAntsLabel.Size = new System.Drawing.Size(176, 16);
			this.NumberOfAntsLabel.TabIndex = 0;
			this.NumberOfAntsLabel.Text = "Number of Ants";
			// 
			// CurrentBestResultGroup
			// 
			this.CurrentBestResultGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																								  this.BestProgramWaterRemainingTextBox,
																								  this.BestProgramWaterRemainingLabel,
																								  this.BestProgramFoodNotDiscoveredTextBox,
																								  this.BestProgramFoodNotDiscoveredLabel,
																								  this.BestProgramFoodNotCollectedTextBox,
																								  this.BestProgramFoodNotCollectedLabel,
																								  this.BestProgramNumberOfTurnsTextBox,
																								  this.BestProgramTurnsLabel,
																								  this.BestProgramSizeTextBox,
																								  this.BestProgramSizeLabel,
																								  this.BestProgramFitnessTextBox,
																								  this.BestProgramFitnessLabel});
			this.CurrentBestResultGroup.Location = new System.Drawing.Point(596, 168);
			this.CurrentBestResultGroup.Name = "CurrentBestResultGroup";
			this.CurrentBestResultGroup.Size = new System.Drawing.Size(192, 284);
			this.CurrentBestResultGroup.TabIndex = 0;
			this.CurrentBestResultGroup.TabStop = false;
			this.CurrentBestResultGroup.Text = "Current Best Result of GP";
			// 
			// BestProgramWaterRemainingTextBox
			// 
			this.BestProgramWaterRemainingTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.BestProgramWaterRemainingTextBox.Location = new System.Drawing.Point(8, 168);
			this.BestProgramWaterRemainingTextBox.Name = "BestProgramWaterRemainingTextBox";
			this.BestProgramWaterRemainingTextBox.ReadOnly = true;
			this.BestProgramWaterRemainingTextBox.Size = new System.Drawing.Size(176, 22);
			this.BestProgramWaterRemainingTextBox.TabIndex = 0;
			this.BestProgramWaterRemainingTextBox.TabStop = false;
			// 
			// BestProgramWaterRemainingLabel
			// 
			this.BestProgramWaterRemainingLabel.Location = new System.Drawing.Point(8, 152);
			this.BestProgramWaterRemainingLabel.Name = "BestProgramWaterRemainingLabel";
			this.BestProgramWaterRemainingLabel.Size = new System.Drawing.Size(176, 16);
			this.BestProgramWaterRemainingLabel.TabIndex = 1;
			this.BestProgramWaterRemainingLabel.Text = "Water Remaining";
			// 
			// BestProgramFoodNotDiscoveredTextBox
			// 
			this.BestProgramFoodNotDiscoveredTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.BestProgramFoodNotDiscoveredTextBox.Location = new System.Drawing.Point(8, 256);
			this.BestProgramFoodNotDiscoveredTextBox.Name = "BestProgramFoodNotDiscoveredTextBox";
			this.BestProgramFoodNotDiscoveredTextBox.ReadOnly = true;
			this.BestProgramFoodNotDiscoveredTextBox.Size = new System.Drawing.Size(176, 22);
			this.BestProgramFoodNotDiscoveredTextBox.TabIndex = 0;
			this.BestProgramFoodNotDiscoveredTextBox.TabStop = false;
			// 
			// BestProgramFoodNotDiscoveredLabel
			// 
			this.BestProgramFoodNotDiscoveredLabel.Location = new System.Drawing.Point(8, 240);
			this.BestProgramFoodNotDiscoveredLabel.Name = "BestProgramFoodNotDiscoveredLabel";
			this.BestProgramFoodNotDiscoveredLabel.Size = new System.Drawing.Size(176, 16);
			this.BestProgramFoodNotDiscoveredLabel.TabIndex = 0;
			this.BestProgramFoodNotDiscoveredLabel.Text = "Food Not Discovered";
			// 
			// BestProgramFoodNotCollectedTextBox
			// 
			this.BestProgramFoodNotCollectedTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.BestProgramFoodNotCollectedTextBox.Location = new System.Drawing.Point(8, 212);
			this.BestProgramFoodNotCollectedTextBox.Name = "BestProgramFoodNotCollectedTextBox";
			this.BestProgramFoodNotCollectedTextBox.ReadOnly = true;
			this.BestProgramFoodNotCollectedTextBox.Size = new System.Drawing.Size(176, 22);
			this.BestProgramFoodNotCollectedTextBox.TabIndex = 0;
			this.BestProgramFoodNotCollectedTextBox.TabStop = false;
			// 
			// BestProgramFoodNotCollectedLabel
			// 
			this.BestProgramFoodNotCollectedLabel.Location = new System.Drawing.Point(8, 196);
			this.BestProgramFoodNotCollectedLabel.Name = "BestProgramFoodNotCollectedLabel";
			this.BestProgramFoodNotCollectedLabel.Size = new System.Drawing.Size(176, 16);
			this.BestProgramFoodNotCollectedLabel.TabIndex = 0;
			this.BestProgramFoodNotCollectedLabel.Text = "Food Not Collected";
			// 
			// BestProgramNumberOfTurnsTextBox
			// 
			this.BestProgramNumberOfTurnsTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.BestProgramNumberOfTurnsTextBox.Location = new System.Drawing.Point(8, 124);
			this.BestProgramNumberOfTurnsTextBox.Name = "BestProgramNumberOfTurnsTextBox";
			this.BestProgramNumberOfTurnsTextBox.ReadOnly = true;
			this.BestProgramNumberOfTurnsTextBox.Size = new System.Drawing.Size(176, 22);
			this.BestProgramNumberOfTurnsTextBox.TabIndex = 0;
			this.BestProgramNumberOfTurnsTextBox.TabStop = false;
			// 
			// BestProgramTurnsLabel
			// 
			this.BestProgramTurnsLabel.Location = new System.Drawing.Point(8, 108);
			this.BestProgramTurnsLabel.Name = "BestProgramTurnsLabel";
			this.BestProgramTurnsLabel.Size = new System.Drawing.Size(176, 16);
			this.BestProgramTurnsLabel.TabIndex = 0;
			this.BestProgramTurnsLabel.Text = "Program # of Turns";
			// 
			// BestProgramSizeTextBox
			// 
			this.BestProgramSizeTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.BestProgramSizeTextBox.Location = new System.Drawing.Point(8, 80);
			this.BestProgramSizeTextBox.Name = "BestProgramSizeTextBox";
			this.BestProgramSizeTextBox.ReadOnly = true;
			this.BestProgramSizeTextBox.Size = new System.Drawing.Size(176, 22);
			this.BestProgramSizeTextBox.TabIndex = 0;
			this.BestProgramSizeTextBox.TabStop = false;
			// 
			// BestProgramSizeLabel
			// 
			this.BestProgramSizeLabel.Location = new System.Drawing.Point(8, 64);
			this.BestProgramSizeLabel.Name = "BestProgramSizeLabel";
			this.BestProgramSizeLabel.Size = new System.Drawing.Size(176, 16);
			this.BestProgramSizeLabel.TabIndex = 0;
			this.BestProgramSizeLabel.Text = "Program Size";
			// 
			// BestProgramFitnessTextBox
			// 
			this.BestProgramFitnessTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.BestProgramFitnessTextBox.Location = new System.Drawing.Point(8, 36);
			this.BestProgramFitnessTextBox.Name = "BestProgramFitnessTextBox";
			this.BestProgramFitnessTextBox.ReadOnly = true;
			this.BestProgramFitnessTextBox.Size = new System.Drawing.Size(176, 22);
			this.BestProgramFitnessTextBox.TabIndex = 0;
			this.BestProgramFitnessTextBox.TabStop = false;
			// 
			// BestProgramFitnessLabel
			// 
			this.BestProgramFitnessLabel.Location = new System.Drawing.Point(8, 20);
			this.BestProgramFitnessLabel.Name = "BestProgramFitnessLabel";
			this.BestProgramFitnessLabel.Size = new System.Drawing.Size(176, 16);
			this.BestProgramFitnessLabel.TabIndex = 0;
			this.BestProgramFitnessLabel.Text = "Fitness";
			// 
			// CurrentAverageResultGroup
			// 
			this.CurrentAverageResultGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																									 this.AverageProgramSizeTextBox,
																									 this.AverageProgramSizeLabel,
																									 this.AverageProgramFitnessTextBox,
																									 this.AverageProgramFitnessLabel});
			this.CurrentAverageResultGroup.Location = new System.Drawing.Point(596, 456);
			this.CurrentAverageResultGroup.Name = "CurrentAverageResultGroup";
			this.CurrentAverageResultGroup.Size = new System.Drawing.Size(192, 107);
			this.CurrentAverageResultGroup.TabIndex = 0;
			this.CurrentAverageResultGroup.TabStop = false;
			this.CurrentAverageResultGroup.Text = "Current Average Results";
			// 
			// AverageProgramSizeTextBox
			// 
			this.AverageProgramSizeTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.AverageProgramSizeTextBox.Location = new System.Drawing.Point(8, 80);
			this.AverageProgramSizeTextBox.Name = "AverageProgramSizeTextBox";
			this.AverageProgramSizeTextBox.ReadOnly = true;
			this.AverageProgramSizeTextBox.Size = new System.Drawing.Size(176, 22);
			this.AverageProgramSizeTextBox.TabIndex = 0;
			this.AverageProgramSizeTextBox.TabStop = false;
			// 
			// AverageProgramSizeLabel
			// 
			this.AverageProgramSizeLabel.Location = new System.Drawing.Point(8, 64);
			this.AverageProgramSizeLabel.Name = "AverageProgramSizeLabel";
			this.AverageProgramSizeLabel.Size = new System.Drawing.Size(176, 16);
			this.AverageProgramSizeLabel.TabIndex = 0;
			this.AverageProgramSizeLabel.Text = "Program Size";
			// 
			// AverageProgramFitnessTextBox
			// 
			this.AverageProgramFitnessTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.AverageProgramFitnessTextBox.Location = new System.Drawing.Point(8, 36);
			this.AverageProgramFitnessTextBox.Name = "AverageProgramFitnessTextBox";
			this.AverageProgramFitnessTextBox.ReadOnly = true;
			this.AverageProgramFitnessTextBox.Size = new System.Drawing.Size(176, 22);
			this.AverageProgramFitnessTextBox.TabIndex = 0;
			this.AverageProgramFitnessTextBox.TabStop = false;
			// 
			// AverageProgramFitnessLabel
			// 
			this.AverageProgramFitnessLabel.Location = new System.Drawing.Point(8, 20);
			this.AverageProgramFitnessLabel.Name = "AverageProgramFitnessLabel";
			this.AverageProgramFitnessLabel.Size = new System.Drawing.Size(176, 16);
			this.AverageProgramFitnessLabel.TabIndex = 0;
			this.AverageProgramFitnessLabel.Text = "Fitness";
			// 
			// LoadMapLabel
			// 
			this.LoadMapLabel.Location = new System.Drawing.Point(5, 18);
			this.LoadMapLabel.Name = "LoadMapLabel";
			this.LoadMapLabel.Size = new System.Drawing.Size(176, 16);
			this.LoadMapLabel.TabIndex = 0;
			this.LoadMapLabel.Text = "Load Map";
			// 
			// CannedMapComboBox
			// 
			this.CannedMapComboBox.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.CannedMapComboBox.ItemHeight = 13;
			this.CannedMapComboBox.Items.AddRange(new object[] {
																   "Use Custom Map from Tab3",
																   "Three Food(1) Piles",
																   "Six Weight Food(1,3,6) Piles",
																   "Seven Food(6) Pieces",
																   "Ten Food(9) Pieces",
																   "One Food(1) Pile With River",
																   "Three Food(1) Piles River Trees",
																   "Six Food(5) Pieces Wall/River"});
			this.CannedMapComboBox.Location = new System.Drawing.Point(5, 34);
			this.CannedMapComboBox.Name = "CannedMapComboBox";
			this.CannedMapComboBox.Size = new System.Drawing.Size(181, 21);
			this.CannedMapComboBox.TabIndex = 30;
			this.CannedMapComboBox.Text = "Three Food(1) Piles";
			this.CannedMapComboBox.SelectedIndexChanged += new System.EventHandler(this.CannedMapComboBox_SelectedIndexChanged);
			// 
			// MapGroup
			// 
			this.MapGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.MapArea,
																				   this.LoadMapLabel,
																				   this.CannedMapComboBox});
			this.MapGroup.Location = new System.Drawing.Point(400, 312);
			this.MapGroup.Name = "MapGroup";
			this.MapGroup.Size = new System.Drawing.Size(192, 249);
			this.MapGroup.TabIndex = 5;
			this.MapGroup.TabStop = false;
			this.MapGroup.Text = "Map";
			// 
			// MapArea
			// 
			this.MapArea.BackColor = System.Drawing.Color.White;
			this.MapArea.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.MapArea.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MapArea.ForeColor = System.Drawing.Color.Black;
			this.MapArea.Location = new System.Drawing.Point(5, 62);
			this.MapArea.Name = "MapArea";
			this.MapArea.Size = new System.Drawing.Size(181, 181);
			this.MapArea.TabIndex = 34;
			// 
			// PauseResumeButton
			// 
			this.PauseResumeButton.BackColor = System.Drawing.Color.WhiteSmoke;
			this.PauseResumeButton.Enabled = false;
			this.PauseResumeButton.Location = new System.Drawing.Point(596, 564);
			this.PauseResumeButton.Name = "PauseResumeButton";
			this.PauseResumeButton.Size = new System.Drawing.Size(192, 48);
			this.PauseResumeButton.TabIndex = 33;
			this.PauseResumeButton.UseVisualStyleBackColor = false;
			this.PauseResumeButton.Click += new System.EventHandler(this.PauseResumeButton_Click);
			// 
			// EvolverStatusGroup
			// 
			this.EvolverStatusGroup.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.NumberOfIterationsTextBox,
																							 this.NumberOfIterationsLabel,
																							 this.CreatedPopulationSizeTextBox,
																							 this.CreatedPopulationSizeLabel});
			this.EvolverStatusGroup.Location = new System.Drawing.Point(597, 57);
			this.EvolverStatusGroup.Name = "EvolverStatusGroup";
			this.EvolverStatusGroup.Size = new System.Drawing.Size(192, 103);
			this.EvolverStatusGroup.TabIndex = 0;
			this.EvolverStatusGroup.TabStop = false;
			this.EvolverStatusGroup.Text = "Genetic Program Status";
			// 
			// NumberOfIterationsTextBox
			// 
			this.NumberOfIterationsTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.NumberOfIterationsTextBox.Location = new System.Drawing.Point(8, 76);
			this.NumberOfIterationsTextBox.Name = "NumberOfIterationsTextBox";
			this.NumberOfIterationsTextBox.ReadOnly = true;
			this.NumberOfIterationsTextBox.Size = new System.Drawing.Size(176, 22);
			this.NumberOfIterationsTextBox.TabIndex = 0;
			this.NumberOfIterationsTextBox.TabStop = false;
			// 
			// NumberOfIterationsLabel
			// 
			this.NumberOfIterationsLabel.Location = new System.Drawing.Point(8, 60);
			this.NumberOfIterationsLabel.Name = "NumberOfIterationsLabel";
			this.NumberOfIterationsLabel.Size = new System.Drawing.Size(176, 16);
			this.NumberOfIterationsLabel.TabIndex = 0;
			this.NumberOfIterationsLabel.Text = "# of Crossover Iterations";
			// 
			// CreatedPopulationSizeTextBox
			// 
			this.CreatedPopulationSizeTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.CreatedPopulationSizeTextBox.Location = new System.Drawing.Point(8, 34);
			this.CreatedPopulationSizeTextBox.Name = "CreatedPopulationSizeTextBox";
			this.CreatedPopulationSizeTextBox.ReadOnly = true;
			this.CreatedPopulationSizeTextBox.Size = new System.Drawing.Size(176, 22);
			this.CreatedPopulationSizeTextBox.TabIndex = 0;
			this.CreatedPopulationSizeTextBox.TabStop = false;
			// 
			// CreatedPopulationSizeLabel
			// 
			this.CreatedPopulationSizeLabel.Location = new System.Drawing.Point(8, 18);
			this.CreatedPopulationSizeLabel.Name = "CreatedPopulationSizeLabel";
			this.CreatedPopulationSizeLabel.Size = new System.Drawing.Size(176, 16);
			this.CreatedPopulationSizeLabel.TabIndex = 0;
			this.CreatedPopulationSizeLabel.Text = "# of Programs Created";
			// 
			// WarningLabel
			// 
			this.WarningLabel.ForeColor = System.Drawing.Color.DarkRed;
			this.WarningLabel.Location = new System.Drawing.Point(400, 564);
			this.WarningLabel.Name = "WarningLabel";
			this.WarningLabel.Size = new System.Drawing.Size(191, 41);
			this.WarningLabel.TabIndex = 0;
			// 
			// TitleLabel
			// 
			this.TitleLabel.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.TitleLabel.Location = new System.Drawing.Point(4, 4);
			this.TitleLabel.Name = "TitleLabel";
			this.TitleLabel.Size = new System.Drawing.Size(192, 44);
			this.TitleLabel.TabIndex = 34;
			this.TitleLabel.Text = "Ant Genetic Program           by Sample Author   http://www.author.example/";
			// 
			// AntEvolveProgramTab
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.TitleLabel,
																		  this.WarningLabel,
																		  this.EvolverStatusGroup,
																		  this.PauseResumeButton,
																		  this.MapGroup,
																		  this.CurrentAverageResultGroup,
																		  this.CurrentBestResultGroup,
																		  this.InterpreterGroup,
																		  this.StartGPButton,
																		  this.CrossoverGroup,
																		  this.FitnessCalculationGroup,
																		  this.InitialPopulationGroup,
																		  this.InstructionSetLabel,
																		  this.InstructionSetList});
			this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "AntEvolveProgramTab";
			this.Size = new System.Drawing.Size(800, 616);
			this.InitialPopulationGroup.ResumeLayout(false);
			this.InitialPopulationGroup.PerformLayout();
			this.FitnessCalculationGroup.ResumeLayout(false);
			this.FitnessCalculationGroup.PerformLayout();
			this.CrossoverGroup.ResumeLayout(false);
			this.CrossoverGroup.PerformLayout();
			this.InterpreterGroup.ResumeLayout(false);
			this.InterpreterGroup.PerformLayout();
			this.CurrentBestResultGroup.ResumeLayout(false);
			this.CurrentBestResultGroup.PerformLayout();
			this.CurrentAverageResultGroup.ResumeLayout(false);
			this.CurrentAverageResultGroup.PerformLayout();
			this.MapGroup.ResumeLayout(false);
			this.EvolverStatusGroup.ResumeLayout(false);
			this.EvolverStatusGroup.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Provides a link to the master form.  This is used to communicate
		/// with the other tabs.  For instance, grabbing the current custom map.
		/// </summary>
		public AntForm AntForm
		{
			get
			{
				return antForm;
			}
			// This must be assigned before the custom-map entry is chosen or a run starts with it,
			// because GetSelectedMap(true) calls through this reference.
			set
			{
				antForm = value;
			}
		}

		/// <summary>
		/// This method returns the best evolved program created by the
		/// GP system.  This allows the AntProgramTab class to show
		/// it.
		/// </summary>
		public Program GetEvolvedProgram()
		{
			// This is null until a run has been started, and after StopThreads.
			return evolver == null ? null : evolver.BestProgram;
		}

		/// <summary>
		/// This method pulls all of the commands from the Tokens class
		/// for display in the GUI.
		/// </summary>
		private void PopulateInstructionSetList()
		{
			// Adds one item per instruction name, in the order Enum.GetNames returns them, so item
			// indexes line up with the loop in SetupEvolver.
			foreach(string token in System.Enum.GetNames(typeof(Tokens.Instruction)))
			{
				// The shown text comes from DisplayableInstruction, while the check state comes
				// from InstructionIsOnByDefault applied to the parsed enum value.
				InstructionSetList.Items.Add(Tokens.DisplayableInstruction(token),
					InstructionIsOnByDefault(Tokens.StringToInstruction(token)));
			}
		}

		/// <summary>
		/// This method starts the Evolver in a seperate thread.  It (re)sets up all of
		/// the widgets on this tab to be correct to the current state of the Evolver.
		/// </summary>
		private void StartGPButton_Click(object sender, System.EventArgs e)
		{
			// Disabling Start prevents a second run from being launched from this tab while this
			// one is active.
			StartGPButton.Enabled = false;
			PauseResumeButton.Enabled = true;
			// This exact caption is what PauseResumeButton_Click tests to decide that the next
			// click should pause.
			PauseResumeButton.Text = "Pause Genetic Program";

			// Remove the event handler from the last invocation.
			if (evolver != null)
			{
				// The removal works with a new delegate instance because delegates compare equal
				// by target and method. After this, the old evolver's iterations no longer update
				// this tab.
				evolver.IterationCompleted -= new Evolver.IterationCompletedEventHandler(this.evolver_IterationCompleted);
			}

			// Create a new Evolver
			evolver = new Evolver();
			evolver.IterationCompleted += new Evolver.IterationCompletedEventHandler(this.evolver_IterationCompleted);
			// Options are set before the thread starts, so EvolveSolution sees the map and
			// instruction sets from its first step.
			SetupEvolver();

			// Start the Evolver in a seperate thread. It is a foreground thread, so on exit the process
			// waits for it to finish its step rather than aborting it; the UI thread never waits for it.
			new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(evolver.EvolveSolution)).Start();
		}

		/// <summary>
		/// This short method sets up the Evolver object and all around GUI.
		/// </summary>
		private void SetupEvolver()
		{
            // A new options object is built on every call, so edits made while the run is paused
            // are carried into a resumed run.
            GeneticProgramOptions options = this.GetOptions();

			for (int i = 0; i < InstructionSetList.Items.Count; i++) 
			{
				if (InstructionSetList.GetItemChecked(i) == true)
				{
					// The parentheses, spaces and semicolons are removed from the displayed text
					// to turn it back into a name that StringToInstruction accepts. Any change to
					// the displayed form needs a matching change here.
					Tokens.Instruction item = Tokens.StringToInstruction(InstructionSetList.Items[i].ToString().
						Replace(")","").Replace("(","").Replace(" ","").Replace(";",""));
					// Checked instructions are split by arity: leaf instructions go to one list
					// and all others to the other, both on the same options object.
					if (Tokens.IsLeafNode(item))
					{
					    options.LeafInstructionSet.Add(item);
					}
					else
					{
						options.NonLeafInstructionSet.Add(item);
					}
				}
			}
			// With true, the custom-map entry pulls the current map from the simulator tab at
			// start and at every resume.
			options.Map = GetSelectedMap(true);
			// Options is assigned only after both instruction lists and the map are filled.
			evolver.Options = options;
		}

		public GeneticProgramOptions GetOptions()
		{
            // Each option is read straight from its text box. The check box is the only input that
            // is not parsed.
            GeneticProgramOptions options = new GeneticProgramOptions();

            // Convert.ToInt32 throws on text that is not an integer. Each field must already hold
            // a valid number. OptionChanged rewrites the fields when one of them is left.
            options.FitnessProgramComplexityGrouping = Convert.ToInt32(ProgramComplexityGroupingTextBox.Text);
            options.FitnessProgramComplexity = Convert.ToInt32(ProgramComplexityValueTextBox.Text);
            options.FitnessRemainingFood = Convert.ToInt32(RemainingFoodValueTextBox.Text);
            options.FitnessUndiscoveredFood = Convert.ToInt32(UndiscoveredFoodValueTextBox.Text);
            options.FitnessWaterRemaining = Convert.ToInt32(WaterRemainingValueTextBox.Text);
            options.FitnessNumberOfTurns = Convert.ToInt32(SolutionSpeedValueTextBox.Text);
            options.PercentMutation = Convert.ToInt32(PercentMutateTextBox.Text);
            options.PercentGreedyMutation = Convert.ToInt32(PercentGreedyMutateTextBox.Text);
            options.PopulationSize = Convert.ToInt32(PopulationSizeTextBox.Text);
            options.TournamentSize = Convert.ToInt32(TournamentSizeTextBox.Text);
            options.PercentLeafNode = Convert.ToInt32(PercentLeafNodeTextBox.Text);
            options.MaximumProgramSize = Convert.ToInt32(MaximumProgramSizeTextBox.Text);
            options.NumberOfAnts = Convert.ToInt32(NumberOfAntsTextBox.Text);
            options.NumberOfTurnsPerAnt = Convert.ToInt32(NumberOfTurnsPerAntTextBox.Text);
            options.PheromoneStrength = Convert.ToInt32(PheromoneStrengthTextBox.Text);
            options.PheromoneDissipationSpeed = Convert.ToInt32(PheromoneSpreadSpeedTextBox.Text);
            options.WaitForHelpThisTurnPercent = Convert.ToInt32(WaitForHelpPercentTextBox.Text);
			// The check box has no Leave handler, so its state is read only here.
			options.AutomaticallyDropFood = AutoDropFoodCheckBox.Checked; 

            return options;
		}

		public Map GetMap()
		{
            // Passing false keeps this path off AntForm. If the custom entry is selected, the
            // result is the ThreeFood1Piles canned map.
            return GetSelectedMap(false);
		}

		private Map GetSelectedMap(bool okToGetExternalMap)
		{
            // If the combo text matches none of the branches, for example text typed into the box,
            // this default-constructed map is returned unchanged.
            Map map = new Map();

			// Pull the map to use from the GUI.
			if (CannedMapComboBox.Text.Equals("Use Custom Map from Tab3"))
			{
				// The custom map is fetched only when the caller allows it. Otherwise a fresh
				// ThreeFood1Piles map stands in.
				if (okToGetExternalMap)
				{
                    // Use the map from the other GUI tab (tab3,
                    // messy coding, but ok) if instructed to use
                    // the custom map.  This is the map that the
                    // user can manually create in tab 3.
					map = AntForm.GetMapFromSimulatorTab();
				}
				else
				{
					// The default map when the custom map is not to be used.
					map = new Map(Map.CannedMaps.ThreeFood1Piles);
				}
			}
			else if (CannedMapComboBox.Text.Equals("Three Food(1) Piles"))
			{
				map.LoadCannedMap(Map.CannedMaps.ThreeFood1Piles);
			}
			else if (CannedMapComboBox.Text.Equals("Six Weight Food(1,3,6) Piles"))
			{
				map.LoadCannedMap(Map.CannedMaps.SixDifferentWeightFoodPiles);
			}
			else if (CannedMapComboBox.Text.Equals("Seven Food(6) Pieces"))
			{
				map.LoadCannedMap(Map.CannedMaps.SevenFood6Pieces);
			}
			else if (CannedMapComboBox.Text.Equals("Ten Food(9) Pieces"))
			{
				map.LoadCannedMap(Map.CannedMaps.TenFood9Pieces);
			}
			else if (CannedMapComboBox.Text.Equals("One Food(1) Pile With River"))
			{
				map.LoadCannedMap(Map.CannedMaps.OneFood1PileWithRiver);
			}
			else if (CannedMapComboBox.Text.Equals("Three Food(1) Piles River Trees"))
			{
				map.LoadCannedMap(Map.CannedMaps.ThreeFood1PileWithRiverAndTree);
			}
			else if (CannedMapComboBox.Text.Equals("Six Food(5) Pieces Wall/River"))
			{
				map.LoadCannedMap(Map.CannedMaps.SixFood5WithWallAndRiver);
			}

            return map;
		}


		/// <summary>
		/// This method tells whether an instruction is checked by default
		/// in the instruction set list.
		/// </summary>
		private static bool InstructionIsOnByDefault(Tokens.Instruction instruction)
		{
			// Exactly these ten instructions start checked. Every other instruction appears in the
			// list unchecked.
			if (instruction == Tokens.Instruction.IfMoveToAdjacentFood ||
				instruction == Tokens.Instruction.IfCarryingFood ||
				instruction == Tokens.Instruction.MoveToNest ||
				instruction == Tokens.Instruction.IfMoveToPheromoneAwayFromNest ||
				instruction == Tokens.Instruction.IfFoodHere ||
				instruction == Tokens.Instruction.MoveQuasiRandom ||
				instruction == Tokens.Instruction.NoOp ||
				instruction == Tokens.Instruction.ReleasePheromone ||
				instruction == Tokens.Instruction.TwoStatements ||
				instruction == Tokens.Instruction.PickUpFood)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// This method is called by the evolver class.  It is the method
		/// that sets all of the fitness information on the GUI.
		/// </summary>
		/// <param name="sender">Obligatory event paramater</param>
		/// <param name="e">Obligaatory event paramater</param>
		public void evolver_IterationCompleted(object sender, IterationCompleteEventArgs e)
		{
			// Check to see if UpdateFitnessDisplay() needs to be invoked from another thread...
			if (this.InvokeRequired == true)
			{
				try
				{
					// Invoke is synchronous, so the evolver thread waits until the UI thread has
					// finished writing every box from e. Any exception from the call is swallowed
					// so the evolver thread carries on.
					this.Invoke(new UpdateFitnessDisplayEventHandler(this.UpdateFitnessDisplay), new object[]{sender, e});
					// The 20 ms pause after each iteration paces the evolver thread. For example,
					// 500 iterations add at least 10 seconds to the run.
					System.Threading.Thread.Sleep(20);
				}
				catch (Exception)
				{
				}
			}
			else
			{
				// No invocation was needed. :)
				UpdateFitnessDisplay(sender, e);
				// This sleep adds a fixed pause of 20 ms per iteration when the evolver runs on
				// this control's thread.
				System.Threading.Thread.Sleep(20);
			}
		}

		/// <summary>
		/// This method is called by the evolver class to update the fitness 
		/// display labels on this GUI.
		/// </summary>
		/// <param name="sender">Obligatory event paramater</param>
		/// <param name="e">Obligaatory event paramater</param>
		public void UpdateFitnessDisplay(object sender, IterationCompleteEventArgs e)
		{
			// While the initial population is still being built, progress is shown as a fraction.
			// For example, 120 programs created with a population size of 500 shows "120/500"; at
			// 500 or more, only the count is shown.
			if (e.NumberOfProgramsCreated < Convert.ToInt32(PopulationSizeTextBox.Text))
			{
				CreatedPopulationSizeTextBox.Text = e.NumberOfProgramsCreated.ToString() + "/" + 
					PopulationSizeTextBox.Text;
			}
			else
			{
				CreatedPopulationSizeTextBox.Text = e.NumberOfProgramsCreated.ToString();
			}
			NumberOfIterationsTextBox.Text = e.Iteration.ToString();

			// Without a best program, all eight result boxes are cleared, including the two
			// averages.
			if (e.Program != null)
			{
				BestProgramFitnessTextBox.Text = e.Program.Fitness.ToString();
				BestProgramFoodNotCollectedTextBox.Text = e.Program.FoodLeft.ToString();
				BestProgramFoodNotDiscoveredTextBox.Text = e.Program.FoodNotFound.ToString();
				BestProgramWaterRemainingTextBox.Text = e.Program.WaterRemaining.ToString();
				BestProgramSizeTextBox.Text = e.Program.ProgramSize.ToString();
				BestProgramNumberOfTurnsTextBox.Text = e.Program.NumberOfTurns.ToString();
				AverageProgramFitnessTextBox.Text = e.AverageFitness.ToString();
				AverageProgramSizeTextBox.Text = e.AverageProgramSize.ToString();
			}
			else
			{
				BestProgramFitnessTextBox.Text = "";
				BestProgramFoodNotCollectedTextBox.Text = "";
				BestProgramFoodNotDiscoveredTextBox.Text = "";
				BestProgramWaterRemainingTextBox.Text = "";
				BestProgramSizeTextBox.Text = "";
				BestProgramNumberOfTurnsTextBox.Text = "";
				AverageProgramFitnessTextBox.Text = "";
				AverageProgramSizeTextBox.Text = "";
			}
		}

		/// <summary>
		/// This method is called when the app exits, and its sole purpose
		/// is to kill the Evolver in the event that it is still running.  This
		/// is crude, but it works.
		/// </summary>
		public void StopThreads()
		{
			if (evolver != null)
			{
				// Clearing Running and then dropping the reference means GetEvolvedProgram returns
				// null afterwards.
				evolver.Running = false;
				evolver = null;
			}
		}

		/// <summary>
		/// This method is called when the user clicks on the button to manually
		/// pause the Evolver.
		/// </summary>
		private void PauseResumeButton_Click(object sender, System.EventArgs e)
		{
			if (PauseResumeButton.Text.Equals("Pause Genetic Program"))
			{
				// Pausing only clears the Running flag on the current evolver. The evolver object
				// is kept so that resume can continue it.
				evolver.Running = false;
				PauseResumeButton.Text = "Resume Genetic Program";
				// Start is re-enabled as "Restart", and clicking it builds a fresh Evolver in
				// place of this one.
				StartGPButton.Enabled = true;
				StartGPButton.Text = "Restart Genetic Program";
			}
			else
			{
				StartGPButton.Enabled = false;
				PauseResumeButton.Enabled = true;
				PauseResumeButton.Text = "Pause Genetic Program";
				// Options are rebuilt before resuming, so values, checked instructions or a map
				// changed during the pause apply to the resumed run.
				SetupEvolver();
				// The same evolver continues on a new thread through ResumeSolution, not
				// EvolveSolution.
				new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(evolver.ResumeSolution)).Start();
			}
		}

		/// <summary>
		/// This method is called when the user selects a canned map to load.
		/// </summary>
		private void CannedMapComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Choosing the custom entry redraws the preview from the simulator tab's map through
			// AntForm.
			MapArea.DrawMap(GetSelectedMap(true));
		}

		/// <summary>
		/// This method is the final edit checker for the decimal
		/// fields on this tab.  Only the leave event is caught, 
		/// as this is OKish, given the nature of the program.
		/// </summary>
		private void TestField(TextBox textBox, int minValue, int maxValue)
		{
			// Starting at minValue means any parse failure other than overflow leaves the field at
			// its minimum. For example, "abc" in the population box becomes 10.
			int value = minValue;
			try
			{
				value = int.Parse(textBox.Text);

				// Parsed values are clamped into the range. For example, 20000 in the population
				// box becomes 10000, and 2 in the tournament box becomes 4.
				if (value < minValue)
				{
					value = minValue;
				}
				if (value > maxValue)
				{
					value = maxValue;
				}
			}
			catch (OverflowException)
			{
				// Text too large for an int is set to maxValue.
				value = maxValue;
			}
			catch (Exception)
			{
			}

			// The box is always rewritten, so it ends up holding a canonical integer string even
			// when the value was already in range.
			textBox.Text = value.ToString();
		}

		/// <summary>
		/// This method is called whenever the user changes a value on this tab.
		/// This method checks all of the paramaters format, then fixes it.
		/// If the value is bogus, it will be set to a reasonable value...  probably.
		/// </summary>
		private void OptionChanged(object sender, System.EventArgs e)
		{
			WarningLabel.Text = "";
			// Every field is checked whichever one was left, so after any Leave all numeric boxes
			// parse cleanly for GetOptions and UpdateFitnessDisplay.
			TestField(PopulationSizeTextBox, 10, 10000);
			TestField(MaximumProgramSizeTextBox, 3, 1000);
			TestField(PercentLeafNodeTextBox, 0, 100);
			// This second check of the same box runs after the first, so the effective upper bound
			// is 999.
			TestField(MaximumProgramSizeTextBox, 3, 999);
			TestField(TournamentSizeTextBox, 4, 500);
			TestField(PercentMutateTextBox, 0, 100);
			TestField(PercentGreedyMutateTextBox, 0, 100);
			TestField(RemainingFoodValueTextBox, 0, 1000000000);
			TestField(UndiscoveredFoodValueTextBox, 0, 1000000000);
            TestField(WaterRemainingValueTextBox, 0, 1000000000);
			TestField(ProgramComplexityValueTextBox, 0, 1000000000);
			TestField(ProgramComplexityGroupingTextBox, 1, 10000);
			TestField(SolutionSpeedValueTextBox, 0, 1000000000);
			TestField(NumberOfAntsTextBox, 1, 1000);
			TestField(PheromoneStrengthTextBox, 100, 1000);
			TestField(PheromoneSpreadSpeedTextBox, 0, 100);
			TestField(WaitForHelpPercentTextBox, 0, 100);
			TestField(NumberOfTurnsPerAntTextBox, 100, 10000);

			// The MaximumProgramSizeTextBox needs to be an odd number,
			// force it to be odd if it is not.
			int maxSize = int.Parse(MaximumProgramSizeTextBox.Text);
			// Even values are raised by one. For example, 100 becomes 101 and 998 becomes 999.
			// After the clamp above, the result stays between 3 and 999.
			if (maxSize % 2 == 0)
			{
				maxSize += 1;
				MaximumProgramSizeTextBox.Text = maxSize.ToString();
			}
		}

		/// <summary>
		/// All this emptry delegate is used for is to update the evolver fitness
		/// display on the GUI.
		/// </summary>
		public delegate void UpdateFitnessDisplayEventHandler(object sender, IterationCompleteEventArgs e);
	}
}
