/*
 * Shows one localization package's entries in a grid, lets them be edited and saved, and tests a
 * numbered lookup. Load builds the language menu from Program.LocalizationManager, creates the
 * mapper and loads the startup culture. Choosing a language loads its package into current, maps
 * it onto the form's captions and refills the grid. Cell edits write into current and remap the
 * form, and each of these paths ends in UpdateValue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Genesis.Localization;
using Genesis.Localization.Mappings;

namespace LocalizationViewer
{
    [LocalizableClass("Text", "CAPTION")]
    public partial class frmMain : Form
    {
        const string NOT_LOCALIZED = "[NOT LOCALIZED]";
        
        LocalizationManager manager = null;
        /// <summary>
        /// Null until a language loads; UpdateValue and cmdSave_Click check for that.
        /// </summary>
        LocalizationPackage current = null;
        LocalizationMapper mapper = null;

        string _formatString;

        #region properties
        
        public bool ShowUnavailablePackages { get; set; }

        public string StartupCulture { get; set; }

        /// <summary>
        /// Null is stored as an empty string, and each set refreshes the result label.
        /// </summary>
        public string FormatString
        {
            get
            {
                return _formatString;
            }
            set
            {
                _formatString = value ?? "";
                UpdateValue();
            }
        }
        #endregion        

        #region initialization

        public frmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the item whose culture equals StartupCulture ignoring case (the last one if
        /// several match), or null. Items for packages without a library go disabled into the
        /// Unavailable submenu, or are left out when ShowUnavailablePackages is false.
        /// </summary>
        ToolStripMenuItem SetupLanguages()
        {
            ToolStripMenuItem startupItem = null;
            manager = Program.LocalizationManager;
            
            mnuAvailableLanguages.Visible = ShowUnavailablePackages;
            mnuUnavailableLanguages.Visible = ShowUnavailablePackages;

            if (ShowUnavailablePackages)
            {
                List<ToolStripMenuItem> okList = new List<ToolStripMenuItem>();
                List<ToolStripMenuItem> badList = new List<ToolStripMenuItem>();

                foreach (var item in manager.Localizations)
                {
                    var menuItem = new ToolStripMenuItem(item.Info.Name, item.Info.Flag, Language_Click);
                    menuItem.Tag = item;

                    if (item.IsPackageLibraryExists)
                        okList.Add(menuItem);
                    else
                    {
                        menuItem.Enabled = false;
                        badList.Add(menuItem);
                    }

                    if (string.Equals(item.Info.Culture, StartupCulture, StringComparison.InvariantCultureIgnoreCase))
                        startupItem = menuItem;
                }

                mnuAvailableLanguages.DropDownItems.AddRange(okList.ToArray());
                mnuUnavailableLanguages.DropDownItems.AddRange(badList.ToArray());
            }
            else
            {
                var list = new List<ToolStripMenuItem>();
                foreach (var item in manager.Localizations)
                {
                    var menuItem = new ToolStripMenuItem(item.Info.Name, item.Info.Flag, Language_Click);
                    menuItem.Tag = item;

                    if (item.IsPackageLibraryExists)
                        list.Add(menuItem);

                    if (string.Equals(item.Info.Culture, StartupCulture, StringComparison.InvariantCultureIgnoreCase))
                        startupItem = menuItem;
                }
                cboLanguage.DropDownItems.AddRange(list.ToArray());
            }

            return startupItem;
        }

        /// <summary>
        /// Cancels any pending grid edit before current changes; a null package becomes a
        /// LocalizationException, which Language_Click reports.
        /// </summary>
        void Localize(string culture)
        {
            datGrid.CancelEdit();
            var item = manager.Load(culture);
            if (item == null)
                throw new LocalizationException("Пакет не загружен");

            current = item;
            Localize();
        }

        /// <summary>
        /// Reapplies current to the form through the mapper; used after loading and after each cell
        /// edit.
        /// </summary>
        void Localize()
        {
            mapper.Current = current;
            mapper.Localize(this);
            UpdateValue();
        }
        #endregion
        
        /// <summary>
        /// Rows are sorted by the key's string form, so integer keys 10 and 2 give "10" before "2".
        /// Tag keeps the original key object for datGrid_CellValueChanged, and non-string values
        /// show as empty cells.
        /// </summary>
        void UpdateGrid()
        {
            datGrid.Rows.Clear();
            var ht = current.Hash;
            foreach (DictionaryEntry item in ht.Cast<DictionaryEntry>().OrderBy(x => x.Key.ToString()))
            {
                var row = new DataGridViewRow();
                row.CreateCells(datGrid);
                row.Tag = item.Key;
                row.Cells[0].Value = item.Key;
                row.Cells[1].Value = item.Value as string;
                datGrid.Rows.Add(row);
            }
        }

        /// <summary>
        /// Shows an orange-red "null" when no package is loaded, when txtNumber is not an integer
        /// (such as "abc"), or when the FUNCTION_TEST lookup is blank.
        /// </summary>
        void UpdateValue()
        {
            string val = null;
            int number;
            if (current != null && int.TryParse(txtNumber.Text, out number))
                val = current["FUNCTION_TEST", number];

            if (string.IsNullOrWhiteSpace(val))
            {
                lblValue.ForeColor = Color.OrangeRed;
                lblValue.Text = "null";
            }
            else
            {
                lblValue.ForeColor = SystemColors.ControlText;
                lblValue.Text = val;
            }
        }

        #region event handlers

        /// <summary>
        /// SetupLanguages runs before the mapper exists, and the mapper must exist before
        /// Language_Click calls Localize. A null startup item is ignored there, leaving the grid
        /// empty.
        /// </summary>
        void frmMain_Load(object sender, EventArgs e)
        {
            var menuItem = SetupLanguages();
            mapper = new LocalizationMapper();
            mapper.NullValue = NOT_LOCALIZED;
            Language_Click(menuItem, EventArgs.Empty); // load startup culture
            txtNumber.Text = "0";
        }


        /// <summary>
        /// Disabled items are skipped. cboLanguage takes the item's caption and flag only after
        /// loading and the grid refresh succeed; otherwise an error box appears and the caption
        /// stays as it was.
        /// </summary>
        void Language_Click(object sender, EventArgs e)
        {
            var mnu = sender as ToolStripMenuItem;
            if (mnu != null && mnu.Enabled)
            {
                try
                {
                    Localize((mnu.Tag as LocalizationDescriptor).Info.Culture);
                    UpdateGrid();
                    cboLanguage.Text = mnu.Text;
                    cboLanguage.Image = mnu.Image;
                }
                catch (LocalizationException ex)
                {
                    MessageBox.Show(ex.Message, "Ошибка локализации", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Неизвестная ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        private void datGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only value-column edits are written: the row Tag picks the string or integer
            // indexer, null becomes empty, and Localize() remaps the form so captions show the
            // edit.
            if (e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                var row = datGrid.Rows[e.RowIndex];
                var key = row.Tag;
                var value = (row.Cells[1].Value as string ?? "").Trim();
                if (key is string)
                    current[key as string] = value;
                else
                    current[(int)key] = value;

                Localize();
            }
        }

        private void txtNumber_TextChanged(object sender, EventArgs e)
        {
            UpdateValue();
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            if (current != null)
                current.Save();
        }

        /// <summary>
        /// Selects the next row after the current one, wrapping round, whose key or value holds the
        /// text of the search box.
        /// </summary>
        private void cmdSearch_Click(object sender, EventArgs e)
        {
            string text = txtSearch.Text;
            if (text == "" || datGrid.Rows.Count == 0)
                return;

            // Starting past the current row lets repeated clicks step through matches: with 5 rows
            // and row 4 current, the first row tested is 5 % 5 = 0. With no match, the selection
            // stays.
            int start = datGrid.CurrentRow == null ? 0 : datGrid.CurrentRow.Index + 1;
            for (int i = 0; i < datGrid.Rows.Count; i++)
            {
                var row = datGrid.Rows[(start + i) % datGrid.Rows.Count];
                if (Convert.ToString(row.Cells[0].Value).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0 ||
                    Convert.ToString(row.Cells[1].Value).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    datGrid.CurrentCell = row.Cells[0];
                    return;
                }
            }
        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
