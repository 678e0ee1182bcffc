namespace TelsaTia
{
    partial class LoginForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.Button_Ok = new System.Windows.Forms.Button();
            this.ComboBox_IP = new System.Windows.Forms.ComboBox();
            this.Label_IP = new System.Windows.Forms.Label();
            this.Label_Port = new System.Windows.Forms.Label();
            this.TextBox_Port = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button_Cancel.Location = new System.Drawing.Point(123, 70);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Button_Cancel.TabIndex = 3;
            this.Button_Cancel.Text = "취소(&C)";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.Button_Cancel.Click += new System.EventHandler(this.OnButton_Cancel_Click);
            // 
            // Button_Ok
            // 
            this.Button_Ok.Location = new System.Drawing.Point(42, 70);
            this.Button_Ok.Name = "Button_Ok";
            this.Button_Ok.Size = new System.Drawing.Size(75, 23);
            this.Button_Ok.TabIndex = 2;
            this.Button_Ok.Text = "확인(&O)";
            this.Button_Ok.UseVisualStyleBackColor = true;
            this.Button_Ok.Click += new System.EventHandler(this.OnButton_Ok_Click);
            // 
            // ComboBox_IP
            // 
            this.ComboBox_IP.FormattingEnabled = true;
            this.ComboBox_IP.Location = new System.Drawing.Point(52, 11);
            this.ComboBox_IP.Name = "ComboBox_IP";
            this.ComboBox_IP.Size = new System.Drawing.Size(171, 20);
            this.ComboBox_IP.TabIndex = 0;
            // 
            // Label_IP
            // 
            this.Label_IP.AutoSize = true;
            this.Label_IP.Location = new System.Drawing.Point(12, 14);
            this.Label_IP.Name = "Label_IP";
            this.Label_IP.Size = new System.Drawing.Size(16, 12);
            this.Label_IP.TabIndex = 6;
            this.Label_IP.Text = "IP";
            // 
            // Label_Port
            // 
            this.Label_Port.AutoSize = true;
            this.Label_Port.Location = new System.Drawing.Point(12, 40);
            this.Label_Port.Name = "Label_Port";
            this.Label_Port.Size = new System.Drawing.Size(27, 12);
            this.Label_Port.TabIndex = 7;
            this.Label_Port.Text = "Port";
            // 
            // TextBox_Port
            // 
            this.TextBox_Port.Font = new System.Drawing.Font("Gulim", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.TextBox_Port.Location = new System.Drawing.Point(52, 37);
            this.TextBox_Port.Name = "TextBox_Port";
            this.TextBox_Port.Size = new System.Drawing.Size(171, 21);
            this.TextBox_Port.TabIndex = 1;
            // 
            // LoginForm
            // 
            this.AcceptButton = this.Button_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button_Cancel;
            this.ClientSize = new System.Drawing.Size(236, 101);
            this.Controls.Add(this.TextBox_Port);
            this.Controls.Add(this.Label_Port);
            this.Controls.Add(this.ComboBox_IP);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_Ok);
            this.Controls.Add(this.Label_IP);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "로그인";
            this.Load += new System.EventHandler(this.OnLoginForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnLoginForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnLoginForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button Button_Cancel;
        private System.Windows.Forms.Button Button_Ok;
        private System.Windows.Forms.ComboBox ComboBox_IP;
        private System.Windows.Forms.Label Label_IP;
        private System.Windows.Forms.Label Label_Port;
        private System.Windows.Forms.TextBox TextBox_Port;
    }
}
