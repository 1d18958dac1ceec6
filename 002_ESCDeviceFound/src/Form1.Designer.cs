using System.Drawing;
using System.Windows.Forms;

namespace ESCDeviceFound
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;
        private DeviceList deviceList1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            deviceList1 = new DeviceList();
            SuspendLayout();
            // 
            // deviceList1
            // 
            deviceList1.Location = new Point(79, 46);
            deviceList1.Name = "deviceList1";
            deviceList1.Size = new Size(404, 229);
            deviceList1.TabIndex = 0;
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(12F, 30F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Controls.Add(deviceList1);
            Name = "Form1";
            Text = "Form1";
            ResumeLayout(false);
        }
    }
}
