namespace GalroRa.WRTUDevice.Constants
{
    /// <summary>
    /// The first four values are shared across sensors. The last two only choose the moisture
    /// reading format.
    /// </summary>
    public enum SDI12ValueType
    {
        NotSet = 0,
        // Common for Enviro Pro
        Moisture = 1,
        Salinity = 2,
        Temperature = 3,
        Humidity = 4,

        // Diffrent formats for Sentek
        MoistureWithSalinity = 5,
        MoistureWithoutSalinity = 6
    }
}
