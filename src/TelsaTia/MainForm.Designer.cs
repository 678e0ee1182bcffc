namespace TelsaTia
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.ImageList_Main = new System.Windows.Forms.ImageList(this.components);
            this.SplitContainer_Main = new System.Windows.Forms.SplitContainer();
            this.SplitContainer_Main_Left = new System.Windows.Forms.SplitContainer();
            this.option_button = new System.Windows.Forms.Button();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.ToolStripStatusLabel_Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripStatusLabel_UserID = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripStatusLabel_IPAddress = new System.Windows.Forms.ToolStripStatusLabel();
            this.ToolStripStatusLabel_Temp = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusStrip_Main = new System.Windows.Forms.StatusStrip();
            this.ToolStripStatusLabel_Time = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip_Main = new System.Windows.Forms.MenuStrip();
            this.SplitContainer_Main.Panel1.SuspendLayout();
            this.SplitContainer_Main.Panel2.SuspendLayout();
            this.SplitContainer_Main.SuspendLayout();
            this.SplitContainer_Main_Left.Panel2.SuspendLayout();
            this.SplitContainer_Main_Left.SuspendLayout();
            this.StatusStrip_Main.SuspendLayout();
            this.SuspendLayout();
            // 
            // ImageList_Main
            // 
            this.ImageList_Main.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImageList_Main.ImageStream")));
            this.ImageList_Main.TransparentColor = System.Drawing.Color.Transparent;
            this.ImageList_Main.Images.SetKeyName(0, "folder.png");
            this.ImageList_Main.Images.SetKeyName(1, "host.png");
            this.ImageList_Main.Images.SetKeyName(2, "virtualhost.png");
            this.ImageList_Main.Images.SetKeyName(3, "rect_red.PNG");
            this.ImageList_Main.Images.SetKeyName(4, "rect_orange.PNG");
            this.ImageList_Main.Images.SetKeyName(5, "rect_yellow.PNG");
            this.ImageList_Main.Images.SetKeyName(6, "rect_green.PNG");
            this.ImageList_Main.Images.SetKeyName(7, "rect_blue.PNG");
            this.ImageList_Main.Images.SetKeyName(8, "rect_skyblue.PNG");
            this.ImageList_Main.Images.SetKeyName(9, "rect_violet.PNG");
            this.ImageList_Main.Images.SetKeyName(10, "Login.png");
            this.ImageList_Main.Images.SetKeyName(11, "Logout.png");
            this.ImageList_Main.Images.SetKeyName(12, "");
            // 
            // SplitContainer_Main
            // 
            this.SplitContainer_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer_Main.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SplitContainer_Main.Location = new System.Drawing.Point(0, 24);
            this.SplitContainer_Main.Name = "SplitContainer_Main";
            // 
            // SplitContainer_Main.Panel1
            // 
            this.SplitContainer_Main.Panel1.Controls.Add(this.SplitContainer_Main_Left);
            // 
            // SplitContainer_Main.Panel2
            // 
            this.SplitContainer_Main.Panel2.Controls.Add(this.Panel1);
            this.SplitContainer_Main.Size = new System.Drawing.Size(744, 545);
            this.SplitContainer_Main.SplitterDistance = 179;
            this.SplitContainer_Main.TabIndex = 2;
            // 
            // SplitContainer_Main_Left
            // 
            this.SplitContainer_Main_Left.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer_Main_Left.Location = new System.Drawing.Point(0, 0);
            this.SplitContainer_Main_Left.Name = "SplitContainer_Main_Left";
            this.SplitContainer_Main_Left.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // SplitContainer_Main_Left.Panel2
            // 
            this.SplitContainer_Main_Left.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.SplitContainer_Main_Left.Panel2.Controls.Add(this.option_button);
            this.SplitContainer_Main_Left.Panel2.Controls.Add(this.propertyGrid);
            this.SplitContainer_Main_Left.Size = new System.Drawing.Size(179, 545);
            this.SplitContainer_Main_Left.SplitterDistance = 229;
            this.SplitContainer_Main_Left.TabIndex = 0;
            // 
            // option_button
            // 
            this.option_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.option_button.Location = new System.Drawing.Point(109, 0);
            this.option_button.Name = "option_button";
            this.option_button.Size = new System.Drawing.Size(70, 23);
            this.option_button.TabIndex = 1;
            this.option_button.Text = "LogOption";
            this.option_button.UseVisualStyleBackColor = true;
            this.option_button.Click += new System.EventHandler(this.option_button_Click);
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.LineColor = System.Drawing.SystemColors.ControlDark;
            this.propertyGrid.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(179, 312);
            this.propertyGrid.TabIndex = 0;
            // 
            // Panel1
            // 
            this.Panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(561, 545);
            this.Panel1.TabIndex = 0;
            // 
            // ToolStripStatusLabel_Status
            // 
            this.ToolStripStatusLabel_Status.AutoSize = false;
            this.ToolStripStatusLabel_Status.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.ToolStripStatusLabel_Status.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.ToolStripStatusLabel_Status.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripStatusLabel_Status.Image = ((System.Drawing.Image)(resources.GetObject("ToolStripStatusLabel_Status.Image")));
            this.ToolStripStatusLabel_Status.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ToolStripStatusLabel_Status.Name = "ToolStripStatusLabel_Status";
            this.ToolStripStatusLabel_Status.Size = new System.Drawing.Size(25, 19);
            this.ToolStripStatusLabel_Status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ToolStripStatusLabel_UserID
            // 
            this.ToolStripStatusLabel_UserID.AutoSize = false;
            this.ToolStripStatusLabel_UserID.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.ToolStripStatusLabel_UserID.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.ToolStripStatusLabel_UserID.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolStripStatusLabel_UserID.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ToolStripStatusLabel_UserID.Name = "ToolStripStatusLabel_UserID";
            this.ToolStripStatusLabel_UserID.Size = new System.Drawing.Size(150, 19);
            this.ToolStripStatusLabel_UserID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ToolStripStatusLabel_IPAddress
            // 
            this.ToolStripStatusLabel_IPAddress.AutoSize = false;
            this.ToolStripStatusLabel_IPAddress.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.ToolStripStatusLabel_IPAddress.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.ToolStripStatusLabel_IPAddress.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolStripStatusLabel_IPAddress.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ToolStripStatusLabel_IPAddress.Name = "ToolStripStatusLabel_IPAddress";
            this.ToolStripStatusLabel_IPAddress.Size = new System.Drawing.Size(95, 19);
            this.ToolStripStatusLabel_IPAddress.Text = "0.0.0.0";
            // 
            // ToolStripStatusLabel_Temp
            // 
            this.ToolStripStatusLabel_Temp.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.ToolStripStatusLabel_Temp.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.ToolStripStatusLabel_Temp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolStripStatusLabel_Temp.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ToolStripStatusLabel_Temp.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ToolStripStatusLabel_Temp.Name = "ToolStripStatusLabel_Temp";
            this.ToolStripStatusLabel_Temp.Size = new System.Drawing.Size(214, 19);
            this.ToolStripStatusLabel_Temp.Spring = true;
            this.ToolStripStatusLabel_Temp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StatusStrip_Main
            // 
            this.StatusStrip_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripStatusLabel_Status,
            this.ToolStripStatusLabel_UserID,
            this.ToolStripStatusLabel_IPAddress,
            this.ToolStripStatusLabel_Temp,
            this.ToolStripStatusLabel_Time});
            this.StatusStrip_Main.Location = new System.Drawing.Point(0, 569);
            this.StatusStrip_Main.Name = "StatusStrip_Main";
            this.StatusStrip_Main.Size = new System.Drawing.Size(744, 22);
            this.StatusStrip_Main.TabIndex = 1;
            this.StatusStrip_Main.Text = "StatusStrip_Main";
            // 
            // ToolStripStatusLabel_Time
            // 
            this.ToolStripStatusLabel_Time.AutoSize = false;
            this.ToolStripStatusLabel_Time.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.ToolStripStatusLabel_Time.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.ToolStripStatusLabel_Time.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ToolStripStatusLabel_Time.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.ToolStripStatusLabel_Time.Name = "ToolStripStatusLabel_Time";
            this.ToolStripStatusLabel_Time.Size = new System.Drawing.Size(150, 19);
            // 
            // menuStrip_Main
            // 
            this.menuStrip_Main.Location = new System.Drawing.Point(0, 0);
            this.menuStrip_Main.Name = "menuStrip_Main";
            this.menuStrip_Main.Size = new System.Drawing.Size(744, 24);
            this.menuStrip_Main.TabIndex = 3;
            this.menuStrip_Main.Text = "MenuStrip_Main";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(744, 591);
            this.Controls.Add(this.SplitContainer_Main);
            this.Controls.Add(this.StatusStrip_Main);
            this.Controls.Add(this.menuStrip_Main);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(600, 300);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnMainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnMainForm_FormClosed);
            this.Load += new System.EventHandler(this.OnMainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnMainForm_KeyDown);
            this.Move += new System.EventHandler(this.OnMainForm_Move);
            this.Resize += new System.EventHandler(this.OnMainForm_Resize);
            this.SplitContainer_Main.Panel1.ResumeLayout(false);
            this.SplitContainer_Main.Panel2.ResumeLayout(false);
            this.SplitContainer_Main.ResumeLayout(false);
            this.SplitContainer_Main_Left.Panel2.ResumeLayout(false);
            this.SplitContainer_Main_Left.ResumeLayout(false);
            this.StatusStrip_Main.ResumeLayout(false);
            this.StatusStrip_Main.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ImageList ImageList_Main;
        private System.Windows.Forms.SplitContainer SplitContainer_Main;
        private System.Windows.Forms.SplitContainer SplitContainer_Main_Left;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabel_Status;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabel_UserID;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabel_IPAddress;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabel_Temp;
        private System.Windows.Forms.StatusStrip StatusStrip_Main;
        private System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.MenuStrip menuStrip_Main;
        private System.Windows.Forms.Button option_button;
        private System.Windows.Forms.ToolStripStatusLabel ToolStripStatusLabel_Time;
    }
}
