using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Genesis.Localization;
using JalleLix.Properties;

namespace JalleLix
{
    static class Program
    {
        private const string NOT_LOCALIZED = "[NOT LOCALIZED]";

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
            // Packages are looked up next to the executable, whatever the working directory.
            LocalizationManager.BasePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Localization");
            LocalizationManager.Initialize();

            try
            {
                LocalizationManager.DetectAllLocalizations();
            }
            catch (LocalizationException ex)
            {
                MessageBox.Show(ex.Message, "JalleLix", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Disposed here, while the display is still open, so that its tray icon is removed.
            using (frmTary tray = new frmTary())
            {
                try
                {
                    Application.Run(tray);
                }
                catch (ObjectDisposedException) when (tray.IsDisposed)
                {
                    // Under Mono, Application.Exit from frmTary_Load (No to the licence question)
                    // disposes the form while Run is still showing it: the program has ended as asked.
                }
            }
        }

        /// <summary>
        /// Localizes a window from the package of the saved culture, as frmProgress does, and
        /// returns its mapper. Throws LocalizationException if the package cannot be loaded.
        /// </summary>
        public static LocalizationMapper Localize(Form window)
        {
            LocalizationPackage pkg = LocalizationManager.Load(Settings.Default.culture);
            if (pkg == null)
            {
                throw new LocalizationException("Package not load!");
            }
            LocalizationMapper mapper = new LocalizationMapper();
            mapper.NullValue = NOT_LOCALIZED;
            mapper.Current = pkg;
            mapper.Localize(window);
            return mapper;
        }

        /// <summary>
        /// Posts a command to the local service at the port it saved in the registry, as
        /// frmTary.getRegistration does, and returns its reply; a failure is logged and gives null.
        /// </summary>
        public static string SendCommand(NameValueCollection values)
        {
            try
            {
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Zennovo\JalleLix\eba19853-37cc-4c68-aa0c-cbc3de8b1607");
                string port = (string)key.GetValue("Port");

                using (var client = new WebClient())
                {
                    return Encoding.UTF8.GetString(client.UploadValues("http://127.0.0.1:" + port, values));
                }
            }
            catch (Exception er)
            {
                Log log = new Log();
                log.Send("Error: " + er.Message);
                return null;
            }
        }
    }
}
