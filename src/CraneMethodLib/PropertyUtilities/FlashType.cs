namespace BelneLia.Hydraulics.PropertyUtilities
{
    /// <summary>
    /// Types of flash calculation.
    /// </summary>
    public enum FlashType
    {
        /// <summary>
        /// Constant pressure and temperature.
        /// </summary>
        ConstPT,

        /// <summary>
        /// Constant pressure and entropy.
        /// </summary>
        ConstPSbar
    }
}
