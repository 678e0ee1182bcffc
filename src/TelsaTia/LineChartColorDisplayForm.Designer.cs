namespace TelsaTia
{
    partial class LineChartColorDisplayForm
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
            this.Button_Close = new System.Windows.Forms.Button();
            this.ListView_Display = new System.Windows.Forms.ListView();
            this.Button_Save = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Button_Close
            // 
            this.Button_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Button_Close.Location = new System.Drawing.Point(196, 314);
            this.Button_Close.Name = "Button_Close";
            this.Button_Close.Size = new System.Drawing.Size(79, 25);
            this.Button_Close.TabIndex = 0;
            this.Button_Close.Text = "닫기 (&C)";
            this.Button_Close.UseVisualStyleBackColor = true;
            this.Button_Close.Click += new System.EventHandler(this.OnButton_Close_Click);
            // 
            // ListView_Display
            // 
            this.ListView_Display.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListView_Display.CheckBoxes = true;
            this.ListView_Display.FullRowSelect = true;
            this.ListView_Display.GridLines = true;
            this.ListView_Display.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ListView_Display.HideSelection = false;
            this.ListView_Display.Location = new System.Drawing.Point(12, 12);
            this.ListView_Display.Name = "ListView_Display";
            this.ListView_Display.OwnerDraw = true;
            this.ListView_Display.Size = new System.Drawing.Size(263, 291);
            this.ListView_Display.TabIndex = 1;
            this.ListView_Display.UseCompatibleStateImageBehavior = false;
            this.ListView_Display.View = System.Windows.Forms.View.Details;
            this.ListView_Display.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.ListView_Display_DrawColumnHeader);
            this.ListView_Display.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.ListView_Display_DrawItem);
            this.ListView_Display.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.ListView_Display_DrawSubItem);
            this.ListView_Display.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.ListView_Display_ItemChecked);
            // 
            // Button_Save
            // 
            this.Button_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.Button_Save.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Button_Save.Location = new System.Drawing.Point(111, 314);
            this.Button_Save.Name = "Button_Save";
            this.Button_Save.Size = new System.Drawing.Size(79, 25);
            this.Button_Save.TabIndex = 2;
            this.Button_Save.Text = "저장 (&S)";
            this.Button_Save.UseVisualStyleBackColor = true;
            this.Button_Save.Click += new System.EventHandler(this.Button_Save_Click);
            // 
            // LineChartColorDisplayForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Button_Close;
            this.ClientSize = new System.Drawing.Size(287, 346);
            this.Controls.Add(this.Button_Save);
            this.Controls.Add(this.ListView_Display);
            this.Controls.Add(this.Button_Close);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(290, 300);
            this.Name = "LineChartColorDisplayForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnLineChartColorDisplay_FormClosing);
            this.Load += new System.EventHandler(this.OnLineChartColorDisplayForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button Button_Close;
        private System.Windows.Forms.ListView ListView_Display;
        private System.Windows.Forms.Button Button_Save;
    }
}
