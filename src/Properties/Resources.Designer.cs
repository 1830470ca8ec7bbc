namespace Manager.Properties
{
    /// <summary>
    /// The program's resources (Resources.resx).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager _resourceManager;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            _resourceManager ??= new global::System.Resources.ResourceManager("Manager.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// The Updater.exe program that Main.TryStartUpdate writes out and starts.
        /// </summary>
        internal static byte[] Updater => (byte[])ResourceManager.GetObject("Updater");
    }
}
