namespace AudienceNetwork {
    /// <summary>
    /// Information about the version of the Audience Networking SDK for Unity
    /// </summary>
    public class SdkVersion
    {

        /// <value>
        /// the build number of this SDK
        /// </value>
        public static string Build {
            // Fixed literal, returned unchanged on every call.
            get { return "4.7.0"; }
        }
    }
}
