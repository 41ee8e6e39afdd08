using System.Windows.Forms;
using Xunit;

namespace AntGP.Tests
{
	/// <summary>
	/// Running the program tab's program on the third tab's map.
	/// </summary>
	public class SimulatorTabTests
	{
		[Fact]
		public void RunsTheProgramTabsProgramTurnByTurnAndStops()
		{
			AntForm form = new AntForm();
			form.Show();
			AntSimulatorTab tab = Ui.Get<AntSimulatorTab>(form, "simulatorTab");
			Button run = Ui.Get<Button>(tab, "RunButton");
			TextBox turn = Ui.Get<TextBox>(tab, "TurnTextBox");
			TextBox foodNotCollected = Ui.Get<TextBox>(tab, "FoodNotCollectedTextBox");
			AntProgramTab programTab = Ui.Get<AntProgramTab>(form, "programTab");
			Ui.Get<ComboBox>(programTab, "LoadSolutionComboBox").SelectedItem = "Simple Light Grouped Food Solution";
			Ui.Click(tab, "UseEvolveMapButton_Click");
			TrackBar refreshSpeed = Ui.Get<TrackBar>(tab, "RefreshSpeedTrackBar");
			refreshSpeed.Value = 20;
			// The ants move at random; with the field's most turns the last food is home long
			// before the turns run out.
			Ui.Get<TextBox>(Ui.Get<AntEvolveProgramTab>(form, "evolveTab"), "NumberOfTurnsPerAntTextBox").Text = "10000";

			Ui.Click(tab, "RunButton_Click");
			Assert.False(run.Enabled);
			Ui.PumpUntil(() => turn.Text.Length > 0 && int.Parse(turn.Text) >= 3);
			Ui.Click(tab, "StopButton_Click");
			Ui.PumpUntil(() => run.Enabled);
			// Unstopped, the run would go on for hundreds of turns.
			Assert.InRange(int.Parse(turn.Text), 3, 99);

			refreshSpeed.Value = 0;
			Ui.Click(tab, "RunButton_Click");
			Ui.PumpUntil(() => run.Enabled, 600);
			Assert.Equal("0", foodNotCollected.Text);
			Assert.Equal("11", Ui.Get<TextBox>(tab, "ProgramSizeTextBox").Text);
			Assert.InRange(int.Parse(turn.Text), 10, 9999);
			form.Close();
		}
	}
}
