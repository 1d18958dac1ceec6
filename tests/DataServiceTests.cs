/*
 * Tests BLEDataSerivce against the devices in BluetoothLEDevice.Devices. Each test empties that
 * list and adds devices with one data service through AddEsc. It then sends values with Notify and
 * checks what lands in each channel's Data. The tests cover routing per characteristic and
 * pausing, each way Start is expected to fail, dropping values of the wrong length, and DataLog's
 * text output.
 */
using ESCManager;
using System;
using System.Linq;
using System.Threading.Tasks;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Xunit;

namespace Tests
{
    public class DataServiceTests
    {
        const string ServiceGUID = "6e400021-b5a3-f393-e0a9-e50e24dcca9e";
        const string CharA = "6e400022-b5a3-f393-e0a9-e50e24dcca9e";
        const string CharB = "6e400023-b5a3-f393-e0a9-e50e24dcca9e";

        /// <summary>
        /// xUnit builds a new instance per test, so every test starts with an empty device list.
        /// </summary>
        public DataServiceTests() { BluetoothLEDevice.Devices.Clear(); }

        /// <summary>
        /// Registers a device with one ServiceGUID service holding the given characteristics in
        /// order, so Characteristics[0] is the first one passed; the returned service lets a test
        /// call Notify.
        /// </summary>
        static GattDeviceService AddEsc(string _Name, params string[] _Chars)
        {
            var esc = new BluetoothLEDevice(_Name);
            var service = new GattDeviceService(Guid.Parse(ServiceGUID));
            foreach (var c in _Chars) service.Characteristics.Add(new GattCharacteristic(Guid.Parse(c)));
            esc.Services.Add(service);
            BluetoothLEDevice.Devices.Add(esc);
            return service;
        }

        /// <summary>
        /// A DataLog value: Time, then V, ..., LastError in its last two bytes.
        /// </summary>
        static byte[] Value(uint _Time, ushort _LastError)
        {
            // Time fills bytes 0–3 and LastError bytes 38–39 in the machine's byte order; every
            // other byte stays zero.
            var value = new byte[40];
            BitConverter.GetBytes(_Time).CopyTo(value, 0);
            BitConverter.GetBytes(_LastError).CopyTo(value, 38);
            return value;
        }

        [Fact]
        public async Task StartFillsEveryChannelUntilPaused()
        {
            var service = AddEsc("ImpESC-7", CharA, CharB);
            // Without true, "ImpESC" is expected to reach "ImpESC-7".
            var data = new BLEDataSerivce("ImpESC");
            data.DataChars.Add(new BLEDataChar(CharA, new DataLog()));
            data.DataChars.Add(new BLEDataChar(CharB, new DataLog()));
            Assert.True(await data.Start());

            // Each value must land only in its own characteristic's channel: 11 goes to A and 12
            // to B.
            service.Characteristics[0].Notify(Value(11, 3));
            service.Characteristics[1].Notify(Value(12, 4));
            var a = (DataLog)data.DataChars[0].Data;
            Assert.Equal(11u, a.Time);
            Assert.Equal(3, a.LastError);
            Assert.Equal(12u, ((DataLog)data.DataChars[1].Data).Time);

            // Pausing the service must stop both channels, so their times stay 11 and 12 instead
            // of becoming 21 and 22.
            data.AutoUpdatePause = true;
            service.Characteristics[0].Notify(Value(21, 0));
            service.Characteristics[1].Notify(Value(22, 0));
            Assert.Equal(new uint[] { 11, 12 }, data.DataChars.Select(d => ((DataLog)d.Data).Time));

            // Clearing the pause resumes updates from the next value.
            data.AutoUpdatePause = false;
            service.Characteristics[0].Notify(Value(31, 0));
            Assert.Equal(31u, ((DataLog)data.DataChars[0].Data).Time);
        }

        [Fact]
        public async Task StartFailsAndChannelsStayEmptyOnEveryFault()
        {
            AddEsc("ImpESC-7", CharA);
            Assert.False(await new BLEDataSerivce("Phone").Start());
            // With true the name must match exactly, and no device is named just "ImpESC".
            Assert.False(await new BLEDataSerivce("ImpESC", true).Start());

            // A reachable device without the service answers Success with no services; Start must
            // still fail.
            BluetoothLEDevice.Devices.Add(new BluetoothLEDevice("ImpESC-8"));
            Assert.False(await new BLEDataSerivce("ImpESC-8", true).Start());
            // Unreachable makes the service lookup itself fail.
            BluetoothLEDevice.Devices.Add(new BluetoothLEDevice("ImpESC-6") { Status = GattCommunicationStatus.Unreachable });
            Assert.False(await new BLEDataSerivce("ImpESC-6", true).Start());

            // Start is expected to fail when the service has no characteristics, even with no
            // channels registered.
            AddEsc("ImpESC-9");
            Assert.False(await new BLEDataSerivce("ImpESC-9", true).Start());

            // CharB is absent on ImpESC-7, so Start fails, and the CharA channel must then ignore
            // its characteristic's values, keeping Time 0.
            var data = new BLEDataSerivce("ImpESC-7", true);
            data.DataChars.Add(new BLEDataChar(CharB, new DataLog()));
            data.DataChars.Add(new BLEDataChar(CharA, new DataLog()));
            Assert.False(await data.Start());
            var chr = BluetoothLEDevice.Devices[0].Services[0].Characteristics[0];
            chr.Notify(Value(5, 0));
            Assert.Equal(0u, ((DataLog)data.DataChars[1].Data).Time);

            // A directly connected channel must drop a 39-byte and a 41-byte value alike, leaving
            // Time 0.
            var channel = new BLEDataChar(CharA, new DataLog());
            Assert.True(channel.Connect(new[] { chr }));
            chr.Notify(Value(5, 0).Take(39).ToArray());
            chr.Notify(Value(5, 0).Concat(new byte[1]).ToArray());
            Assert.Equal(0u, ((DataLog)channel.Data).Time);
        }

        [Fact]
        public void DataLogLinesHaveOneFieldPerDataLogField()
        {
            var log = new DataLog { Time = 7, V = 4200, LastError = 2 };
            Assert.Equal("Time\tV\tI\tIf_Amp\tIf_R\tIf\tERPM\tAmp\tAmpIdle\tDfAmp\tDfCurr\tDf\tCurrPhase\tR\tL\tL2\tres\tKv_erpm\tLastError", log.GetStringNames());
            // The 16 zeros are the unset fields between V and LastError.
            Assert.Equal("7\t4200\t" + string.Join("\t", Enumerable.Repeat("0", 16)) + "\t2", log.GetStringValues());
        }
    }
}
