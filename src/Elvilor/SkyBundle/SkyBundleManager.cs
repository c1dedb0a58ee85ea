namespace Elvilor.SkyBundle
{
    /// <summary>
    /// Holds the base URL that the current page's asset bundles load from.
    /// </summary>
    public class SkyBundleManager
    {
        private static SkyBundleManager s_instance = new SkyBundleManager();

        public static SkyBundleManager instace
        {
            get { return s_instance; }
        }

        public string BaseURL { get; set; }
    }
}
