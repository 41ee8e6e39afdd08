/*
 * Holds Programs and tracks the one with the lowest fitness, which counts as best throughout.
 * Programs are scored through EvaluateFitness, the best is kept by TestNewProgram or rebuilt by
 * FindBestProgram, and SelectTournament uses that best inside ProgramComparer to order a random,
 * distinct draw of contestants.
 */
using System;
using System.Collections.Generic;

namespace AntGP {
    class Population : List<Program> {
        private Program bestProgram;

        public Population() {
        }

        public Program BestProgram {
            get { return bestProgram;  }
            set { bestProgram = value; }
        }

        /// <summary>
        /// MaxValue with no best program lets the first evaluated program in TestNewProgram win,
        /// since any real fitness is lower.
        /// </summary>
        public long BestFitness {
            get {
                if (BestProgram == null)
                    return Int64.MaxValue;
                else
                    return bestProgram.Fitness;
            }
        }

        public long AverageFitness {
            get {
                if (Count == 0) return 0;
                
                long total=0;
                foreach (Program program in this) {
                    total += program.Fitness;
                }
                // Integer division truncates, so fitnesses 3 and 4 average to 3.
                total /= Count;

                return total;
            }
        }

        public int AverageProgramSize {
            get {
                if (Count == 0) return 0;

                int total = 0;
                foreach (Program program in this) {
                    total += program.ProgramSize;
                }
                total /= Count;

                return total;
            }
        }

        /// <summary>
        /// Only a strictly lower fitness replaces the best, so a tie keeps the current best; the
        /// program is not added to the list.
        /// </summary>
        public bool TestNewProgram(Program program, GeneticProgramOptions options) {
            program.EvaluateFitness(options);

            if (BestFitness > program.Fitness) {
                BestProgram = program;
                return true;
            } else {
                return false;
            }
        }

        public void FindBestProgram() {
            BestProgram = null;

            foreach (Program program in this) {
                // Strict comparison means the earliest program wins ties; an empty list leaves
                // BestProgram null.
                if (BestProgram == null || BestProgram.Fitness > program.Fitness) {
                    BestProgram = program;
                }
            }
        }

        // comparison method for comparing programs within a tournament selection
        public int ProgramComparer(Program program1, Program program2) {
            // Negative means program1 sorts first, so ascending order puts the winner at index 0.
            if (program1 == program2)
                return 0;

            // the best program always wins
            if (program1 == bestProgram)
                return -1;

            if (program2 == bestProgram)
                return 1;

            // if the fitnesses are equal, the shorter program wins
            if (program1.Fitness == program2.Fitness)
                return program1.ProgramSize.CompareTo(program2.ProgramSize);

            // return by lowest fitness
            return program1.Fitness.CompareTo(program2.Fitness);
        }

        // picks tournamentSize programs and returns a list of the best(s)
        public List<Program> SelectTournament(GeneticProgramOptions options) {
            Program newSelection;

            List<Program> contestants = new List<Program>();

            // Contestants are distinct, so a TournamentSize larger than Count takes the whole
            // population.
            for (int x=0;x<options.TournamentSize && x<Count;x++) {
                newSelection = null;
                // The null check starts the loop on the first pass; redraws repeat until the index
                // yields a program not already chosen.
                while (contestants.Contains(newSelection) || newSelection == null) {
                    newSelection = this[options.InitialPopulationRandom(Count)];
                }

                contestants.Add(newSelection);
            }

            contestants.Sort(ProgramComparer);
            return contestants;

        }

    }
}
