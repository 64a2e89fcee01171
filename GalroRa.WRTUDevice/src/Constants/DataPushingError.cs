namespace GalroRa.WRTUDevice.Constants
{
    /**
     * This class is used to define error code
     * 
     * */
    public class DataPushingError
    {
        // Datapushing server send back failure response
        public const int E_DP_RESP_DP_FAILED = 1401;

        // Datapushing server send back invalid user response
        public const int E_DP_RESP_USER_IS_NOT_VALID = 1402;

        // Datapushing server send back device missing response
        public const int E_DP_RESP_DEVICE_IS_MISSING = 1403;

        // Datapushing server send back device is not under control status response
        public const int E_DP_RESP_DEVICE_IS_NOT_UNDER_CTRL = 1404;

        // Datapushing server send back failure because of internal server error 
        public const int E_DP_RESP_SERVER_FAILED = 1405;

        // Pushing data to full url path failed
        public const int E_DP_REQUEST_FAILED = 1406;

        // Pushing data to full url path get redirected
        public const int E_DP_REQUEST_REDIRECTED = 1407;

    }
}
