using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaTia
{
    public partial class SummaryForm : System.Windows.Forms.Control
    {
        #region private

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only disposes the designer container; the chart controls and forms created in the
            // constructor are not owned by it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 디자이너에서 생성한 코드
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Panel_Middle_Top = new System.Windows.Forms.Panel();
            this.ListView_Infos = new System.Windows.Forms.ListView();
            this.TableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.TableLayoutPanel_Row5 = new System.Windows.Forms.TableLayoutPanel();
            this.TableLayoutPanel_Row4 = new System.Windows.Forms.TableLayoutPanel();
            this.TableLayoutPanel_Row3 = new System.Windows.Forms.TableLayoutPanel();
            this.TableLayoutPanel_Row2 = new System.Windows.Forms.TableLayoutPanel();
            this.TableLayoutPanel_Row1 = new System.Windows.Forms.TableLayoutPanel();
            this.TableLayoutPanel_Row0 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tcContainer = new System.Windows.Forms.TabControl();
            this.tpMain = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.Panel_Main_Top = new System.Windows.Forms.Panel();
            this.contextMenuStrip_TabPage = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_Clear = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Disconnect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Close = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_OptionalInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.Panel_Middle_Top.SuspendLayout();
            this.TableLayoutPanel_Main.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tpMain.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.contextMenuStrip_TabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.Panel_Middle_Top, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.TableLayoutPanel_Main, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 92F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1008, 771);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // Panel_Middle_Top
            // 
            this.Panel_Middle_Top.Controls.Add(this.ListView_Infos);
            this.Panel_Middle_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel_Middle_Top.Location = new System.Drawing.Point(3, 3);
            this.Panel_Middle_Top.Name = "Panel_Middle_Top";
            this.Panel_Middle_Top.Size = new System.Drawing.Size(1002, 51);
            this.Panel_Middle_Top.TabIndex = 4;
            // 
            // ListView_Infos
            // 
            this.ListView_Infos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView_Infos.FullRowSelect = true;
            this.ListView_Infos.GridLines = true;
            this.ListView_Infos.HideSelection = false;
            this.ListView_Infos.Location = new System.Drawing.Point(0, 0);
            this.ListView_Infos.Name = "ListView_Infos";
            this.ListView_Infos.Size = new System.Drawing.Size(1002, 51);
            this.ListView_Infos.TabIndex = 0;
            this.ListView_Infos.UseCompatibleStateImageBehavior = false;
            this.ListView_Infos.View = System.Windows.Forms.View.Details;
            // 
            // TableLayoutPanel_Main
            // 
            this.TableLayoutPanel_Main.ColumnCount = 1;
            this.TableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_Main.Controls.Add(this.TableLayoutPanel_Row5, 0, 5);
            this.TableLayoutPanel_Main.Controls.Add(this.TableLayoutPanel_Row4, 0, 4);
            this.TableLayoutPanel_Main.Controls.Add(this.TableLayoutPanel_Row3, 0, 3);
            this.TableLayoutPanel_Main.Controls.Add(this.TableLayoutPanel_Row2, 0, 2);
            this.TableLayoutPanel_Main.Controls.Add(this.TableLayoutPanel_Row1, 0, 1);
            this.TableLayoutPanel_Main.Controls.Add(this.TableLayoutPanel_Row0, 0, 0);
            this.TableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel_Main.Location = new System.Drawing.Point(0, 57);
            this.TableLayoutPanel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutPanel_Main.Name = "TableLayoutPanel_Main";
            this.TableLayoutPanel_Main.RowCount = 6;
            this.TableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.TableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.TableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.TableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.TableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.TableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.TableLayoutPanel_Main.Size = new System.Drawing.Size(1008, 714);
            this.TableLayoutPanel_Main.TabIndex = 6;
            // 
            // TableLayoutPanel_Row5
            // 
            this.TableLayoutPanel_Row5.ColumnCount = 3;
            this.TableLayoutPanel_Row5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel_Row5.Location = new System.Drawing.Point(0, 595);
            this.TableLayoutPanel_Row5.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutPanel_Row5.Name = "TableLayoutPanel_Row5";
            this.TableLayoutPanel_Row5.RowCount = 1;
            this.TableLayoutPanel_Row5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_Row5.Size = new System.Drawing.Size(1008, 119);
            this.TableLayoutPanel_Row5.TabIndex = 5;
            // 
            // TableLayoutPanel_Row4
            // 
            this.TableLayoutPanel_Row4.ColumnCount = 3;
            this.TableLayoutPanel_Row4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel_Row4.Location = new System.Drawing.Point(0, 476);
            this.TableLayoutPanel_Row4.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutPanel_Row4.Name = "TableLayoutPanel_Row4";
            this.TableLayoutPanel_Row4.RowCount = 1;
            this.TableLayoutPanel_Row4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_Row4.Size = new System.Drawing.Size(1008, 119);
            this.TableLayoutPanel_Row4.TabIndex = 4;
            // 
            // TableLayoutPanel_Row3
            // 
            this.TableLayoutPanel_Row3.ColumnCount = 3;
            this.TableLayoutPanel_Row3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel_Row3.Location = new System.Drawing.Point(0, 357);
            this.TableLayoutPanel_Row3.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutPanel_Row3.Name = "TableLayoutPanel_Row3";
            this.TableLayoutPanel_Row3.RowCount = 1;
            this.TableLayoutPanel_Row3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_Row3.Size = new System.Drawing.Size(1008, 119);
            this.TableLayoutPanel_Row3.TabIndex = 3;
            // 
            // TableLayoutPanel_Row2
            // 
            this.TableLayoutPanel_Row2.ColumnCount = 3;
            this.TableLayoutPanel_Row2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel_Row2.Location = new System.Drawing.Point(0, 238);
            this.TableLayoutPanel_Row2.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutPanel_Row2.Name = "TableLayoutPanel_Row2";
            this.TableLayoutPanel_Row2.RowCount = 1;
            this.TableLayoutPanel_Row2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_Row2.Size = new System.Drawing.Size(1008, 119);
            this.TableLayoutPanel_Row2.TabIndex = 2;
            // 
            // TableLayoutPanel_Row1
            // 
            this.TableLayoutPanel_Row1.ColumnCount = 3;
            this.TableLayoutPanel_Row1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel_Row1.Location = new System.Drawing.Point(0, 119);
            this.TableLayoutPanel_Row1.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutPanel_Row1.Name = "TableLayoutPanel_Row1";
            this.TableLayoutPanel_Row1.RowCount = 1;
            this.TableLayoutPanel_Row1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_Row1.Size = new System.Drawing.Size(1008, 119);
            this.TableLayoutPanel_Row1.TabIndex = 1;
            // 
            // TableLayoutPanel_Row0
            // 
            this.TableLayoutPanel_Row0.ColumnCount = 3;
            this.TableLayoutPanel_Row0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row0.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.TableLayoutPanel_Row0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TableLayoutPanel_Row0.Location = new System.Drawing.Point(0, 0);
            this.TableLayoutPanel_Row0.Margin = new System.Windows.Forms.Padding(0);
            this.TableLayoutPanel_Row0.Name = "TableLayoutPanel_Row0";
            this.TableLayoutPanel_Row0.RowCount = 1;
            this.TableLayoutPanel_Row0.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TableLayoutPanel_Row0.Size = new System.Drawing.Size(1008, 119);
            this.TableLayoutPanel_Row0.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.tcContainer);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1022, 803);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // tcContainer
            // 
            this.tcContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcContainer.Location = new System.Drawing.Point(3, 3);
            this.tcContainer.Name = "tcContainer";
            this.tcContainer.SelectedIndex = 0;
            this.tcContainer.Size = new System.Drawing.Size(1016, 797);
            this.tcContainer.TabIndex = 0;
            // 
            // tpMain
            // 
            this.tpMain.Controls.Add(this.tableLayoutPanel1);
            this.tpMain.Location = new System.Drawing.Point(4, 22);
            this.tpMain.Name = "tpMain";
            this.tpMain.Size = new System.Drawing.Size(1008, 771);
            this.tpMain.TabIndex = 0;
            this.tpMain.Text = "203.0.113.10";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // Panel1
            // 
            this.Panel1.AutoScroll = true;
            this.Panel1.AutoScrollMinSize = new System.Drawing.Size(700, 500);
            this.Panel1.Controls.Add(this.tableLayoutPanel3);
            this.Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel1.Location = new System.Drawing.Point(0, 0);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(1022, 803);
            this.Panel1.TabIndex = 0;
            // 
            // Panel_Main_Top
            // 
            this.Panel_Main_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.Panel_Main_Top.Location = new System.Drawing.Point(0, 0);
            this.Panel_Main_Top.Name = "Panel_Main_Top";
            this.Panel_Main_Top.Size = new System.Drawing.Size(1022, 43);
            this.Panel_Main_Top.TabIndex = 2;
            // 
            // contextMenuStrip_TabPage
            // 
            this.contextMenuStrip_TabPage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Clear,
            this.toolStripMenuItem_Disconnect,
            this.toolStripMenuItem_Close,
            this.toolStripMenuItem_OptionalInfo});
            this.contextMenuStrip_TabPage.Name = "contextMenuStrip_TabPage";
            this.contextMenuStrip_TabPage.Size = new System.Drawing.Size(179, 92);
            // 
            // toolStripMenuItem_Clear
            // 
            this.toolStripMenuItem_Clear.Name = "toolStripMenuItem_Clear";
            this.toolStripMenuItem_Clear.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItem_Clear.Text = "초기화";
            // 
            // toolStripMenuItem_Disconnect
            // 
            this.toolStripMenuItem_Disconnect.Name = "toolStripMenuItem_Disconnect";
            this.toolStripMenuItem_Disconnect.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItem_Disconnect.Text = "연결 끊기";
            // 
            // toolStripMenuItem_Close
            // 
            this.toolStripMenuItem_Close.Name = "toolStripMenuItem_Close";
            this.toolStripMenuItem_Close.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItem_Close.Text = "페이지 닫기";
            // 
            // toolStripMenuItem_OptionalInfo
            // 
            this.toolStripMenuItem_OptionalInfo.Name = "toolStripMenuItem_OptionalInfo";
            this.toolStripMenuItem_OptionalInfo.Size = new System.Drawing.Size(178, 22);
            this.toolStripMenuItem_OptionalInfo.Text = "캐시 추가정보 보기";
            // 
            // SummaryForm
            // 
            this.Controls.Add(this.Panel1);
            this.Size = new System.Drawing.Size(1022, 803);
            this.Text = "Form1";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.Panel_Middle_Top.ResumeLayout(false);
            this.TableLayoutPanel_Main.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tpMain.ResumeLayout(false);
            this.Panel1.ResumeLayout(false);
            this.contextMenuStrip_TabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion 디자이너에서 생성한 코드
        #endregion private
    }
}
