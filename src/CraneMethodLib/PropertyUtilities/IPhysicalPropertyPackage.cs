namespace BelneLia.Hydraulics.PropertyUtilities
{
    /// <summary>
    /// A thermodynamic property package that flashes flow streams, handed in by the caller.
    /// </summary>
    public interface IPhysicalPropertyPackage
    {
        /// <summary>
        /// Gets or sets the level of the flash calculations.
        /// </summary>
        FlashCalculationLevelEnum FlashLevel { get; set; }

        /// <summary>
        /// Flashes a stream again at a new state, keeping its composition.
        /// </summary>
        /// <param name="stream">Stream to flash.</param>
        /// <param name="Type">Type of flash.</param>
        /// <param name="Value1">Pressure.</param>
        /// <param name="Value2">Temperature for ConstPT, entropy for ConstPSbar.</param>
        void ReflashStreamWithSameComposition(IFlowStream stream, FlashType Type, double Value1, double Value2);
    }
}
