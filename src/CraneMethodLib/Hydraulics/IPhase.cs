using BelneLia.Hydraulics.PropertyUtilities;

namespace BelneLia.Hydraulics
{
    /// <summary>
    /// Properties of a phase of a flow stream, or of the whole stream.
    /// </summary>
    public interface IPhase
    {
        /// <summary>
        /// Gets the density.
        /// </summary>
        RealValue Density { get; }

        /// <summary>
        /// Gets the mass fraction of the phase in the stream.
        /// </summary>
        RealValue MassFraction { get; }

        /// <summary>
        /// Gets the pressure.
        /// </summary>
        RealValue Pressure { get; }

        /// <summary>
        /// Gets the temperature.
        /// </summary>
        RealValue Temperature { get; }

        /// <summary>
        /// Gets the heat capacity at constant pressure per unit mass.
        /// </summary>
        RealValue Cp { get; }

        /// <summary>
        /// Gets the entropy per unit mass.
        /// </summary>
        RealValue Entropy { get; }
    }
}
