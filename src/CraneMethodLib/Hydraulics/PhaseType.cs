namespace BelneLia.Hydraulics
{
    /// <summary>
    /// Types of phase.
    /// </summary>
    public enum PhaseType
    {
        /// <summary>
        /// Gas phase.
        /// </summary>
        Gas,

        /// <summary>
        /// Liquid phase.
        /// </summary>
        Liquid
    }
}
