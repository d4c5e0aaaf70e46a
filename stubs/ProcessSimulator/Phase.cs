// Stand-in for a process simulator's phase: an ideal gas or a liquid of constant density, with a fixed
// mass fraction, at the pressure and temperature of its stream.
using System;
using BelneLia.Hydraulics;
using BelneLia.Hydraulics.PropertyUtilities;

namespace ProcessSimulator
{
    /// <summary>
    /// A phase of a flow stream: an ideal gas or a liquid of constant density.
    /// </summary>
    public class Phase : IPhase
    {
        /// <summary>
        /// Gas constant, J/(mol K).
        /// </summary>
        public const double R = 8.314462618;

        /// <summary>
        /// Temperature at which the entropy is zero, K.
        /// </summary>
        public const double T0 = 298.15;

        /// <summary>
        /// Pressure at which the entropy is zero, Pa.
        /// </summary>
        public const double P0 = 101325;

        private readonly double Fraction;
        private readonly double SpecificHeat;
        private readonly double MolarMass;
        private readonly double LiquidDensity;

        internal double P;
        internal double T;

        private Phase(PhaseType Type, double MassFraction, double Cp, double MolarMass, double Density)
        {
            this.Type = Type;
            Fraction = MassFraction;
            SpecificHeat = Cp;
            this.MolarMass = MolarMass;
            LiquidDensity = Density;
        }

        /// <summary>
        /// Makes an ideal gas phase.
        /// </summary>
        /// <param name="MassFraction">Mass fraction in the stream.</param>
        /// <param name="MolarMass">Molar mass, kg/mol.</param>
        /// <param name="Cp">Heat capacity, J/(kg K).</param>
        /// <returns>The gas phase</returns>
        public static Phase Gas(double MassFraction, double MolarMass, double Cp)
        {
            return new Phase(PhaseType.Gas, MassFraction, Cp, MolarMass, 0);
        }

        /// <summary>
        /// Makes a liquid phase of constant density.
        /// </summary>
        /// <param name="MassFraction">Mass fraction in the stream.</param>
        /// <param name="Density">Density, kg/m3.</param>
        /// <param name="Cp">Heat capacity, J/(kg K).</param>
        /// <returns>The liquid phase</returns>
        public static Phase Liquid(double MassFraction, double Density, double Cp)
        {
            return new Phase(PhaseType.Liquid, MassFraction, Cp, 0, Density);
        }

        /// <summary>
        /// Gets the type of the phase.
        /// </summary>
        public PhaseType Type { get; }

        /// <summary>
        /// Gets the density: P M / (R T) for the gas.
        /// </summary>
        public RealValue Density => Real(Type == PhaseType.Gas ? P * MolarMass / (R * T) : LiquidDensity);

        /// <summary>
        /// Gets the mass fraction.
        /// </summary>
        public RealValue MassFraction => Real(Fraction);

        /// <summary>
        /// Gets the pressure.
        /// </summary>
        public RealValue Pressure => Real(P);

        /// <summary>
        /// Gets the temperature.
        /// </summary>
        public RealValue Temperature => Real(T);

        /// <summary>
        /// Gets the heat capacity.
        /// </summary>
        public RealValue Cp => Real(SpecificHeat);

        /// <summary>
        /// Gets the entropy from T0 and P0: cp ln(T / T0), less (R / M) ln(P / P0) for the gas.
        /// </summary>
        public RealValue Entropy => Real(SpecificHeat * Math.Log(T / T0) - (Type == PhaseType.Gas ? R / MolarMass * Math.Log(P / P0) : 0));

        internal Phase Copy()
        {
            return (Phase)MemberwiseClone();
        }

        internal static RealValue Real(double Value)
        {
            return new RealValue { Value = Value };
        }
    }
}
