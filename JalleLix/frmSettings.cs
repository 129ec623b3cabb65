/*
 * Edits the service's daily scan time and its drive list. Load reads the saved settings into one
 * Props instance, fills the hour and minute boxes from it, and lists each drive the system
 * reports, ticking those saved as enabled. OK writes the boxes and ticks back into the same
 * instance, saves it, and only then sends Command 2. Cancel closes without writing.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Genesis.Localization.Mappings;

namespace JalleLix
{
    /// <summary>
    /// The service's settings: the hour and minute of the daily scan and the drives it scans.
    /// OK saves them to the service's settings file and asks the service to reread it (Command 2).
    /// </summary>
    [LocalizableClass()]
    public partial class frmSettings : Form
    {
        /// <summary>
        /// Load and OK share this instance, so any field the form does not edit keeps the value
        /// Load read.
        /// </summary>
        private Props props = new Props();

        public frmSettings()
        {
            InitializeComponent();
            Program.Localize(this);
        }

        private void frmSettings_Load(object sender, EventArgs e)
        {
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            props.ReadXml();
            nudHour.Value = props.Fields.Hour;
            nudMinute.Value = props.Fields.Minut;
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // A saved disk that is not a current drive, such as "/nonexistent-disk", is never
                // listed, so OK's rebuilt list drops it.
                clbDisks.Items.Add(drive.Name, props.Fields.Disks.Exists(d => d.Name == drive.Name && d.Enable));
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            props.Fields.Hour = (int)nudHour.Value;
            props.Fields.Minut = (int)nudMinute.Value;
            // A fresh list, so the saved disks match the checklist exactly, in its order.
            props.Fields.Disks = new List<DiskParam>();
            for (int i = 0; i < clbDisks.Items.Count; i++)
            {
                props.Fields.Disks.Add(new DiskParam { Name = (string)clbDisks.Items[i], Enable = clbDisks.GetItemChecked(i) });
            }
            props.WriteXml();

            var values = new NameValueCollection();
            values["Command"] = "2";
            Program.SendCommand(values);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
