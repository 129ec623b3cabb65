/*
 * A tray-resident form that hosts the app's context menu and otherwise stays hidden. The
 * constructor loads the saved culture before any controls can be mapped. frmTary_Load then builds
 * the language menu, creates the mapper and applies the culture to the controls. Next it asks a
 * local HTTP service, whose port is read from the registry, for a registration status and may
 * prompt the user to buy. The menu opens cached child windows, opens a settings dialog or sends a
 * command to that service. The app leaves through the exit item or a broadcast close message,
 * because a user close only hides the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;


// Localization
using Genesis.Localization;
using Genesis.Localization.Mappings;
using System.Net;
using System.Collections.Specialized;

using System.Runtime.InteropServices;


namespace JalleLix
{
    [LocalizableClass]
    public partial class frmTary : Form
    {
        #region Constans
        /// <summary>
        /// Given to mapper.NullValue in frmTary_Load.
        /// </summary>
        private const string NOT_LOCALIZED = "[NOT LOCALIZED]";
        #endregion
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// RegisterWindowMessage returns the same id for the same string to every process in the
        /// session. Another process can broadcast "JalleLix_Close" to shut this tray down. Repeated
        /// calls return that same id.
        /// </summary>
        static uint GetMessage()
        {
            return RegisterWindowMessage("JalleLix_Close");
        }

        /// <summary>
        /// Every incoming message is compared with the registered id. On a match the app exits, but
        /// the message still goes on to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == GetMessage())
            {
                System.Windows.Forms.Application.Exit();
            }

            base.WndProc(ref m);
        }

        #region Variable localization
        /// <summary>
        /// Looks the key up in the mapper's current package. It needs frmTary_Load to have created
        /// mapper first; before that, mapper is null and this throws NullReferenceException.
        /// </summary>
        public string Loc(string name)
        {
            return mapper.Current[name];
        }
        /// <summary>
        /// The last package loaded by Localize(string); mapper.Current is set from it.
        /// </summary>
        LocalizationPackage current = null;
        /// <summary>
        /// Stays null until frmTary_Load, which makes Localize() a no-op during construction.
        /// </summary>
        LocalizationMapper mapper = null;
        #endregion


        /// <summary>
        /// Returns the menu item whose culture matches the saved one, ignoring case, so a saved
        /// "EN" selects an "en" package. If nothing matches, it returns null. In the branch taken,
        /// an item is chosen even when its package library is missing and it was not added to the
        /// menu.
        /// </summary>
        private ToolStripMenuItem SetupLanguages()
        {
            ToolStripMenuItem selected = null;
            LocalizationManager localManager = Program.LocalizationManager;
            // Fixed at false, so both submenus are hidden and only the flat list under cboLanguage
            // is built.
            bool complexLayout = false;
            string culture = JalleLix.Properties.Settings.Default.culture;

            // An empty saved culture falls back to "en"; the constructor does the same.
            if (culture == "")
            {
                culture = "en";
            }

            mnuAvailableLanguages.Visible = complexLayout;
            mnuUnavailableLanguages.Visible = complexLayout;

            if (complexLayout)
            {
                List<ToolStripMenuItem> availables = new List<ToolStripMenuItem>();
                List<ToolStripMenuItem> unavailables = new List<ToolStripMenuItem>();

                foreach (LocalizationDescriptor desc in localManager.Localizations)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(desc.Info.Name,
                        desc.Info.Flag, new EventHandler(this.Language_Click));
                    item.Tag = desc;

                    if (desc.IsPackageLibraryExists)
                    {
                        availables.Add(item);
                    }
                    else
                    {
                        // Disabled items are skipped by Language_Click, so an unavailable language
                        // can be listed but not chosen.
                        item.Enabled = false;
                        unavailables.Add(item);
                    }

                    if (string.Equals(desc.Info.Culture, culture, StringComparison.InvariantCultureIgnoreCase))
                    {
                        selected = item;
                    }
                }

                mnuAvailableLanguages.DropDownItems.AddRange(availables.ToArray());
                mnuUnavailableLanguages.DropDownItems.AddRange(unavailables.ToArray());
            }
            else
            {
                List<ToolStripMenuItem> availables = new List<ToolStripMenuItem>();

                foreach (LocalizationDescriptor desc in localManager.Localizations)
                {
                    ToolStripMenuItem item = new ToolStripMenuItem(desc.Info.Name,
                        desc.Info.Flag, new EventHandler(this.Language_Click));
                    item.Tag = desc;

                    if (desc.IsPackageLibraryExists)
                    {
                        availables.Add(item);
                    }

                    if (string.Equals(desc.Info.Culture, culture, StringComparison.InvariantCultureIgnoreCase))
                    {
                        selected = item;
                    }
                }

                cboLanguage.DropDownItems.AddRange(availables.ToArray());
            }

            return selected;
        }

        /// <summary>
        /// The culture is saved once its package has loaded; a failed load leaves the saved one and
        /// throws.
        /// </summary>
        private void Localize(string culture)
        {
            LocalizationPackage package = Program.LocalizationManager.Load(culture);
            if (package == null)
            {
                throw new LocalizationException("Package not load!");
            }

            JalleLix.Properties.Settings.Default.culture = culture;

            JalleLix.Properties.Settings.Default.Save();
            // current must be set before Localize() runs, because that method hands it to the
            // mapper.
            current = package;
            Localize();
        }
        private void Localize()
        {
            if (mapper == null)
            {
                return;
            }

            // The package is assigned before the controls are mapped, so Loc reads the same
            // package the form is now showing.
            mapper.Current = current;
 
            mapper.Localize(this);
        }

        /// <summary>
        /// Called by the language items and also directly from frmTary_Load with the saved
        /// culture's item. On success, the cboLanguage caption and image switch to the chosen
        /// language. A failed load keeps the old caption and shows an error box instead.
        /// </summary>
        private void Language_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;
            if (item.Enabled)
            {
                try
                {
                    this.Localize((item.Tag as LocalizationDescriptor).Info.Culture);
                    cboLanguage.Text = item.Text;
                    cboLanguage.Image = item.Image;
                }
                catch (LocalizationException ex)
                {
                    MessageBox.Show(ex.Message, "Error localization!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Unknown error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        private void mnuLocalization_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("LocalizationViewer.exe");
        }
        #region Constructors

        /// <summary>
        /// Localize(culture) here loads the package and saves the culture. Control text only
        /// changes once frmTary_Load has created the mapper.
        /// </summary>
        public frmTary()
        {
            InitializeComponent();
            // Mono's NotifyIcon(IContainer) does not add itself to the container; without this the
            // icon is left to its finalizer, which fails once the display is closed.
            components.Add(notifyIcon);
            notifyIcon.Text = "JalleLix";
            // The designer also wires notifyIcon_DoubleClick. A double-click therefore both
            // re-hides this form and opens the temp-files window.
            notifyIcon.DoubleClick += new EventHandler(frmTary_Shown);


            string culture = JalleLix.Properties.Settings.Default.culture;

            if (culture == "")
            {
                culture = "en";
            }

  
            Localize(culture);
        }
        #endregion

        #region MyCode
        /// <summary>
        /// The form is hidden rather than closed, so the tray icon becomes the only way back to it.
        /// </summary>
        private void MinimizeToTray()
        {

            this.notifyIcon.Visible = true;
            this.Hide();

        }

        private void RestoreFromTray()
        {
            // The tray icon is hidden while the form is on screen and shown again by MinimizeToTray.
            this.notifyIcon.Visible = false;
            this.Show();
            this.WindowState = FormWindowState.Normal;
            this.Activate();
        }
        #endregion

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Each child window is cached and recreated when Show throws. That happens when the field
        /// is still null or the window was closed and disposed.
        /// </summary>
        frmTempFiles tempFiles = null;
        frmBigFiles bigFiles = null;
        frmVideoFiles videoFiles = null;

        /// <summary>
        /// Whenever the form is shown, it is pushed straight back to the tray.
        /// </summary>
        private void frmTary_Shown(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
            MinimizeToTray();
        }
        public static int getRegistration()
        {
            string RegPath = "eba19853-37cc-4c68-aa0c-cbc3de8b1607";
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Zennovo\JalleLix\" + RegPath);
            string port = (string)key.GetValue("Port");
            string result = "1";


            try
            {
                using (var client = new WebClient())
                {
                    var values = new NameValueCollection();
                    values["Command"] = "6";
                    values["FileName"] = "__no_file_name__";

                    var response = client.UploadValues("http://127.0.0.1:" + port, values);
                    result = System.Text.Encoding.Default.GetString(response);

                }
            }
            catch (Exception e)
            {
                Log log = new Log();
                log.Send("Error: " + e.Message);


            }

            // A response that is not integer text makes int.Parse throw FormatException to the
            // caller.
            return int.Parse(result);
        }

        #region Load and Close form

        /// <summary>
        /// The order matters. SetupLanguages finds the saved culture's item, and the mapper must
        /// exist before Language_Click so the controls actually get mapped. The registration check
        /// follows, then the form goes to the tray.
        /// </summary>
        private void frmTary_Load(object sender, EventArgs e)
        {

            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            ToolStripMenuItem selected = this.SetupLanguages();

            // Localizable class initialation mapper
            mapper = new LocalizationMapper();
            mapper.NullValue = NOT_LOCALIZED;

            this.Language_Click(selected, EventArgs.Empty);

            //check for registration status
            if (getRegistration() == 2)
            {
                if (MessageBox.Show(this.Loc("JalleLix.Common.Buy"),
                    "JalleLix", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start(this.Loc("JalleLix.Common.BuyLink"));
                    RegisterForm register2 = new RegisterForm();
                    register2.Show();
                }
            }
            // With status 1, answering No exits the application; Yes opens the buy link and the
            // register form.
            if (getRegistration() == 1)
            {
                if (MessageBox.Show(this.Loc("JalleLix.Common.Buy"),
                    "JalleLix", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    System.Diagnostics.Process.Start(this.Loc("JalleLix.Common.BuyLink"));
                    RegisterForm register = new RegisterForm();
                    register.Show();
                }
                else
                {
                    Application.Exit();
                }
            }

            this.WindowState = FormWindowState.Minimized;
            MinimizeToTray();


        }

        /// <summary>
        /// Only a user close is turned into minimize-to-tray. Application.Exit, a shutdown or other
        /// close reasons go ahead normally.
        /// </summary>
        private void frmTary_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
                MinimizeToTray();
            }
        }
        #endregion



        private void frmTary_Resize(object sender, EventArgs e)
        {
            // Mono raises Resize from InitializeComponent's ResumeLayout, before the window exists;
            // restoring then would show and load the form inside its constructor.
            if (!this.IsHandleCreated)
            {
                return;
            }

            // Minimized goes to the tray and Normal restores from it; Maximized changes neither.
            if (FormWindowState.Minimized == this.WindowState)
            {
                MinimizeToTray();

            }
            else if (this.WindowState == FormWindowState.Normal)
                RestoreFromTray();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }







        /// <summary>
        /// A new settings dialog is created each time and shown modally, which blocks this form's
        /// menu until it closes.
        /// </summary>
        private void setupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSettings frm = new frmSettings();

            frm.ShowDialog();

        }

        /// <summary>
        /// Shared by the menu item and the icon double-click, so both reuse the same temp-files
        /// window.
        /// </summary>
        private void showTempFiles()
        {
          try
              {
                tempFiles.Show();
                tempFiles.Activate();
            }
          catch (Exception)
          {
              tempFiles = new frmTempFiles();
              tempFiles.Show();
              tempFiles.Activate();
          }
            
        }

        private void tmpFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showTempFiles();
        }

        /// <summary>
        /// Same show-or-recreate pattern as showTempFiles, using the bigFiles field.
        /// </summary>
        private void bigFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {

            try
            {
                bigFiles.Show();
                bigFiles.Activate();
            }
            catch (Exception)
            {
                bigFiles = new frmBigFiles();
                bigFiles.Show();
                bigFiles.Activate();
            }

        }

        /// <summary>
        /// Same show-or-recreate pattern, using the videoFiles field.
        /// </summary>
        private void videoFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                videoFiles.Show();
                videoFiles.Activate();
            }
            catch (Exception)
            {
                videoFiles = new frmVideoFiles();
                videoFiles.Show();
                videoFiles.Activate();
            }
        }

        private void notifyIcon_Click(object sender, EventArgs e)
        {
 
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            showTempFiles();
            
        }

        private void notifyIcon_MouseUp(object sender, MouseEventArgs e)
        {
          
            
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {

        }

        private void cmsMain_Opening(object sender, CancelEventArgs e)
        {

        }

        /// <summary>
        /// Reads the port the same way as getRegistration and posts Command=8 to the local service.
        /// The response is ignored, and a failure is only logged.
        /// </summary>
        private void miFindNow_Click(object sender, EventArgs e)
        {

            string RegPath = "eba19853-37cc-4c68-aa0c-cbc3de8b1607";
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Zennovo\JalleLix\" + RegPath);
            string port = (string)key.GetValue("Port");


            try
            {
                using (var client = new WebClient())
                {
                    var values = new NameValueCollection();
                    values["Command"] = "8";

                    client.UploadValues("http://127.0.0.1:" + port, values);

                }
            }
            catch (Exception er)
            {
                Log log = new Log();
                log.Send("Error: " + er.Message);


            }

        }
    }
}
