/*
 * Drives the evolver through the evolve tab's setup, using reflection helpers to read private
 * fields and call private methods. The tests cover the best-program bookkeeping, the cross-thread
 * report path, mutation, stopping and resizing, and the pure rules for tournament order and
 * fitness, where lower fitness is better.
 */
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AntGP.Tests
{
	/// <summary>
	/// Evolving, pausing and resuming, and the rules that choose the programs.
	/// </summary>
	public class EvolverTests
	{
		[Fact]
		public void EvolvingKeepsTheLowestFitnessAsBest()
		{
			using (AntForm form = new AntForm())
			{
				form.Show();
				AntEvolveProgramTab tab = Ui.SmallEvolveTab(form);
				// Waits for at least five iterations. The population of 10 comes from the small
				// tab settings.
				Evolver evolver = Ui.Evolve(tab, 5);
				Population population = Ui.Get<Population>(evolver, "population");

				Assert.Equal(10, population.Count);
				Assert.True(Ui.Get<int>(evolver, "iteration") >= 5);
				Assert.Contains(evolver.BestProgram, population);
				foreach (Program program in population)
				{
					Assert.True(evolver.BestProgram.Fitness <= program.Fitness);
				}
				Assert.Same(evolver.BestProgram, form.GetProgramFromEvolveTab());

				// A report from the evolver's own thread fills the boxes once, on the window's thread.
				TextBox iterations = Ui.Get<TextBox>(tab, "NumberOfIterationsTextBox");
				List<Thread> fillers = new List<Thread>();
				// The handler records which thread filled the box and then blanks it. Exactly one
				// entry, equal to the test thread, proves that the report was marshalled and
				// applied once.
				iterations.TextChanged += (sender, e) =>
				{
					if (iterations.Text == "77")
					{
						fillers.Add(Thread.CurrentThread);
						iterations.Text = "";
					}
				};
				Thread reporter = new Thread(() => tab.evolver_IterationCompleted(evolver, new IterationCompleteEventArgs(evolver.BestProgram, 1, 1, 10, 77)));
				reporter.Start();
				// The reporter's Invoke can only complete while this thread pumps messages, so
				// plain waiting here would deadlock.
				Ui.PumpUntil(() => !reporter.IsAlive);
				Assert.Equal(new List<Thread> { Thread.CurrentThread }, fillers);

				// A mutation changes the node that it picks, leaves included.
				evolver.Options.LeafInstructionSet = new List<Tokens.Instruction> { Tokens.Instruction.TurnRight };
				evolver.Options.PercentMutation = 100;
				evolver.Options.PercentGreedyMutation = 0;
				Program mutated = new Program("MoveForward; TurnLeft;");
				for (int i = 0; i < 20; i++)
				{
					evolver.Mutate(mutated, evolver.Options);
				}
				Assert.Contains(Tokens.Instruction.TurnRight, new[] { mutated.ProgramTree.Left.Instruction, mutated.ProgramTree.Right.Instruction });
			}
		}

		[Fact]
		public void AStopWhileThePopulationIsMadeEndsTheRun()
		{
			using (AntForm form = new AntForm())
			{
				AntEvolveProgramTab tab = Ui.SmallEvolveTab(form);
				Ui.Get<TextBox>(tab, "PopulationSizeTextBox").Text = "11";
				Evolver evolver = new Evolver();
				Ui.Set(tab, "evolver", evolver);
				Ui.Call(tab, "SetupEvolver");
				// Pause or close during the last program's test; a run that carries on is stopped
				// at its first crossover report, so the test ends either way.
				evolver.IterationCompleted += (sender, e) =>
				{
					// With a population of 11, ten programs created means the last one is being
					// tested. The iteration check is only a backstop for a run that keeps going.
					if (e.NumberOfProgramsCreated == 10 || e.Iteration > 0)
					{
						evolver.Running = false;
					}
				};
				evolver.EvolveSolution(null);

				// An iteration count of 0 shows that the stop ended the run before any crossover
				// round.
				Assert.Equal(0, Ui.Get<int>(evolver, "iteration"));
			}
		}

		[Fact]
		public void ResumingResizesThePopulation()
		{
			using (AntForm form = new AntForm())
			{
				AntEvolveProgramTab tab = Ui.SmallEvolveTab(form);
				Evolver evolver = Ui.Evolve(tab, 1);
				Population population = Ui.Get<Population>(evolver, "population");
				TextBox populationSize = Ui.Get<TextBox>(tab, "PopulationSizeTextBox");

				// Resume sets the evolver up again from the tab, as the button does.
				populationSize.Text = "25";
				// ResumeSolution works from the options that SetupEvolver copies out of the tab,
				// so changing the text box alone would not resize the population.
				Ui.Call(tab, "SetupEvolver");
				evolver.ResumeSolution(null);
				Assert.Equal(25, population.Count);

				populationSize.Text = "12";
				Ui.Call(tab, "SetupEvolver");
				evolver.ResumeSolution(null);
				Assert.Equal(12, population.Count);
				Assert.Contains(evolver.BestProgram, population);
			}
		}

		[Fact]
		public void TheTournamentPutsTheBestFirstAndTiesToTheShorter()
		{
			Population population = new Population();
			Program worst = new Program("MoveForward;");
			Program longTie = new Program("MoveForward; TurnLeft;");
			Program shortTie = new Program("TurnLeft;");
			Program best = new Program("NoOp;");
			worst.Fitness = 50;
			longTie.Fitness = 20;
			shortTie.Fitness = 20;
			best.Fitness = 30;
			population.AddRange(new[] { worst, longTie, shortTie, best });
			population.BestProgram = best;
			GeneticProgramOptions options = new GeneticProgramOptions();
			options.TournamentSize = 4;

			// The population's BestProgram comes first even though its fitness of 30 is worse than
			// the ties at 20. After that the order is ascending fitness, with the one-node
			// shortTie ahead of longTie.
			Assert.Equal(new List<Program> { best, shortTie, longTie, worst }, population.SelectTournament(options));
		}

		[Fact]
		public void FitnessWeighsWhatIsLeftUndone()
		{
			GeneticProgramOptions options = new GeneticProgramOptions();
			options.FitnessRemainingFood = 1000;
			options.FitnessUndiscoveredFood = 100;
			options.FitnessWaterRemaining = 10;
			options.FitnessNumberOfTurns = 40;
			options.FitnessProgramComplexity = 7;
			// Complexity counts in whole groups: 23 nodes give 23 / 10 = 2 groups and cost 14
			// points, the same as any size from 20 to 29.
			options.FitnessProgramComplexityGrouping = 10;

			// 2000 + 100 + 30 + 250 * 40 / 100 + (23 / 10) * 7
			Assert.Equal(2244, Program.DetermineFitness(options, 2, 1, 3, 250, 23));
		}
	}
}
