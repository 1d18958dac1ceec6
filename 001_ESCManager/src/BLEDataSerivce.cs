/*
 * Connects a BLE service found by GUID: it looks up the service on the device, reads its
 * characteristics and hands that list to each registered data characteristic, failing if any step
 * fails.
 */
using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Windows.Devices.Bluetooth;

namespace ESCManager
{
    public class BLEDataSerivce : BLEServiceBase
    {
        static GattDeviceService   Service;
        /// <summary>
        /// Static, so every instance shares one list and each successful Connect replaces it.
        /// </summary>
        static IReadOnlyList<GattCharacteristic>  Chars;
        public string ServiceGUID = "6e400021-b5a3-f393-e0a9-e50e24dcca9e";
        public List<BLEDataChar> DataChars = new List<BLEDataChar>();
        /// <summary>
        /// Write-only; sets the pause flag on each data characteristic currently in the list.
        /// </summary>
        public bool AutoUpdatePause { set { foreach (var d in DataChars) d.AutoUpdatePause = value; } }
        /// <summary>
        /// A null _Service keeps the default GUID.
        /// </summary>
        public BLEDataSerivce(string _Name, bool _Equal=false, string _Service=null) : base(_Name, _Equal)
        { if (_Service != null) ServiceGUID = _Service; }

        protected override async Task<bool> Connect()
        {
            var result = await Device.GetGattServicesForUuidAsync(Guid.Parse(ServiceGUID), BluetoothCacheMode.Uncached);
            if (result.Status != GattCommunicationStatus.Success || result.Services.Count == 0) return false;
            // Only the first matching service is used.
            await result.Services[0].RequestAccessAsync();
            try
            {
                var result2 = await result.Services[0].GetCharacteristicsAsync();
                if (result2.Status == GattCommunicationStatus.Success)
                {
                    Chars = result2.Characteristics;
                    if (Chars.Count == 0) return false;
                }
                else return false;
            }
            catch { return false; }
            // Stops at the first characteristic that fails; later ones are not tried.
            foreach (var d in DataChars) if (d.Connect(Chars)==false) return false;
            return true;
        }
    }
}
