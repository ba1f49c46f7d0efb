/*
 * Plain settings holder for a proxy: its address, the port kept as text, user name, password and
 * domain, and flags that switch the proxy and its authentication on.
 */
namespace RentaZo.SystemConfig
{
    public class ProxySetting
    {
        public string Address { get; set; }
        public string Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public bool AuthenticationEnabled { get; set; }
        public bool ProxySettingsEnabled { get; set; }
    }
}
