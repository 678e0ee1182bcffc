namespace TelsaTia.Performance
{
    partial class MemoryPoolGraphForm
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

        #region 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ContextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItem_TopMost = new System.Windows.Forms.ToolStripMenuItem();
            this.ContextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContextMenuStrip1
            // 
            this.ContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_TopMost});
            this.ContextMenuStrip1.Name = "ContextMenuStrip1";
            this.ContextMenuStrip1.Size = new System.Drawing.Size(153, 48);
            // 
            // ToolStripMenuItem_TopMost
            // 
            this.ToolStripMenuItem_TopMost.Checked = true;
            this.ToolStripMenuItem_TopMost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ToolStripMenuItem_TopMost.Name = "ToolStripMenuItem_TopMost";
            this.ToolStripMenuItem_TopMost.Size = new System.Drawing.Size(152, 22);
            this.ToolStripMenuItem_TopMost.Text = "최상위 화면";
            this.ToolStripMenuItem_TopMost.Click += new System.EventHandler(this.OnToolStripMenuItem_TopMost_Click);
            // 
            // MemoryPoolGraphForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 173);
            this.ContextMenuStrip = this.ContextMenuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "MemoryPoolGraphForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.OnMemoryPoolGraphForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnMemoryPoolGraphForm_FormClosed);
            this.ContextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip ContextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItem_TopMost;
    }
}
