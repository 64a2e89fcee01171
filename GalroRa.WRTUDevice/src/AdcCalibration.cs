namespace GalroRa.WRTUDevice
{
    /// <summary>
    /// Structure to hold ADC calibration details.
    /// </summary>
    public class AdcCalibration
    {
        /// <summary>
        /// Zero offsets in volts for the AN2 and AN3 inputs.
        /// </summary>
        public double AN2ZeroOffsetVolts { get; set; }

        public double AN3ZeroOffsetVolts { get; set; }

    }
}
