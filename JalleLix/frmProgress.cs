/*
 * Progress dialog that localizes itself on construction. Its progress bar and status label are
 * handed out through getters, so the code that owns the work can update them directly. Cancel only
 * closes the dialog, and the timer and closing handlers do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using JalleLix.Properties;
using Genesis.Localization;
using Genesis.Localization.Mappings;

namespace JalleLix
{
    [LocalizableClass()]
    public partial class frmProgress : Form
    {
        private LocalizationMapper mapper;
        private const string NOT_LOCALIZED = "[NOT LOCALIZED]";


        /// <summary>
        /// Throws if the localization package for the saved culture cannot be loaded, so the dialog
        /// never appears with untranslated texts.
        /// </summary>
        public frmProgress()
        {
            InitializeComponent();
            LocalizationPackage pkg = Program.LocalizationManager.Load(Settings.Default.culture);
            if (pkg == null)
            {
                throw new LocalizationException("Package not load!");
            }
            this.mapper = new LocalizationMapper();
            this.mapper.NullValue = NOT_LOCALIZED;
            this.mapper.Current = pkg;
            this.mapper.Localize(this);

        }

        /// <summary>
        /// Returns the form's own control rather than a copy, so updates made by the caller show on
        /// screen.
        /// </summary>
        public ProgressBar GetPBMain()
        {
            return this.pbMain;
        }

        public Label GetLMain()
        {
            return this.lMain;
        }

        private void tmMain_Tick(object sender, EventArgs e)
        {
            
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void frmProgress_Load(object sender, EventArgs e)
        {
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }
    }
}
