// Stand-in for the terminal maker's SDK (Riss.Devices): the terminal's settings, with only the
// members that DeviceInformation uses.
namespace Riss.Devices
{
    public enum CommunicationType
    {
        TCP
    }

    public enum DeviceProperty
    {
        DevicePropertyRecord
    }

    public class Device
    {
        #region Public Properties
        public string Model { get; set; }
        public int ConnectionModel { get; set; }
        public int DN { get; set; }
        public string Password { get; set; }
        public string IpAddress { get; set; }
        public int IpPort { get; set; }
        public CommunicationType CommunicationType { get; set; }
        #endregion Public Properties
    }
}
