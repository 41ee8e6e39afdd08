namespace AntGP
{
	/// <summary>
	/// The arguments describing a completed iteration of the evolution.
	/// </summary>
	public class IterationCompleteEventArgs
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public IterationCompleteEventArgs()
		{
		}

		/// <summary>
		/// Constructs an iteration complete event with the options.
		/// </summary>
		public IterationCompleteEventArgs(Program program, long averageFitness, int averageProgramSize, int numberOfProgramsCreated, int iteration)
		{
			this.program = program;
			this.averageFitness = averageFitness;
			// The value passed in is an int but is stored and shown as a long.
			this.averageProgramSize = averageProgramSize;
			// The evolver passes the population size here, not a count of programs made in this
			// iteration.
			this.numberOfProgramsCreated = numberOfProgramsCreated;
			this.iteration = iteration;
		}

		/// <summary>
		/// The best program at this iteration.
		/// </summary>
		private Program program;
		public Program Program
		{
			get
			{
				return program;
			}
		}

		/// <summary>
		/// The average fitness of the programs in the population.
		/// </summary>
		private long averageFitness;
		public long AverageFitness
		{
			get
			{
				return averageFitness;
			}
		}

		/// <summary>
		/// The average program size of the programs in the population.
		/// </summary>
		private long averageProgramSize;
		public long AverageProgramSize
		{
			get
			{
				return averageProgramSize;
			}
		}

		/// <summary>
		/// The number of programs created for this iteration.
		/// </summary>
		private int numberOfProgramsCreated;
		public int NumberOfProgramsCreated
		{
			get
			{
				return numberOfProgramsCreated;
			}
		}

		/// <summary>
		/// The iteration number, that is, the number of iterations completed
		/// for the programs and their evolutions.
		/// </summary>
		private int iteration;
		public int Iteration
		{
			get
			{
				return iteration;
			}
		}
	}
}
