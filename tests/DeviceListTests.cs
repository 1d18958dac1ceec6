/*
 * Drives Form1 end to end. It seeds three devices, waits for the list box to show only the ImpESC
 * names and checks that selections reach SelectEvent. It then adds a device and clicks Refresh to
 * see the list rescan.
 */
using ESCDeviceFound;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Windows.Devices.Bluetooth;
using Xunit;

// The stand-in radio's device list is shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class DeviceListTests
    {
        [Fact]
        public void Form1ListsImpEscDevicesRefreshesAndReportsThePick()
        {
            // Awaited scans resume through this context on the test thread, where Pump's DoEvents
            // runs them.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            BluetoothLEDevice.Devices.Clear();
            foreach (var name in new[] { "ImpESC-1", "Phone", "ImpESC-2" }) BluetoothLEDevice.Devices.Add(new BluetoothLEDevice(name));
            using (var form = new Form1())
            {
                form.Show();
                var box = (ListBox)form.Controls.Find("LBox", true)[0];
                Pump(() => box.Items.Count > 0);
                Assert.Equal(new[] { "ImpESC-1", "ImpESC-2" }, box.Items.Cast<string>());

                // Starting from "" lets the later null check prove an event was raised.
                string picked = "";
                ((DeviceList)form.Controls.Find("deviceList1", true)[0]).SelectEvent += _Name => picked = _Name;
                box.SelectedIndex = 1;
                Assert.Equal("ImpESC-2", picked);
                box.SelectedIndex = -1;
                Assert.Null(picked);

                BluetoothLEDevice.Devices.Add(new BluetoothLEDevice("ImpESC-3"));
                ((Button)form.Controls.Find("BRefresh", true)[0]).PerformClick();
                Pump(() => box.Items.Count == 3);
                Assert.Equal(new[] { "ImpESC-1", "ImpESC-2", "ImpESC-3" }, box.Items.Cast<string>());
            }
        }

        static void Pump(Func<bool> _Done)
        {
            // Processes pending messages every 10 ms until the condition holds or 5 seconds pass.
            // A timeout does not fail here; the asserts that follow catch it.
            for (var end = DateTime.Now.AddSeconds(5); !_Done() && DateTime.Now < end; Thread.Sleep(10)) Application.DoEvents();
        }
    }
}
