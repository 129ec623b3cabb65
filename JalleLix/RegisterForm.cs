using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Genesis.Localization.Mappings;

namespace JalleLix
{
    /// <summary>
    /// Opened after the buy link: sends the buyer's name and serial number to the service, which
    /// checks the serial (Command 7).
    /// </summary>
    [LocalizableClass()]
    public partial class RegisterForm : Form
    {
        public RegisterForm()
        {
            InitializeComponent();
            Program.Localize(this);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var values = new NameValueCollection();
            values["Command"] = "7";
            values["Name"] = txtName.Text;
            values["SerialNumber"] = txtSerial.Text;
            Program.SendCommand(values);
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void RegisterForm_Load(object sender, EventArgs e)
        {
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }
    }
}
