/*
 * Builds the real main form or evolve tab and checks the startup tab layout and shutdown. It also
 * checks how option fields are clamped on leave and how the evolve tab's map choice resolves.
 * Private members are reached by name through the Ui helpers.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace AntGP.Tests
{
	/// <summary>
	/// Starting and closing the program, and the evolve tab's options and map choice.
	/// </summary>
	public class FormTests
	{
		[Fact]
		public void StartsWithThreeTabs()
		{
			using (AntForm form = new AntForm())
			{
				TabControl tabs = Ui.Get<TabControl>(form, "AntTabControl");

				Assert.Equal(3, tabs.TabPages.Count);
				Assert.IsType<AntEvolveProgramTab>(tabs.TabPages[0].Controls[0]);
				Assert.IsType<AntProgramTab>(tabs.TabPages[1].Controls[0]);
				// The third page hosts the simulator tab, which is the tab that the custom-map
				// choice reads from.
				Assert.IsType<AntSimulatorTab>(tabs.TabPages[2].Controls[0]);
				Assert.Equal("Test your program solution on a map", tabs.TabPages[2].Text);
			}
		}

		[Fact]
		public void ClosingStopsTheEvolverAndTheSimulation()
		{
			AntForm form = new AntForm();
			form.Show();
			AntEvolveProgramTab evolveTab = Ui.SmallEvolveTab(form);
			AntSimulatorTab simulatorTab = Ui.Get<AntSimulatorTab>(form, "simulatorTab");

			Ui.Click(evolveTab, "StartGPButton_Click");
			Ui.Click(simulatorTab, "UseEvolveMapButton_Click");
			Ui.Click(simulatorTab, "RunButton_Click");
			Evolver evolver = Ui.Get<Evolver>(evolveTab, "evolver");
			Interpreter interpreter = Ui.Get<Interpreter>(simulatorTab, "interpreter");
			// Closing is tested only once both background runs have really started, or the asserts
			// below would pass trivially.
			Ui.PumpUntil(() => evolver.Running && interpreter.Running);

			form.Close();

			// Closing the form stops both runs and clears the evolve tab's program.
			Assert.False(evolver.Running);
			Assert.False(interpreter.Running);
			Assert.Null(form.GetProgramFromEvolveTab());
		}

		[Fact]
		public void LeavingAFieldPutsItsValueInRange()
		{
			using (AntEvolveProgramTab tab = new AntEvolveProgramTab())
			{
				Ui.Get<TextBox>(tab, "PopulationSizeTextBox").Text = "many";
				Ui.Get<TextBox>(tab, "TournamentSizeTextBox").Text = "99999999999";
				Ui.Get<TextBox>(tab, "NumberOfAntsTextBox").Text = "0";
				Ui.Get<TextBox>(tab, "MaximumProgramSizeTextBox").Text = "1200";
				Ui.Get<TextBox>(tab, "ProgramComplexityGroupingTextBox").Text = "0";
				TextBox water = Ui.Get<TextBox>(tab, "WaterRemainingValueTextBox");
				water.Text = "abc";

				// Leaving one field puts every field in range. "many" becomes 10, the oversized
				// tournament becomes 500, zero ants becomes 1, 1200 becomes 999 and "abc" becomes
				// 0.
				Ui.Call(water, "OnLeave", EventArgs.Empty);

				GeneticProgramOptions options = tab.GetOptions();
				Assert.Equal(0, options.FitnessWaterRemaining);
				Assert.Equal(10, options.PopulationSize);
				Assert.Equal(500, options.TournamentSize);
				Assert.Equal(1, options.NumberOfAnts);
				Assert.Equal(999, options.MaximumProgramSize);
				Ui.Get<TextBox>(tab, "MaximumProgramSizeTextBox").Text = "40";
				Ui.Click(tab, "OptionChanged");
				// OptionChanged raises an even size of 40 to 41.
				Assert.Equal("41", Ui.Get<TextBox>(tab, "MaximumProgramSizeTextBox").Text);
				// A grouping of 0 would divide by zero in every fitness of the run.
				Assert.Equal(1, tab.GetOptions().FitnessProgramComplexityGrouping);
			}
		}

		[Fact]
		public void TheMapChoiceGivesACannedMapOrTheThirdTabsMap()
		{
			using (AntForm form = new AntForm())
			{
				AntEvolveProgramTab evolveTab = Ui.Get<AntEvolveProgramTab>(form, "evolveTab");
				ComboBox maps = Ui.Get<ComboBox>(evolveTab, "CannedMapComboBox");

				maps.SelectedItem = "Seven Food(6) Pieces";
				Map map = form.GetMapFromEvolveTab();
				// The canned map sets its own nest and holds seven Food6 pieces, one of them at
				// (25,25).
				Assert.Equal(new System.Drawing.Point(10, 15), map.NestLocation);
				Assert.Equal(7, map.FoodNotCollected());
				Assert.Equal(MapItem.Item.Food6, map.ItemAtLocation(new System.Drawing.Point(25, 25)));

				// The preview and a run take the custom map; GetMap, which never reaches the
				// other tabs, keeps the three piles.
				maps.SelectedItem = "Use Custom Map from Tab3";
				// Assert.Same shows that the custom choice returns the simulator tab's map object
				// itself, not a copy.
				Assert.Same(form.GetMapFromSimulatorTab(), Ui.Call(evolveTab, "GetSelectedMap", true));
				Assert.Equal(new System.Drawing.Point(5, 5), form.GetMapFromEvolveTab().NestLocation);
			}
		}
	}
}
