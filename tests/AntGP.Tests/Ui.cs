using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The forms are driven from one test thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AntGP.Tests
{
	/// <summary>
	/// Reaches the controls and handlers of the program's own forms, as a user's clicks do.
	/// </summary>
	static class Ui
	{
		const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static T Get<T>(object owner, string field)
		{
			return (T)owner.GetType().GetField(field, All).GetValue(owner);
		}

		public static object Call(object owner, string method, params object[] args)
		{
			try
			{
				return owner.GetType().GetMethod(method, All).Invoke(owner, args);
			}
			catch (TargetInvocationException e)
			{
				throw e.InnerException;
			}
		}

		public static void Set(object owner, string field, object value)
		{
			owner.GetType().GetField(field, All).SetValue(owner, value);
		}

		/// <summary>
		/// Runs an evolver on this thread with the options that the tab sets up for Start, seeded,
		/// and stops it after the given number of crossover iterations with the whole population,
		/// then again after each resume. The tab holds the evolver as its own, as after Start.
		/// </summary>
		public static Evolver Evolve(AntEvolveProgramTab tab, int iterations)
		{
			Evolver evolver = new Evolver();
			Set(tab, "evolver", evolver);
			Call(tab, "SetupEvolver");
			evolver.Options.InitialPopulationSeed = 1;
			evolver.Options.InterpreterSeed = 2;
			evolver.IterationCompleted += (sender, e) =>
			{
				if (e.Iteration >= iterations && e.NumberOfProgramsCreated == evolver.Options.PopulationSize)
				{
					evolver.Running = false;
				}
			};
			evolver.EvolveSolution(null);
			return evolver;
		}

		/// <summary>
		/// An evolve tab with the smallest population, few ants and turns.
		/// </summary>
		public static AntEvolveProgramTab SmallEvolveTab(AntForm form)
		{
			AntEvolveProgramTab tab = Get<AntEvolveProgramTab>(form, "evolveTab");
			Get<TextBox>(tab, "PopulationSizeTextBox").Text = "10";
			Get<TextBox>(tab, "NumberOfAntsTextBox").Text = "3";
			Get<TextBox>(tab, "NumberOfTurnsPerAntTextBox").Text = "100";
			return tab;
		}

		public static void Click(object owner, string handler)
		{
			Call(owner, handler, null, EventArgs.Empty);
		}

		/// <summary>
		/// Handles the window's messages until done holds, so worker threads can invoke on it.
		/// </summary>
		public static void PumpUntil(Func<bool> done, int seconds = 120)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!done())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}
	}
}
