// Stand-in for the SDK demo's holder class (ZDC2911Demo.Entity.DeviceCommEty): a device and its
// connection, kept together.
using Riss.Devices;

namespace ZDC2911Demo.Entity
{
    public class DeviceCommEty
    {
        #region Public Properties
        public Device Device { get; set; }
        public DeviceConnection DeviceConnection { get; set; }
        #endregion Public Properties
    }
}
