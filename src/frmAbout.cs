/*
 * Fills an about dialog from the running executable's file version data, the caller's strings and
 * a fixed disclaimer. Firmware and serial labels are set only while at least one USB device is
 * counted as attached. The link hands its address to explorer.exe.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace GUI
{
    public partial class frmAbout : Form
    {
        public frmAbout(string SWVer, string FWVer, string SN)
        {
            InitializeComponent();

            LabelAboutTitle.Text = FileVersionInfo.GetVersionInfo(
               Application.ExecutablePath).ProductName;
            LabelAboutVersion.Text = SWVer;
            LabelAboutDescription.Text = FileVersionInfo.GetVersionInfo(
               Application.ExecutablePath).LegalCopyright;

            LabelAboutDisclaimer.Text = "Warning: The information disclosed " +
               "herein was originated by, and is the property of, Northwind Devices.\r\n" +
               "Northwind Devices reserves all patent, proprietary, design, use, sale, " +
               "manufacturing and reproduction rights thereto.";

            // With no device attached, both labels keep their "." designer placeholder.
            if (USBClass.USBDevicesAttached > 0)
            {
                LabelAboutFirmware.Text = FWVer;
                LabelSerialTimeStamp.Text = SN;
            }
        }

        private void AboutWebLink_Click(object sender, EventArgs e)
        {
            Process.Start("explorer.exe", "http://www.northwind-devices.example");
        }
    }
}
