namespace ServiceManager
{
    /// <summary>
    /// The services of one server, one entry per service at the same index in every array.
    /// </summary>
    public class ServiceDetails
    {
        /// <summary>
        /// Display names.
        /// </summary>
        public string[] servicename;
        /// <summary>
        /// Service (short) names.
        /// </summary>
        public string[] serviceshortname;
        public string[] description;
        public string[] status;
        public string[] startuptype;
        public string[] logonas;
        /// <summary>
        /// Number of services, the length of each array.
        /// </summary>
        public int servicenumber;
    }
}
