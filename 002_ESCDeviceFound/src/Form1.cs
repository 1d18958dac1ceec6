/*
 * Main window holding one DeviceList; it adds no logic.
 */
using System.Windows.Forms;

namespace ESCDeviceFound
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }
    }
}
