/*
 * Lets the user paint, open or borrow a map and watch a program run on it turn by turn. All map
 * actions work on the single map field and then redraw it. Mouse clicks and Clear change that map
 * in place, while Open and the evolve-tab button replace it with a new object. Run builds a fresh
 * Interpreter from the evolve tab's options, this map and the program tab's program, and starts it
 * on its own thread. Each finished turn comes back through interpreter_TurnCompleted, which hands
 * the drawing to the UI thread and then sleeps on the interpreter's thread. Run stays disabled
 * until a turn reports Complete.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace AntGP
{
	/// <summary>
	/// This class encapsulates the components making up the GUI tab
	/// for making a map by hand and running a program on it.
	/// </summary>
	public class AntSimulatorTab : System.Windows.Forms.UserControl
	{
		private AntGP.SimulatorControl SimulatorArea;
		private System.Windows.Forms.GroupBox MapGroup;
		private System.Windows.Forms.Label MapItemLabel;
		private System.Windows.Forms.ComboBox MapItemComboBox;
		private System.Windows.Forms.Button UseEvolveMapButton;
		private System.Windows.Forms.Button OpenMapButton;
		private System.Windows.Forms.Button ClearMapButton;
		private System.Windows.Forms.GroupBox RunGroup;
		private System.Windows.Forms.Label RefreshSpeedLabel;
		private System.Windows.Forms.TrackBar RefreshSpeedTrackBar;
		private System.Windows.Forms.Button RunButton;
		private System.Windows.Forms.Button StopButton;
		private System.Windows.Forms.GroupBox ResultGroup;
		private System.Windows.Forms.Label TurnLabel;
		private System.Windows.Forms.TextBox TurnTextBox;
		private System.Windows.Forms.Label AverageAntMovementLabel;
		private System.Windows.Forms.TextBox AverageAntMovementTextBox;
		private System.Windows.Forms.Label ProgramSizeLabel;
		private System.Windows.Forms.TextBox ProgramSizeTextBox;
		private System.Windows.Forms.Label FoodNotCollectedLabel;
		private System.Windows.Forms.TextBox FoodNotCollectedTextBox;
		private System.Windows.Forms.Label FoodNotLocatedLabel;
		private System.Windows.Forms.TextBox FoodNotLocatedTextBox;
		private System.Windows.Forms.Label WaterRemainingLabel;
		private System.Windows.Forms.TextBox WaterRemainingTextBox;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// The map the user makes on this tab.  The evolve tab can evolve on it
		// through the "Use Custom Map from Tab3" choice.
		private Map map = new Map();

		// The interpreter of the current run, null before the first run.
		private Interpreter interpreter;

		// This link to the main form is used to reach the other tabs, for the
		// program to run, the options, and the evolve tab's map.
		private AntForm antForm;

		public AntSimulatorTab()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Index 0 is "Nothing", so the combo text that the click handler parses is never
			// empty, and the default brush erases.
			MapItemComboBox.SelectedIndex = 0;
			SimulatorArea.DrawMap(map);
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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SimulatorArea = new AntGP.SimulatorControl();
			this.MapGroup = new System.Windows.Forms.GroupBox();
			this.MapItemLabel = new System.Windows.Forms.Label();
			this.MapItemComboBox = new System.Windows.Forms.ComboBox();
			this.UseEvolveMapButton = new System.Windows.Forms.Button();
			this.OpenMapButton = new System.Windows.Forms.Button();
			this.ClearMapButton = new System.Windows.Forms.Button();
			this.RunGroup = new System.Windows.Forms.GroupBox();
			this.RefreshSpeedLabel = new System.Windows.Forms.Label();
			this.RefreshSpeedTrackBar = new System.Windows.Forms.TrackBar();
			this.RunButton = new System.Windows.Forms.Button();
			this.StopButton = new System.Windows.Forms.Button();
			this.ResultGroup = new System.Windows.Forms.GroupBox();
			this.TurnLabel = new System.Windows.Forms.Label();
			this.TurnTextBox = new System.Windows.Forms.TextBox();
			this.AverageAntMovementLabel = new System.Windows.Forms.Label();
			this.AverageAntMovementTextBox = new System.Windows.Forms.TextBox();
			this.ProgramSizeLabel = new System.Windows.Forms.Label();
			this.ProgramSizeTextBox = new System.Windows.Forms.TextBox();
			this.FoodNotCollectedLabel = new System.Windows.Forms.Label();
			this.FoodNotCollectedTextBox = new System.Windows.Forms.TextBox();
			this.FoodNotLocatedLabel = new System.Windows.Forms.Label();
			this.FoodNotLocatedTextBox = new System.Windows.Forms.TextBox();
			this.WaterRemainingLabel = new System.Windows.Forms.Label();
			this.WaterRemainingTextBox = new System.Windows.Forms.TextBox();
			this.MapGroup.SuspendLayout();
			this.RunGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.RefreshSpeedTrackBar)).BeginInit();
			this.ResultGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// SimulatorArea
			// 
			this.SimulatorArea.BackColor = System.Drawing.Color.White;
			this.SimulatorArea.Location = new System.Drawing.Point(8, 8);
			this.SimulatorArea.Name = "SimulatorArea";
			this.SimulatorArea.Size = new System.Drawing.Size(600, 600);
			this.SimulatorArea.TabIndex = 0;
			this.SimulatorArea.MouseClick += new System.Windows.Forms.MouseEventHandler(this.SimulatorArea_MouseClick);
			// 
			// MapGroup
			// 
			this.MapGroup.Controls.Add(this.MapItemLabel);
			this.MapGroup.Controls.Add(this.MapItemComboBox);
			this.MapGroup.Controls.Add(this.UseEvolveMapButton);
			this.MapGroup.Controls.Add(this.OpenMapButton);
			this.MapGroup.Controls.Add(this.ClearMapButton);
			this.MapGroup.Location = new System.Drawing.Point(616, 4);
			this.MapGroup.Name = "MapGroup";
			this.MapGroup.Size = new System.Drawing.Size(180, 178);
			this.MapGroup.TabIndex = 1;
			this.MapGroup.TabStop = false;
			this.MapGroup.Text = "Make a Map";
			// 
			// MapItemLabel
			// 
			this.MapItemLabel.Location = new System.Drawing.Point(8, 20);
			this.MapItemLabel.Name = "MapItemLabel";
			this.MapItemLabel.Size = new System.Drawing.Size(164, 16);
			this.MapItemLabel.TabIndex = 0;
			this.MapItemLabel.Text = "Item to paint on the map";
			// 
			// MapItemComboBox
			// 
			this.MapItemComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.MapItemComboBox.Items.AddRange(new object[] {
				"Nothing",
				"Obstacle",
				"Water",
				"Nest",
				"Tree",
				"Food1",
				"Food2",
				"Food3",
				"Food4",
				"Food5",
				"Food6",
				"Food7",
				"Food8",
				"Food9"});
			this.MapItemComboBox.Location = new System.Drawing.Point(8, 36);
			this.MapItemComboBox.Name = "MapItemComboBox";
			this.MapItemComboBox.Size = new System.Drawing.Size(164, 22);
			this.MapItemComboBox.TabIndex = 1;
			// 
			// UseEvolveMapButton
			// 
			this.UseEvolveMapButton.BackColor = System.Drawing.Color.WhiteSmoke;
			this.UseEvolveMapButton.Location = new System.Drawing.Point(8, 66);
			this.UseEvolveMapButton.Name = "UseEvolveMapButton";
			this.UseEvolveMapButton.Size = new System.Drawing.Size(164, 32);
			this.UseEvolveMapButton.TabIndex = 2;
			this.UseEvolveMapButton.Text = "Use Map from Evolve Tab";
			this.UseEvolveMapButton.UseVisualStyleBackColor = false;
			this.UseEvolveMapButton.Click += new System.EventHandler(this.UseEvolveMapButton_Click);
			// 
			// OpenMapButton
			// 
			this.OpenMapButton.BackColor = System.Drawing.Color.WhiteSmoke;
			this.OpenMapButton.Location = new System.Drawing.Point(8, 104);
			this.OpenMapButton.Name = "OpenMapButton";
			this.OpenMapButton.Size = new System.Drawing.Size(164, 32);
			this.OpenMapButton.TabIndex = 3;
			this.OpenMapButton.Text = "Open Map File";
			this.OpenMapButton.UseVisualStyleBackColor = false;
			this.OpenMapButton.Click += new System.EventHandler(this.OpenMapButton_Click);
			// 
			// ClearMapButton
			// 
			this.ClearMapButton.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClearMapButton.Location = new System.Drawing.Point(8, 142);
			this.ClearMapButton.Name = "ClearMapButton";
			this.ClearMapButton.Size = new System.Drawing.Size(164, 28);
			this.ClearMapButton.TabIndex = 4;
			this.ClearMapButton.Text = "Clear Map";
			this.ClearMapButton.UseVisualStyleBackColor = false;
			this.ClearMapButton.Click += new System.EventHandler(this.ClearMapButton_Click);
			// 
			// RunGroup
			// 
			this.RunGroup.Controls.Add(this.RefreshSpeedLabel);
			this.RunGroup.Controls.Add(this.RefreshSpeedTrackBar);
			this.RunGroup.Controls.Add(this.RunButton);
			this.RunGroup.Controls.Add(this.StopButton);
			this.RunGroup.Location = new System.Drawing.Point(616, 188);
			this.RunGroup.Name = "RunGroup";
			this.RunGroup.Size = new System.Drawing.Size(180, 156);
			this.RunGroup.TabIndex = 2;
			this.RunGroup.TabStop = false;
			this.RunGroup.Text = "Run a Program";
			// 
			// RefreshSpeedLabel
			// 
			this.RefreshSpeedLabel.Location = new System.Drawing.Point(8, 20);
			this.RefreshSpeedLabel.Name = "RefreshSpeedLabel";
			this.RefreshSpeedLabel.Size = new System.Drawing.Size(164, 16);
			this.RefreshSpeedLabel.TabIndex = 0;
			this.RefreshSpeedLabel.Text = "Pause between Turns";
			// 
			// RefreshSpeedTrackBar
			// 
			this.RefreshSpeedTrackBar.LargeChange = 100;
			this.RefreshSpeedTrackBar.Location = new System.Drawing.Point(8, 36);
			this.RefreshSpeedTrackBar.Maximum = 500;
			this.RefreshSpeedTrackBar.Name = "RefreshSpeedTrackBar";
			this.RefreshSpeedTrackBar.Size = new System.Drawing.Size(164, 45);
			this.RefreshSpeedTrackBar.SmallChange = 10;
			this.RefreshSpeedTrackBar.TabIndex = 1;
			this.RefreshSpeedTrackBar.TickFrequency = 50;
			this.RefreshSpeedTrackBar.Value = 50;
			// 
			// RunButton
			// 
			this.RunButton.BackColor = System.Drawing.Color.WhiteSmoke;
			this.RunButton.Location = new System.Drawing.Point(8, 84);
			this.RunButton.Name = "RunButton";
			this.RunButton.Size = new System.Drawing.Size(164, 28);
			this.RunButton.TabIndex = 2;
			this.RunButton.Text = "Run Program";
			this.RunButton.UseVisualStyleBackColor = false;
			this.RunButton.Click += new System.EventHandler(this.RunButton_Click);
			// 
			// StopButton
			// 
			this.StopButton.BackColor = System.Drawing.Color.WhiteSmoke;
			this.StopButton.Location = new System.Drawing.Point(8, 118);
			this.StopButton.Name = "StopButton";
			this.StopButton.Size = new System.Drawing.Size(164, 28);
			this.StopButton.TabIndex = 3;
			this.StopButton.Text = "Stop Program";
			this.StopButton.UseVisualStyleBackColor = false;
			this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
			// 
			// ResultGroup
			// 
			this.ResultGroup.Controls.Add(this.TurnLabel);
			this.ResultGroup.Controls.Add(this.TurnTextBox);
			this.ResultGroup.Controls.Add(this.AverageAntMovementLabel);
			this.ResultGroup.Controls.Add(this.AverageAntMovementTextBox);
			this.ResultGroup.Controls.Add(this.ProgramSizeLabel);
			this.ResultGroup.Controls.Add(this.ProgramSizeTextBox);
			this.ResultGroup.Controls.Add(this.FoodNotCollectedLabel);
			this.ResultGroup.Controls.Add(this.FoodNotCollectedTextBox);
			this.ResultGroup.Controls.Add(this.FoodNotLocatedLabel);
			this.ResultGroup.Controls.Add(this.FoodNotLocatedTextBox);
			this.ResultGroup.Controls.Add(this.WaterRemainingLabel);
			this.ResultGroup.Controls.Add(this.WaterRemainingTextBox);
			this.ResultGroup.Location = new System.Drawing.Point(616, 350);
			this.ResultGroup.Name = "ResultGroup";
			this.ResultGroup.Size = new System.Drawing.Size(180, 258);
			this.ResultGroup.TabIndex = 3;
			this.ResultGroup.TabStop = false;
			this.ResultGroup.Text = "Simulation Results";
			// 
			// TurnLabel
			// 
			this.TurnLabel.Location = new System.Drawing.Point(8, 20);
			this.TurnLabel.Name = "TurnLabel";
			this.TurnLabel.Size = new System.Drawing.Size(164, 16);
			this.TurnLabel.TabIndex = 0;
			this.TurnLabel.Text = "Turn";
			// 
			// TurnTextBox
			// 
			this.TurnTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.TurnTextBox.Location = new System.Drawing.Point(8, 36);
			this.TurnTextBox.Name = "TurnTextBox";
			this.TurnTextBox.ReadOnly = true;
			this.TurnTextBox.Size = new System.Drawing.Size(164, 22);
			this.TurnTextBox.TabIndex = 0;
			this.TurnTextBox.TabStop = false;
			// 
			// AverageAntMovementLabel
			// 
			this.AverageAntMovementLabel.Location = new System.Drawing.Point(8, 58);
			this.AverageAntMovementLabel.Name = "AverageAntMovementLabel";
			this.AverageAntMovementLabel.Size = new System.Drawing.Size(164, 16);
			this.AverageAntMovementLabel.TabIndex = 0;
			this.AverageAntMovementLabel.Text = "Average Ant Movement";
			// 
			// AverageAntMovementTextBox
			// 
			this.AverageAntMovementTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.AverageAntMovementTextBox.Location = new System.Drawing.Point(8, 74);
			this.AverageAntMovementTextBox.Name = "AverageAntMovementTextBox";
			this.AverageAntMovementTextBox.ReadOnly = true;
			this.AverageAntMovementTextBox.Size = new System.Drawing.Size(164, 22);
			this.AverageAntMovementTextBox.TabIndex = 0;
			this.AverageAntMovementTextBox.TabStop = false;
			// 
			// ProgramSizeLabel
			// 
			this.ProgramSizeLabel.Location = new System.Drawing.Point(8, 96);
			this.ProgramSizeLabel.Name = "ProgramSizeLabel";
			this.ProgramSizeLabel.Size = new System.Drawing.Size(164, 16);
			this.ProgramSizeLabel.TabIndex = 0;
			this.ProgramSizeLabel.Text = "Program Size";
			// 
			// ProgramSizeTextBox
			// 
			this.ProgramSizeTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.ProgramSizeTextBox.Location = new System.Drawing.Point(8, 112);
			this.ProgramSizeTextBox.Name = "ProgramSizeTextBox";
			this.ProgramSizeTextBox.ReadOnly = true;
			this.ProgramSizeTextBox.Size = new System.Drawing.Size(164, 22);
			this.ProgramSizeTextBox.TabIndex = 0;
			this.ProgramSizeTextBox.TabStop = false;
			// 
			// FoodNotCollectedLabel
			// 
			this.FoodNotCollectedLabel.Location = new System.Drawing.Point(8, 134);
			this.FoodNotCollectedLabel.Name = "FoodNotCollectedLabel";
			this.FoodNotCollectedLabel.Size = new System.Drawing.Size(164, 16);
			this.FoodNotCollectedLabel.TabIndex = 0;
			this.FoodNotCollectedLabel.Text = "Food Not Collected";
			// 
			// FoodNotCollectedTextBox
			// 
			this.FoodNotCollectedTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.FoodNotCollectedTextBox.Location = new System.Drawing.Point(8, 150);
			this.FoodNotCollectedTextBox.Name = "FoodNotCollectedTextBox";
			this.FoodNotCollectedTextBox.ReadOnly = true;
			this.FoodNotCollectedTextBox.Size = new System.Drawing.Size(164, 22);
			this.FoodNotCollectedTextBox.TabIndex = 0;
			this.FoodNotCollectedTextBox.TabStop = false;
			// 
			// FoodNotLocatedLabel
			// 
			this.FoodNotLocatedLabel.Location = new System.Drawing.Point(8, 172);
			this.FoodNotLocatedLabel.Name = "FoodNotLocatedLabel";
			this.FoodNotLocatedLabel.Size = new System.Drawing.Size(164, 16);
			this.FoodNotLocatedLabel.TabIndex = 0;
			this.FoodNotLocatedLabel.Text = "Food Not Located";
			// 
			// FoodNotLocatedTextBox
			// 
			this.FoodNotLocatedTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.FoodNotLocatedTextBox.Location = new System.Drawing.Point(8, 188);
			this.FoodNotLocatedTextBox.Name = "FoodNotLocatedTextBox";
			this.FoodNotLocatedTextBox.ReadOnly = true;
			this.FoodNotLocatedTextBox.Size = new System.Drawing.Size(164, 22);
			this.FoodNotLocatedTextBox.TabIndex = 0;
			this.FoodNotLocatedTextBox.TabStop = false;
			// 
			// WaterRemainingLabel
			// 
			this.WaterRemainingLabel.Location = new System.Drawing.Point(8, 210);
			this.WaterRemainingLabel.Name = "WaterRemainingLabel";
			this.WaterRemainingLabel.Size = new System.Drawing.Size(164, 16);
			this.WaterRemainingLabel.TabIndex = 0;
			this.WaterRemainingLabel.Text = "Water Remaining";
			// 
			// WaterRemainingTextBox
			// 
			this.WaterRemainingTextBox.BackColor = System.Drawing.Color.Gainsboro;
			this.WaterRemainingTextBox.Location = new System.Drawing.Point(8, 226);
			this.WaterRemainingTextBox.Name = "WaterRemainingTextBox";
			this.WaterRemainingTextBox.ReadOnly = true;
			this.WaterRemainingTextBox.Size = new System.Drawing.Size(164, 22);
			this.WaterRemainingTextBox.TabIndex = 0;
			this.WaterRemainingTextBox.TabStop = false;
			// 
			// AntSimulatorTab
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.ResultGroup);
			this.Controls.Add(this.RunGroup);
			this.Controls.Add(this.MapGroup);
			this.Controls.Add(this.SimulatorArea);
			this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "AntSimulatorTab";
			this.Size = new System.Drawing.Size(800, 616);
			this.MapGroup.ResumeLayout(false);
			this.RunGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.RefreshSpeedTrackBar)).EndInit();
			this.ResultGroup.ResumeLayout(false);
			this.ResultGroup.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Provides a link to the master form.  This is used to communicate
		/// with the other tabs.
		/// </summary>
		public AntForm AntForm
		{
			get
			{
				return antForm;
			}
			// Must be set before Use Map from Evolve Tab or Run is clicked, since both handlers
			// call through it with no null check.
			set
			{
				antForm = value;
			}
		}

		/// <summary>
		/// Returns the map made on this tab.
		/// </summary>
		public Map GetMap()
		{
			// Hands out the live object rather than a copy, so a caller sees later clicks and
			// clears, but not a map that Open or the evolve-tab button puts in its place.
			return map;
		}

		/// <summary>
		/// Stops a run that is still going, for instance when the app exits.
		/// </summary>
		public void StopThreads()
		{
			if (interpreter != null)
			{
				// Only clears the flag and does not wait for the run's thread.
				interpreter.Running = false;
			}
		}

		/// <summary>
		/// Puts the chosen item on the cell under the mouse.
		/// </summary>
		private void SimulatorArea_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Scales pixels to cells, multiplying before the integer division. For a map 30 cells
			// wide in the 600-pixel area, a click at x = 599 gives 599 * 30 / 600 = 29, the last
			// column, and x = 19 gives 0.
			Point cell = new Point(e.X * map.MapSize.Width / SimulatorArea.Width, e.Y * map.MapSize.Height / SimulatorArea.Height);
			// The combo entries must match MapItem.Item member names exactly, because Enum.Parse
			// throws on any other text.
			map.AddItem(cell, (MapItem.Item)Enum.Parse(typeof(MapItem.Item), MapItemComboBox.Text));
			SimulatorArea.DrawMap(map);
		}

		private void UseEvolveMapButton_Click(object sender, System.EventArgs e)
		{
			map = AntForm.GetMapFromEvolveTab();
			SimulatorArea.DrawMap(map);
		}

		private void OpenMapButton_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				map = new Map(openFileDialog.FileName);
				SimulatorArea.DrawMap(map);
			}
		}

		private void ClearMapButton_Click(object sender, System.EventArgs e)
		{
			// Clears in place, unlike Open and the evolve-tab button, so anyone already holding
			// this map object sees it cleared.
			map.ClearMap();
			SimulatorArea.DrawMap(map);
		}

		/// <summary>
		/// Runs the program shown on the program tab, with the evolve tab's
		/// options, on this tab's map in a seperate thread.
		/// </summary>
		private void RunButton_Click(object sender, System.EventArgs e)
		{
			GeneticProgramOptions options = AntForm.GetOptionsFromEvolveTab();
			// Overrides whatever map the evolve tab chose, so the run always uses the map shown
			// here.
			options.Map = map;

			interpreter = new Interpreter();
			interpreter.Options = options;
			interpreter.Program = AntForm.GetProgramFromProgramTab();
			// A new interpreter per run means handlers never pile up on one object across runs.
			interpreter.TurnCompleted += new Interpreter.TurnCompletedEventHandler(this.interpreter_TurnCompleted);

			// Run is enabled again by the last turn's event.
			RunButton.Enabled = false;
			// Start() passes null to ExecuteProgram. IsBackground is left false, so the process
			// does not exit while this thread runs, which is why StopThreads is called on exit.
			new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(interpreter.ExecuteProgram)).Start();
		}

		private void StopButton_Click(object sender, System.EventArgs e)
		{
			StopThreads();
		}

		/// <summary>
		/// This method is called by the interpreter after each turn.  The display
		/// is updated on the UI thread, then the interpreter's thread waits the
		/// refresh speed before the next turn.
		/// </summary>
		public void interpreter_TurnCompleted(object sender, TurnCompleteEventArgs e)
		{
			try
			{
				// Invoke blocks this thread until UpdateSimulationDisplay finishes, so the
				// RefreshSpeed it writes into e is already in place when Sleep reads it.
				this.Invoke(new Interpreter.TurnCompletedEventHandler(this.UpdateSimulationDisplay), new object[]{sender, e});
			}
			catch (Exception)
			{
				// The control may already be disposed when the app exits.
			}
			// The pause happens on the interpreter's thread, not the UI thread, so the window
			// stays responsive. The track bar allows 0 to 500 milliseconds.
			System.Threading.Thread.Sleep(e.RefreshSpeed);
		}

		/// <summary>
		/// Draws the map with the ants and shows the results of the turn.
		/// </summary>
		public void UpdateSimulationDisplay(object sender, TurnCompleteEventArgs e)
		{
			// The slider is read on every turn, so moving it changes the pace in the middle of a
			// run.
			e.RefreshSpeed = RefreshSpeedTrackBar.Value;
			SimulatorArea.DrawMap(e.Map, e.Ants);
			TurnTextBox.Text = e.Turn.ToString();
			AverageAntMovementTextBox.Text = e.AverageAntMovement.ToString();
			ProgramSizeTextBox.Text = e.NumberOfNodes.ToString();
			FoodNotCollectedTextBox.Text = e.FoodNotCollected.ToString();
			FoodNotLocatedTextBox.Text = e.FoodNotLocated.ToString();
			WaterRemainingTextBox.Text = e.WaterRemaining.ToString();
			if (e.Complete)
			{
				RunButton.Enabled = true;
			}
		}
	}
}
