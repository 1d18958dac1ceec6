// Connects a BLEDataSerivce to one stand-in ESC, has the ESC send one value and prints the DataLog it fills.
using ESCManager;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;

var esc = new BluetoothLEDevice("ImpESC-1");
var service = new GattDeviceService(Guid.Parse("6e400021-b5a3-f393-e0a9-e50e24dcca9e"));
var chr = new GattCharacteristic(Guid.Parse("6e400022-b5a3-f393-e0a9-e50e24dcca9e"));
service.Characteristics.Add(chr);
esc.Services.Add(service);
BluetoothLEDevice.Devices.Add(esc);

var data = new BLEDataSerivce("ImpESC");
var log = new BLEDataChar("6e400022-b5a3-f393-e0a9-e50e24dcca9e", new DataLog());
data.DataChars.Add(log);
Console.WriteLine(data.Start().Result);

var value = new byte[40];
for (var i = 0; i < value.Length; i++) value[i] = (byte)i;
chr.Notify(value);
Console.WriteLine(log.Data.GetStringNames());
Console.WriteLine(log.Data.GetStringValues());
