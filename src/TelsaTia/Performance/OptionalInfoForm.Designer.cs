namespace TelsaTia.Performance
{
    partial class OptionalInfoForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ListView ListView_Distribution;
        public System.Windows.Forms.ListView ListView_MemoryPool;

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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ListView_Distribution = new System.Windows.Forms.ListView();
            this.ListView_MemoryPool = new System.Windows.Forms.ListView();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ListView_Distribution);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ListView_MemoryPool);
            this.splitContainer1.Size = new System.Drawing.Size(357, 565);
            this.splitContainer1.SplitterDistance = 255;
            this.splitContainer1.TabIndex = 0;
            // 
            // ListView_Distribution
            // 
            this.ListView_Distribution.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView_Distribution.FullRowSelect = true;
            this.ListView_Distribution.GridLines = true;
            this.ListView_Distribution.Location = new System.Drawing.Point(0, 0);
            this.ListView_Distribution.Name = "ListView_Distribution";
            this.ListView_Distribution.Size = new System.Drawing.Size(357, 255);
            this.ListView_Distribution.TabIndex = 0;
            this.ListView_Distribution.UseCompatibleStateImageBehavior = false;
            this.ListView_Distribution.View = System.Windows.Forms.View.Details;
            // 
            // ListView_MemoryPool
            // 
            this.ListView_MemoryPool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView_MemoryPool.FullRowSelect = true;
            this.ListView_MemoryPool.GridLines = true;
            this.ListView_MemoryPool.Location = new System.Drawing.Point(0, 0);
            this.ListView_MemoryPool.Name = "ListView_MemoryPool";
            this.ListView_MemoryPool.Size = new System.Drawing.Size(357, 306);
            this.ListView_MemoryPool.TabIndex = 0;
            this.ListView_MemoryPool.UseCompatibleStateImageBehavior = false;
            this.ListView_MemoryPool.View = System.Windows.Forms.View.Details;
            // 
            // OptionalInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(357, 565);
            this.Controls.Add(this.splitContainer1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionalInfoForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
