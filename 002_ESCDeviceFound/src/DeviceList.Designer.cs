using System.Drawing;
using System.Windows.Forms;

namespace ESCDeviceFound
{
    partial class DeviceList
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBox1;
        private ListBox LBox;
        private Button BRefresh;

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
            groupBox1 = new GroupBox();
            BRefresh = new Button();
            LBox = new ListBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(BRefresh);
            groupBox1.Controls.Add(LBox);
            groupBox1.Location = new Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(702, 515);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Select Device";
            // 
            // BRefresh
            // 
            BRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            BRefresh.Location = new Point(569, 469);
            BRefresh.Name = "BRefresh";
            BRefresh.Size = new Size(130, 40);
            BRefresh.TabIndex = 1;
            BRefresh.Text = "Refresh";
            BRefresh.UseVisualStyleBackColor = true;
            BRefresh.Click += BRefresh_Click;
            // 
            // LBox
            // 
            LBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            LBox.FormattingEnabled = true;
            LBox.ItemHeight = 30;
            LBox.Location = new Point(6, 34);
            LBox.Margin = new Padding(3, 3, 3, 0);
            LBox.Name = "LBox";
            LBox.Size = new Size(693, 424);
            LBox.TabIndex = 0;
            LBox.SelectedIndexChanged += LBox_SelectedIndexChanged;
            // 
            // DeviceList
            // 
            AutoScaleDimensions = new SizeF(12F, 30F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupBox1);
            Name = "DeviceList";
            Size = new Size(708, 521);
            Load += DeviceList_Load;
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
