// Stand-in for a process simulator's view of several phases together: the whole stream or its liquids.
using System;
using System.Collections.Generic;
using BelneLia.Hydraulics;
using BelneLia.Hydraulics.PropertyUtilities;

namespace ProcessSimulator
{
    /// <summary>
    /// Phases of a stream taken together, their properties weighted by mass.
    /// </summary>
    public class PhaseMixture : IPhase
    {
        private readonly List<Phase> Phases;

        internal PhaseMixture(List<Phase> Phases)
        {
            this.Phases = Phases;
        }

        /// <summary>
        /// Gets the density: the sum of the mass fractions over the sum of mass fraction over density.
        /// </summary>
        public RealValue Density => Phase.Real(Sum(p => p.MassFraction.Value) / Sum(p => p.MassFraction.Value / p.Density.Value));

        /// <summary>
        /// Gets the sum of the mass fractions.
        /// </summary>
        public RealValue MassFraction => Phase.Real(Sum(p => p.MassFraction.Value));

        /// <summary>
        /// Gets the pressure.
        /// </summary>
        public RealValue Pressure => Phases[0].Pressure;

        /// <summary>
        /// Gets the temperature.
        /// </summary>
        public RealValue Temperature => Phases[0].Temperature;

        /// <summary>
        /// Gets the mass-weighted heat capacity.
        /// </summary>
        public RealValue Cp => Weighted(p => p.Cp.Value);

        /// <summary>
        /// Gets the mass-weighted entropy.
        /// </summary>
        public RealValue Entropy => Weighted(p => p.Entropy.Value);

        private RealValue Weighted(Func<Phase, double> Property)
        {
            return Phase.Real(Sum(p => p.MassFraction.Value * Property(p)) / Sum(p => p.MassFraction.Value));
        }

        private double Sum(Func<Phase, double> Term)
        {
            double Total = 0;
            foreach (Phase p in Phases)
            {
                Total += Term(p);
            }
            return Total;
        }
    }
}
