/*
 * Lists the names a BLEDeviceListener reports, starting it when the control loads, and passes on
 * the user's pick. Each update replaces all items. Refresh restarts the listener. A selection asks
 * the listener for the name at that index, then raises SelectEvent.
 */
using ESCManager;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ESCDeviceFound
{
    public partial class DeviceList : UserControl
    {
        public BLEDeviceListener BLEDeviceListener;
        public event DeviceSelect SelectEvent;
        public delegate void DeviceSelect(string _Name);   

        public DeviceList()
        {
            InitializeComponent();
        }

        public void Start()
        {
            BLEDeviceListener = new BLEDeviceListener("ImpESC");
            BLEDeviceListener.DeviceListUpdateEvent += (List<string>_Devices) => 
            {
                // Invoke runs the item replacement on the control's own thread, whichever thread
                // raises the update.
                this.Invoke(new Action(() =>
                {
                    LBox.Items.Clear();
                    LBox.Items.AddRange(_Devices.ToArray());
                }));
            };            
        }

        private void DeviceList_Load(object sender, EventArgs e)
        {
            Start();
        }

        private void BRefresh_Click(object sender, EventArgs e)
        {
            BLEDeviceListener.Restart();
        }

        private void LBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list position goes back to the listener, which turns it into the name.
            SelectEvent?.Invoke(BLEDeviceListener.GetName(LBox.SelectedIndex));
        }
    }
}
