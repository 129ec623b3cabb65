/*
 * Shows the lines of a text file in the application's data folder as a virtual list and lets the
 * user remove the selected lines, reveal them in Explorer or open their shell Properties dialog.
 * The constructor localizes the form and builds the file path, Load restores saved geometry and
 * fills the list, and FormClosing saves the geometry back to Settings. updateTempFilesList is the
 * single refill path: it rereads the file into excludeList, rebuilds the lvi items and resets
 * VirtualListSize. RetrieveVirtualItem serves rows straight from lvi, so lvi and VirtualListSize
 * must always change together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO;
using System.Resources;
using System.Reflection;
using JalleLix.Properties;
using Genesis.Localization;
using Genesis.Localization.Mappings;

namespace JalleLix
{
    [LocalizableClass()]
    public partial class frmExcludeFiles : Form
    {
        /// <summary>
        /// Looks the key up in the package assigned to the mapper in the constructor, so it can be
        /// called only after construction has finished.
        /// </summary>
        public string Loc(string name)
        {
            return mapper.Current[name];
        }

        /// <summary>
        /// Native shell call used by ShowFileProperties. It takes the structure below by reference.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

        /// <summary>
        /// Sequential layout mirrors the native SHELLEXECUTEINFO field order. Auto charset makes
        /// the LPTStr strings marshal in the same width as the ShellExecuteEx entry point chosen at
        /// run time.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public struct SHELLEXECUTEINFO
        {
            /// <summary>
            /// Must hold the marshaled size of this structure before the call; ShowFileProperties
            /// sets it with Marshal.SizeOf.
            /// </summary>
            public int cbSize;
            public uint fMask;
            public IntPtr hwnd;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string lpVerb;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string lpFile;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string lpParameters;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string lpDirectory;
            public int nShow;
            public IntPtr hInstApp;
            public IntPtr lpIDList;
            [MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)]
            public string lpClass;
            public IntPtr hkeyClass;
            public uint dwHotKey;
            public IntPtr hIcon;
            public IntPtr hProcess;
        }

        private const int SW_SHOW = 5;
        /// <summary>
        /// Invoke-ID-list mask. Together with the "properties" verb, it makes the shell open the
        /// file's Properties dialog instead of running the file.
        /// </summary>
        private const uint SEE_MASK_INVOKEIDLIST = 12;

        private LocalizationMapper mapper;
        /// <summary>
        /// Assigned as the mapper's NullValue in the constructor.
        /// </summary>
        private const string NOT_LOCALIZED = "[NOT LOCALIZED]";
        
        private List<adcFileInfo> tmpFiles = new List<adcFileInfo>();

        /// <summary>
        /// Full path built in the constructor. It is read on every refresh and rewritten by the
        /// delete handler.
        /// </summary>
        string iniFileName;
        /// <summary>
        /// Last lines read from the file. The delete handler filters this array and writes it back.
        /// </summary>
        string[] excludeList;


        private void listView_MouseClick(object sender, MouseEventArgs e)
        {
            ListView o=(ListView)sender;

            System.Windows.Forms.ListViewItem item = o.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                // Treats a click within 16 pixels of the item's left edge as a click on its check
                // box. For an item whose Left is 0, a click at X=10 toggles it and a click at X=20
                // does not.
                if (e.X < item.Bounds.Left + 16) 
                {
                    item.Checked = !item.Checked;
                    o.Invalidate(item.Bounds);
                }
            }
        }


        private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView o = (ListView)sender;

            System.Windows.Forms.ListViewItem item = o.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                o.Invalidate(item.Bounds);
            }
        }





        /// <summary>
        /// Localizing here, right after InitializeComponent, means the controls exist before the
        /// mapper rewrites their texts. If the package for the saved culture cannot be loaded,
        /// construction fails with an exception.
        /// </summary>
        public frmExcludeFiles(string iniFile)
        {
            
            InitializeComponent();
            LocalizationPackage pkg =
        Program.LocalizationManager.Load(Settings.Default.culture);
            if (pkg == null)
            {
                throw new LocalizationException("Package not load!");
            }
            this.mapper = new LocalizationMapper();
            this.mapper.NullValue = NOT_LOCALIZED;
            this.mapper.Current = pkg;
            this.mapper.Localize(this);

            // Resolves the name against a "data" subfolder beside the running assembly. For an
            // assembly in folder D and iniFile "x.ini", the path becomes D\data\x.ini.
            iniFileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\data\\" + iniFile;
            
        }

        private void btnTest_Click(object sender, EventArgs e)
        {
            frmSettings dlgSettings = new frmSettings();
            dlgSettings.ShowDialog();
        }

        /// <summary>
        /// Backing store for the virtual list view. Its order is the display order, so indexes in
        /// the view map directly to positions in this list.
        /// </summary>
        List<ListViewItem> lvi = new List<ListViewItem>();

        private void updateTempFilesList()
        {
            // Clears the old items before rereading, so every refresh reflects only the current
            // file contents. Each line becomes one item, and empty lines are included.
            lvi.Clear();
            excludeList = File.ReadAllLines(iniFileName);

            foreach (string s in excludeList)
            {
                ListViewItem lv = new ListViewItem();
                lv.Text = s;
                lvi.Add(lv);
            }
            
            // Setting VirtualListSize to lvi.Count keeps RetrieveVirtualItem from asking for an
            // index past the end of lvi.
            lvTempFiles.VirtualListSize = lvi.Count;
            lvTempFiles.Invalidate();

            updateItogoText();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            updateTempFilesList();
        }

        private void lvTempFiles_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            // Sorts by replacing lvi with a newly ordered copy. The count does not change, so only
            // a repaint is needed.
            if (e.Column == 0)
            {
                lvi = lvi.OrderBy(o => o.Text).ToList();
            }

            if (e.Column == 1)
            {
                lvi = lvi.OrderBy(o => long.Parse(o.SubItems[1].Text)).ToList();
            }

            if (e.Column == 2)
            {
                lvi = lvi.OrderBy(o => DateTime.Parse(o.SubItems[2].Text)).ToList();
            }

            lvTempFiles.Invalidate();
        }

        private void lvTempFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void lvTempFiles_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            // Virtual mode asks for each visible row by index, and the handler answers with the
            // matching entry of lvi.
            e.Item = lvi[e.ItemIndex];
        }

        private void lvTempFiles_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
            if (!e.Item.Checked)
            {
                e.Item.Checked = true;
                e.Item.Checked = false;
            }
        }


        /// <summary>
        /// Uses the same left-edge check-box rule as above, then refreshes the summary label so the
        /// selection count stays current after the click.
        /// </summary>
        private void lvTempFiles_MouseClick(object sender, MouseEventArgs e)
        {
            ListView o = (ListView)sender;

            System.Windows.Forms.ListViewItem item = o.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                if (e.X < item.Bounds.Left + 16)
                {
                    item.Checked = !item.Checked;
                    o.Invalidate(item.Bounds);
                }
            }
            updateItogoText();
        }

        private void lvTempFiles_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView o = (ListView)sender;

            System.Windows.Forms.ListViewItem item = o.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                o.Invalidate(item.Bounds);
            }

            updateItogoText();

        }

        private void frmExcludeFiles_Load(object sender, EventArgs e)
        {
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        
            // A zero width or height means no geometry has been saved yet, so the form falls back
            // to a default of 1131 by 530.
            if (Settings.Default.ExcludeSize.Width == 0 || Settings.Default.ExcludeSize.Height == 0)
            {
                this.Width = 1131;
                this.Height = 530;
            }
            else
            {
                
                this.WindowState = Settings.Default.ExcludeState;
                // A saved Minimized state is restored as Normal, so the window does not open
                // minimized.
                if (this.WindowState == System.Windows.Forms.FormWindowState.Minimized) this.WindowState = System.Windows.Forms.FormWindowState.Normal;
                this.Location = Settings.Default.ExcludeLocation;
                this.Size = Settings.Default.ExcludeSize;
            }

            // A saved column width of 0 counts as unset, and the column gets the default of 700.
            if (Settings.Default.ExcludeCol1 == 0)
            {
                lvTempFiles.Columns[0].Width = 700;
            }
            else
            {
                lvTempFiles.Columns[0].Width = Settings.Default.ExcludeCol1;
            }
            
            // Fills the list last, once the size and column width are in place. File.ReadAllLines
            // throws if the file does not exist.
            updateTempFilesList();
        }



        private void btnDelete_Click(object sender, EventArgs e)
        {


            // Reading Items[i] in virtual mode goes through RetrieveVirtualItem, so i is a
            // position in lvi. Each selected item's text is filtered out of excludeList. Every
            // line equal to that text is removed, so duplicate lines go together.
            for (int i = 0; i < lvTempFiles.VirtualListSize; i++)
            {
                ListViewItem item = lvTempFiles.Items[i];
                if (item.Selected)
                {
                    excludeList = excludeList.Where(val => val != item.Text).ToArray();  
                }
            }
            // Writes the filtered lines back to the file, then rereads it, so the view matches
            // exactly what is on disk.
            File.WriteAllLines(iniFileName, excludeList);
            
            updateTempFilesList();
            

        }

        private void miInvert_Click(object sender, EventArgs e)
        {
        }


        private void miSelectAll_Click(object sender, EventArgs e)
        {
            
            int i = 0;
            // Adds every index from 0 to lvi.Count minus 1 to the view's selection.
            foreach (ListViewItem item in lvi)
            {
                lvTempFiles.SelectedIndices.Add(i);
                i++;
            }

            updateItogoText();
        }

        private void cmsMain_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Fills the structure and asks the shell to show the Properties dialog for Filename. The
        /// return value is ShellExecuteEx's success flag.
        /// </summary>
        public static bool ShowFileProperties(string Filename)
        {
            SHELLEXECUTEINFO info = new SHELLEXECUTEINFO();
            info.cbSize = System.Runtime.InteropServices.Marshal.SizeOf(info);
            info.lpVerb = "properties";
            info.lpFile = Filename;
            info.nShow = SW_SHOW;
            info.fMask = SEE_MASK_INVOKEIDLIST;
            return ShellExecuteEx(ref info);
        }


        private void miOpenSource_Click(object sender, EventArgs e)
        {

            

            // Starts one Explorer window per selected item. Each window is opened with that file
            // highlighted.
            for (int i = 0; i < lvTempFiles.VirtualListSize; i++)
            {
                ListViewItem item = lvTempFiles.Items[i];
                if (item.Selected)
                {
                    var loProcess = new Process();
                    var loProcessInfo = new ProcessStartInfo();
                    string path = item.Text;
                    loProcessInfo.CreateNoWindow = true;
                    loProcessInfo.WindowStyle = ProcessWindowStyle.Normal;
                    loProcessInfo.FileName = "explorer";
                    // Quotes are removed from the path, so the whole path stays inside the single
                    // quoted argument after /select.
                    loProcessInfo.Arguments = "/n, /select, \"" + path.Replace("\"", "") + "\"";
                    loProcess.StartInfo = loProcessInfo;
                    loProcess.Start();
                    loProcess.Dispose();
                }
            }
        }

        private void miShowPropertyes_Click(object sender, EventArgs e)
        {
            
            for (int i = 0; i < lvTempFiles.VirtualListSize; i++)
            {
                ListViewItem item = lvTempFiles.Items[i];
                if (item.Selected)
                {
                    ShowFileProperties(item.Text);
                }
            }
        }

        private void updateItogoText()
        {
            // The localized format string gets a single argument, which is the number of selected
            // rows.
            lblItogo.Text = String.Format(Loc("JalleLix.Common.ExcludeItogo"), lvTempFiles.SelectedIndices.Count);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmExcludeFiles_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Default.ExcludeState = this.WindowState;
            // When the form is maximized or minimized, RestoreBounds holds the normal-state
            // bounds. Saving those bounds lets Load restore a sensible Normal size together with
            // the saved state.
            if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
            {
                Settings.Default.ExcludeLocation = this.Location;
                Settings.Default.ExcludeSize = this.Size;
            }
            else
            {
                Settings.Default.ExcludeLocation = this.RestoreBounds.Location;
                Settings.Default.ExcludeSize = this.RestoreBounds.Size;
            }

            Settings.Default.ExcludeCol1 = lvTempFiles.Columns[0].Width;

            Settings.Default.Save();
        }

    }
}
