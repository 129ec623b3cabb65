using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Common;
using Genesis.Localization;
using Genesis.Localization.Mappings;

namespace JalleLix
{
    /// <summary>
    /// The service's list of one kind of file (Type 1 temp, 2 big, 3 video), laid out as the
    /// exclusion window: a virtual list that can be sorted, refreshed and deleted from.
    /// </summary>
    [LocalizableClass()]
    public partial class frmFiles : Form
    {
        public string Loc(string name)
        {
            return mapper.Current[name];
        }

        private LocalizationMapper mapper;
        private int type;

        /// <summary>
        /// Backing store for the virtual list; each item's Tag is its adcFileInfo.
        /// </summary>
        List<ListViewItem> lvi = new List<ListViewItem>();

        public frmFiles(int type)
        {
            InitializeComponent();
            this.type = type;
            this.mapper = Program.Localize(this);
        }

        /// <summary>
        /// Sends a command for this window's type; a failure gives null.
        /// </summary>
        private string Send(string command)
        {
            var values = new NameValueCollection();
            values["Command"] = command;
            values["Type"] = type.ToString();
            return Program.SendCommand(values);
        }

        private void updateFilesList()
        {
            string xml = Send("1");
            lvFiles.SelectedIndices.Clear();
            lvi.Clear();

            if (xml != null)
            {
                foreach (adcFileInfo file in XML.Deserialize<List<adcFileInfo>>(xml))
                {
                    ListViewItem lv = new ListViewItem(file.FileName);
                    lv.SubItems.Add(file.Size.ToString());
                    lv.SubItems.Add(file.Date.ToString());
                    lv.Tag = file;
                    lvi.Add(lv);
                }
            }

            lvFiles.VirtualListSize = lvi.Count;
            lvFiles.Invalidate();

            updateItogoText();
        }

        /// <summary>
        /// Asks the service to drop the files that vanished from the disk, then reloads.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            Send("3");
            updateFilesList();
        }

        private void lvFiles_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == 0)
            {
                lvi = lvi.OrderBy(o => o.Text).ToList();
            }

            if (e.Column == 1)
            {
                lvi = lvi.OrderBy(o => ((adcFileInfo)o.Tag).Size).ToList();
            }

            if (e.Column == 2)
            {
                lvi = lvi.OrderBy(o => ((adcFileInfo)o.Tag).Date).ToList();
            }

            lvFiles.Invalidate();
        }

        private void lvFiles_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            e.Item = lvi[e.ItemIndex];
        }

        private void lvFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            updateItogoText();
        }

        /// <summary>
        /// Deletes the selected files from the disk while frmProgress shows how far it got; its
        /// Cancel stops before the next file. A file that cannot be deleted stays in the list.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            List<string> files = lvFiles.SelectedIndices.Cast<int>().Select(i => lvi[i].Text).ToList();
            if (files.Count == 0)
            {
                return;
            }

            frmProgress progress = new frmProgress();
            progress.GetPBMain().Maximum = files.Count;
            progress.Show(this);

            foreach (string file in files)
            {
                if (progress.IsDisposed)
                {
                    break;
                }
                progress.GetLMain().Text = file;
                try
                {
                    File.Delete(file);
                }
                catch (Exception)
                {
                }
                progress.GetPBMain().Value++;
                Application.DoEvents();
            }
            progress.Close();

            Send("3");
            updateFilesList();
        }

        /// <summary>
        /// The count and the total size in bytes of the selected files.
        /// </summary>
        private void updateItogoText()
        {
            long size = lvFiles.SelectedIndices.Cast<int>().Sum(i => ((adcFileInfo)lvi[i].Tag).Size);
            lblItogo.Text = String.Format(Loc("JalleLix.Common.FilesItogo"), lvFiles.SelectedIndices.Count, size);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmFiles_Load(object sender, EventArgs e)
        {
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            updateFilesList();
        }
    }

    public class frmTempFiles : frmFiles
    {
        public frmTempFiles() : base(1)
        {
        }
    }

    public class frmBigFiles : frmFiles
    {
        public frmBigFiles() : base(2)
        {
        }
    }

    public class frmVideoFiles : frmFiles
    {
        public frmVideoFiles() : base(3)
        {
        }
    }
}
