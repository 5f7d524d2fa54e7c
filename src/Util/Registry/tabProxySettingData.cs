namespace Util.Registry
{
    /// <summary>
    /// Proxy settings of the network dialog. A new object holds the dialog's designer defaults:
    /// a proxy in use, taken from the browser's settings.
    /// </summary>
    public class tabProxySettingData
    {
        public bool UseProxyServer;
        public bool UseIEProxySetting;
        public string ServerAddress;
        public string Port;

        public tabProxySettingData()
        {
            UseProxyServer = true;
            UseIEProxySetting = true;
            ServerAddress = "";
            Port = "";
        }
    }
}
