/*
 * Connection settings the Client constructor reads: an endpoint and Basic credentials.
 */
namespace BraleTo.SensorClient
{
    public class SensorSettings
    {
        public string Endpoint { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }
    }
}
