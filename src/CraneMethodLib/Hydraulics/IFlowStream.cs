namespace BelneLia.Hydraulics
{
    /// <summary>
    /// A flow stream made of one or more phases, handed in by the caller.
    /// </summary>
    public interface IFlowStream
    {
        /// <summary>
        /// Gets the number of phases in the stream.
        /// </summary>
        int NumberOfPhases { get; }

        /// <summary>
        /// Gets the liquid phases of the stream taken together.
        /// </summary>
        IPhase CombinedLiquidPhase { get; }

        /// <summary>
        /// Gets a phase by its ID.
        /// </summary>
        /// <param name="ID">0 for the whole stream, 1 and up for each phase.</param>
        /// <returns>The phase with that ID</returns>
        IPhase GetPhaseByID(int ID);

        /// <summary>
        /// Gets the phase of a given type.
        /// </summary>
        /// <param name="Type">Type of phase.</param>
        /// <returns>The phase of that type, or null when the stream has none</returns>
        IPhase GetPhaseByType(PhaseType Type);

        /// <summary>
        /// Makes a copy of the stream that can be reflashed without changing this one.
        /// </summary>
        /// <returns>The copy, an IFlowStream</returns>
        object Clone();
    }
}
