/*
 * Starts the viewer by building one shared LocalizationManager rooted at the Localization folder
 * beside the executable and detecting the localizations in it. The main form opens only if
 * detection succeeds, and it reads the manager through the static property.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Genesis.Localization;

namespace LocalizationViewer
{
    static class Program
    {
        public const string CAPTION = "Localization Viewer";

        /// <summary>
        /// Set once in Main before the form is created; frmMain reads it when its Load event builds
        /// the language menu.
        /// </summary>
        public static LocalizationManager LocalizationManager
        {
            get;
            private set;
        }
        
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            LocalizationManager = new LocalizationManager();
            LocalizationManager.BasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Localization");
            LocalizationManager.Initialize();
                        
            try
            {
                LocalizationManager.DetectAllLocalizations();
            }
            catch(LocalizationException ex)
            {
                // A detection failure ends Main here, so no form is shown.
                MessageBox.Show(ex.Message, "Ошибка локализации", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            var frm = new frmMain();
            frm.StartupCulture = "ru";
            frm.ShowUnavailablePackages = false;
            Application.Run(frm);
            
        }
    }
}
