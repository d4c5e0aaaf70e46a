namespace BelneLia.Hydraulics.PropertyUtilities
{
    /// <summary>
    /// Levels of flash calculation.
    /// </summary>
    public enum FlashCalculationLevelEnum
    {
        /// <summary>
        /// Thermal flash.
        /// </summary>
        Thermal
    }
}
