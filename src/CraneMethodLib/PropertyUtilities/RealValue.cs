namespace BelneLia.Hydraulics.PropertyUtilities
{
    /// <summary>
    /// A real property value.
    /// </summary>
    public class RealValue
    {
        /// <summary>
        /// Marker of an empty value.
        /// </summary>
        public const double FEMPTY = double.NaN;

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public double Value { get; set; } = FEMPTY;
    }
}
