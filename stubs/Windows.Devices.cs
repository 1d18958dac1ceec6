// Stand-in for the Windows Runtime Bluetooth LE API (Windows.Devices.*) and for the radio and ESCs behind it,
// which this machine lacks. The devices in range are BluetoothLEDevice.Devices: at start one per line of the
// file that the BLE_DEVICES setting names; code adds devices, services and characteristics to it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;

namespace Windows.Devices.Enumeration
{
    public class DeviceInformation
    {
        public string Id;
        public string Name;

        public static async Task<List<DeviceInformation>> FindAllAsync(string _Selector)
        {
            await Task.Delay(100);
            return BluetoothLEDevice.Devices.Select(d => new DeviceInformation { Id = d.DeviceId, Name = d.Name }).ToList();
        }
    }
}

namespace Windows.Devices.Bluetooth
{
    public enum BluetoothCacheMode { Cached, Uncached }

    public class BluetoothLEDevice
    {
        public static List<BluetoothLEDevice> Devices = (Environment.GetEnvironmentVariable("BLE_DEVICES") is string file
            ? File.ReadAllLines(file) : new string[0]).Where(n => n.Trim() != "").Select(n => new BluetoothLEDevice(n.Trim())).ToList();
        public string Name;
        public string DeviceId = "BluetoothLE#" + Guid.NewGuid();
        public List<GattDeviceService> Services = new List<GattDeviceService>();
        /// <summary>
        /// What a service lookup answers: Unreachable for an ESC out of range; a reachable one without the service answers Success with none.
        /// </summary>
        public GattCommunicationStatus Status = GattCommunicationStatus.Success;

        public BluetoothLEDevice(string _Name) { Name = _Name; }

        public static string GetDeviceSelector() => "BluetoothLE";

        public static Task<BluetoothLEDevice> FromIdAsync(string _Id) => Task.FromResult(Devices.FirstOrDefault(d => d.DeviceId == _Id));

        public Task<GattDeviceServicesResult> GetGattServicesForUuidAsync(Guid _Uuid, BluetoothCacheMode _Mode)
        {
            var found = Services.Where(s => s.Uuid == _Uuid).ToList();
            return Task.FromResult(new GattDeviceServicesResult { Status = Status, Services = found });
        }
    }
}

namespace Windows.Devices.Bluetooth.GenericAttributeProfile
{
    public enum GattCommunicationStatus { Success, Unreachable }

    public class GattDeviceServicesResult
    {
        public GattCommunicationStatus Status;
        public IReadOnlyList<GattDeviceService> Services;
    }

    public class GattCharacteristicsResult
    {
        public GattCommunicationStatus Status;
        public IReadOnlyList<GattCharacteristic> Characteristics;
    }

    public class GattDeviceService
    {
        public Guid Uuid;
        public List<GattCharacteristic> Characteristics = new List<GattCharacteristic>();

        public GattDeviceService(Guid _Uuid) { Uuid = _Uuid; }

        public Task RequestAccessAsync() => Task.CompletedTask;

        public Task<GattCharacteristicsResult> GetCharacteristicsAsync() =>
            Task.FromResult(new GattCharacteristicsResult { Status = GattCommunicationStatus.Success, Characteristics = Characteristics.ToList() });
    }

    public class GattValueChangedEventArgs
    {
        public byte[] CharacteristicValue;
    }

    public class GattCharacteristic
    {
        public Guid Uuid;
        public event Action<GattCharacteristic, GattValueChangedEventArgs> ValueChanged;

        public GattCharacteristic(Guid _Uuid) { Uuid = _Uuid; }

        /// <summary>
        /// The ESC sending a value.
        /// </summary>
        public void Notify(byte[] _Value) => ValueChanged?.Invoke(this, new GattValueChangedEventArgs { CharacteristicValue = _Value });
    }
}
