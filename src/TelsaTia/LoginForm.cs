/*
 * Checks the IP address and port typed into the login dialog and sets DialogResult to OK only when
 * both pass. Otherwise it shows a message and leaves the dialog open with focus on the field that
 * failed.
 */
using System.Net;
using System;
using System.Windows.Forms;

namespace TelsaTia
{
    public partial class LoginForm : Form
    {
        public LoginForm()
        {
            InitializeComponent();
        }

        private void OnButton_Ok_Click(object sender, EventArgs e)
        {
            string strIP = ComboBox_IP.Text.Trim();
            int nPort = 0;

            if (string.IsNullOrEmpty(strIP))
            {
                MessageBox.Show("IP 주소를 입력해 주세요.", "IP 확인");
                ComboBox_IP.Select();
                return;
            }

            try
            {
                // Parse throws on text that is not an IPv4 or IPv6 address, and the catch below
                // turns that into a message. On success strIP holds the parsed address's own text
                // form.
                strIP = IPAddress.Parse(strIP).ToString();
            }
            catch(Exception ex)
            {
                System.Console.WriteLine("LoginForm.OnButton_Ok_Click : " + ex.Message);
                MessageBox.Show("잘못된 IP 주소입니다. 확인 후 다시 시도하세요.", "IP 확인");
                ComboBox_IP.Select();
                return;
            }

            if (string.IsNullOrEmpty(TextBox_Port.Text.Trim()))
            {
                MessageBox.Show("Port 를 입력해 주세요.", "Port 확인");
                TextBox_Port.Select();
                return;
            }

            // Accepts only whole numbers from IPEndPoint.MinPort to MaxPort (0 to 65535), so
            // "70000" or "8o80" is refused.
            if (!int.TryParse(TextBox_Port.Text.Trim(), out nPort) || nPort < IPEndPoint.MinPort || nPort > IPEndPoint.MaxPort)
            {
                MessageBox.Show("정확한 Port 를 입력해 주세요.", "Port 확인");
                TextBox_Port.Select();
                return;
            }

            // The OK button has no DialogResult of its own, so this line is what closes a modally
            // shown dialog, and it runs only after every check has passed.
            this.DialogResult = DialogResult.OK;
        }

        private void OnButton_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void OnLoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void OnLoginForm_Load(object sender, EventArgs e)
        {
        }

        private void OnLoginForm_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}
