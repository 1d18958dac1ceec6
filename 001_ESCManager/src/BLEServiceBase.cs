/*
 * Base for services that open one Bluetooth LE device by name. Start scans, takes the first
 * matching device into Device, then returns the subclass's Connect result, or false if nothing
 * matched.
 */
using System.Linq;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth;
using Windows.Devices.Enumeration;

namespace ESCManager
{
    public abstract class BLEServiceBase
    {
        string Name;
        bool Equal;
        protected BluetoothLEDevice Device;

        public BLEServiceBase(string _Name, bool _Equal)
        {
            Name = _Name;
            Equal = _Equal;
        }

        protected abstract Task<bool> Connect();

        public async Task<bool> Start()
        {
            var devices = await DeviceInformation.FindAllAsync(BluetoothLEDevice.GetDeviceSelector());
            // With Equal false, "ImpESC" matches "ImpESC-7"; with Equal true it matches only a
            // device named exactly "ImpESC".
            var found = devices.FirstOrDefault(d => Equal ? d.Name == Name : d.Name.Contains(Name));
            if (found == null) return false;
            Device = await BluetoothLEDevice.FromIdAsync(found.Id);
            return await Connect();
        }
    }
}
