using System;

namespace TelsaTia
{
    partial class OptionsForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.CheckBox_XMLWrite = new System.Windows.Forms.CheckBox();
            this.Button_Ok = new System.Windows.Forms.Button();
            this.Button_Cancel = new System.Windows.Forms.Button();
            this.CheckBox_CSVWrite = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // CheckBox_XMLWrite
            // 
            this.CheckBox_XMLWrite.AutoSize = true;
            this.CheckBox_XMLWrite.Location = new System.Drawing.Point(25, 55);
            this.CheckBox_XMLWrite.Name = "CheckBox_XMLWrite";
            this.CheckBox_XMLWrite.Size = new System.Drawing.Size(106, 16);
            this.CheckBox_XMLWrite.TabIndex = 1;
            this.CheckBox_XMLWrite.Text = "XML 로그 저장";
            this.CheckBox_XMLWrite.UseVisualStyleBackColor = true;
            
            // 
            // Button_Ok
            // 
            this.Button_Ok.Location = new System.Drawing.Point(123, 243);
            this.Button_Ok.Name = "Button_Ok";
            this.Button_Ok.Size = new System.Drawing.Size(75, 23);
            this.Button_Ok.TabIndex = 2;
            this.Button_Ok.Text = "저장(&O)";
            this.Button_Ok.UseVisualStyleBackColor = true;
            this.Button_Ok.Click += new System.EventHandler(this.OnButton_Ok_Click);
            // 
            // Button_Cancel
            // 
            this.Button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button_Cancel.Location = new System.Drawing.Point(204, 243);
            this.Button_Cancel.Name = "Button_Cancel";
            this.Button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.Button_Cancel.TabIndex = 3;
            this.Button_Cancel.Text = "취소(&C)";
            this.Button_Cancel.UseVisualStyleBackColor = true;
            this.Button_Cancel.Click += new System.EventHandler(this.OnButton_Cancel_Click);
            // 
            // CheckBox_CSVWrite
            // 
            this.CheckBox_CSVWrite.AutoSize = true;
            this.CheckBox_CSVWrite.Location = new System.Drawing.Point(26, 22);
            this.CheckBox_CSVWrite.Name = "CheckBox_CSVWrite";
            this.CheckBox_CSVWrite.Size = new System.Drawing.Size(105, 16);
            this.CheckBox_CSVWrite.TabIndex = 0;
            this.CheckBox_CSVWrite.Text = "CSV 로그 저장";
            this.CheckBox_CSVWrite.UseVisualStyleBackColor = true;
            // 
            // OptionsForm
            // 
            this.AcceptButton = this.Button_Ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button_Cancel;
            this.ClientSize = new System.Drawing.Size(409, 278);
            this.Controls.Add(this.Button_Cancel);
            this.Controls.Add(this.Button_Ok);
            this.Controls.Add(this.CheckBox_CSVWrite);
            this.Controls.Add(this.CheckBox_XMLWrite);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "옵션";
            this.Load += new System.EventHandler(this.OnOptionsForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox CheckBox_XMLWrite;
        private System.Windows.Forms.Button Button_Ok;
        private System.Windows.Forms.Button Button_Cancel;
        private System.Windows.Forms.CheckBox CheckBox_CSVWrite;
    }
}
