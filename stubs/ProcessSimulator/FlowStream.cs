// Stand-in for a process simulator's flow stream: phases of fixed mass fractions at one pressure and
// temperature, with no phase change.
using System;
using System.Collections.Generic;
using BelneLia.Hydraulics;

namespace ProcessSimulator
{
    /// <summary>
    /// A flow stream of at most one ideal gas and any number of liquids.
    /// </summary>
    public class FlowStream : IFlowStream
    {
        private readonly List<Phase> Phases;

        /// <summary>
        /// Makes a stream.
        /// </summary>
        /// <param name="Pressure">Pressure, Pa.</param>
        /// <param name="Temperature">Temperature, K.</param>
        /// <param name="Phases">Phases, their mass fractions adding up to 1.</param>
        public FlowStream(double Pressure, double Temperature, params Phase[] Phases)
        {
            this.Phases = new List<Phase>(Phases);
            SetState(Pressure, Temperature);
        }

        /// <summary>
        /// Gets the number of phases.
        /// </summary>
        public int NumberOfPhases => Phases.Count;

        /// <summary>
        /// Gets the liquids together.
        /// </summary>
        public IPhase CombinedLiquidPhase => new PhaseMixture(Phases.FindAll(p => p.Type == PhaseType.Liquid));

        /// <summary>
        /// Gets the whole stream for ID 0, else phase ID.
        /// </summary>
        /// <param name="ID">0 for the whole stream, 1 and up for each phase.</param>
        /// <returns>The phase with that ID</returns>
        public IPhase GetPhaseByID(int ID)
        {
            return ID == 0 ? new PhaseMixture(Phases) : Phases[ID - 1];
        }

        /// <summary>
        /// Gets the phase of a type.
        /// </summary>
        /// <param name="Type">Type of phase.</param>
        /// <returns>The phase, or null when the stream has none</returns>
        public IPhase GetPhaseByType(PhaseType Type)
        {
            return Phases.Find(p => p.Type == Type);
        }

        /// <summary>
        /// Makes a deep copy of the stream.
        /// </summary>
        /// <returns>The copy</returns>
        public object Clone()
        {
            return new FlowStream(Phases[0].P, Phases[0].T, Phases.ConvertAll(p => p.Copy()).ToArray());
        }

        internal void SetState(double Pressure, double Temperature)
        {
            if (Pressure <= 0 || Temperature <= 0)
            {
                throw new ArgumentOutOfRangeException(Pressure <= 0 ? nameof(Pressure) : nameof(Temperature), "Must be above 0.");
            }
            foreach (Phase p in Phases)
            {
                p.P = Pressure;
                p.T = Temperature;
            }
        }
    }
}
