/*
 * Lists the Bluetooth LE devices in range whose names contain the filter. Each Restart, including
 * the one the constructor starts, scans, replaces Names and then raises DeviceListUpdateEvent with
 * the new list, which GetName indexes.
 */
using System.Collections.Generic;
using System.Linq;
using Windows.Devices.Bluetooth;
using Windows.Devices.Enumeration;

namespace ESCManager
{
    public class BLEDeviceListener
    {
        string Filter;
        List<string> Names = new List<string>();
        public event DeviceListUpdate DeviceListUpdateEvent;
        public delegate void DeviceListUpdate(List<string> _Devices);

        public BLEDeviceListener(string _Filter)
        {
            Filter = _Filter;
            Restart();
        }

        public async void Restart()
        {
            var devices = await DeviceInformation.FindAllAsync(BluetoothLEDevice.GetDeviceSelector());
            Names = devices.Where(d => d.Name.Contains(Filter)).Select(d => d.Name).ToList();
            DeviceListUpdateEvent?.Invoke(Names);
        }

        public string GetName(int _Index)
        {
            // Negative indexes, such as -1 for no selection, give null.
            return _Index < 0 ? null : Names[_Index];
        }
    }
}
