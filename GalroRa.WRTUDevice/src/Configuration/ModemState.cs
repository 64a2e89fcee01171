/*
 * Holds a modem's Csq readings, raw and in dBm, with SIM and registration status codes.
 */
namespace GalroRa.WRTUDevice.Configuration
{
    public class ModemState
    {
        public int CsqRaw;
        public int CsqdBm;
        public int SimError;
        public int SimStatus;
        public int RegStatus;
    }
}
