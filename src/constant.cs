namespace selroZo
{
    /// <summary>
    /// Build-wide settings of this edition.
    /// </summary>
    public static class constant
    {
        /// <summary>
        /// "YES" for the demo edition: the status files and reports keep only the first rows.
        /// </summary>
        public const string DEMO = "YES";

        /// <summary>
        /// Business name shown at the top of the main window; &lt;cr&gt; and &lt;cn&gt; stand for
        /// a line break.
        /// </summary>
        public const string BIZADR = "Your Business Name<cr><cn>Your Address";

        /// <summary>
        /// The product this build is: the stand-alone one, or the one that shares its data folder
        /// over the network.
        /// </summary>
        public const string PRODUCT = "STANDALONE";
        public const string NETWORK = "NETWORK";
    }
}
