using System.Collections.Generic;

namespace ServiceManager
{
    /// <summary>
    /// One monitored server: how to connect to it and what is watched on it. The hashtable key
    /// is domainname + "/" + servername.
    /// </summary>
    public class systemDetails
    {
        public string servername;
        public string domainname;
        public string username;
        public string password;
        /// <summary>
        /// Codes 1 to 7 of the watched default services, packed from slot 0; 0 marks a free slot.
        /// </summary>
        public int[] defaultservices;
        /// <summary>
        /// Element 0 holds the number of custom services as text, the elements after it the names.
        /// </summary>
        public LinkedList<string> customservices;
    }
}
