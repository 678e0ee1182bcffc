/*
 * Shows each line-chart entry as a row with a check box, a color swatch and its description, and
 * keeps the entry's display flag in step with the row's check state. AddDisplay fills the rows and
 * saves a backup of the flags. Every check change, whether from a row, the header check box or a
 * restore, runs CheckListViewItemsApply to write the flags into the caller's list. Close restores
 * the backup before hiding and Save hides keeping the changes. The form only really closes after
 * Clear, so it can be shown again with its rows intact.
 */
using System.Collections.Generic;
using System.Drawing;
using System;
using System.Windows.Forms;

namespace TelsaTia
{
    public partial class LineChartColorDisplayForm : Form
    {
        /// <summary>
        /// This is the same list object the caller passed to AddDisplay, not a copy, so flag
        /// updates stored into it are visible to the caller.
        /// </summary>
        private List<miroLio.ST_LINECHART_INFO> m_lstLineChartInfosList;
        /// <summary>
        /// Holds the display flags as they were when AddDisplay ran, and the Close button puts the
        /// rows back to these values.
        /// </summary>
        private bool[] m_bLineChartInfoBackList;
        public bool m_bIsDisplay;
        /// <summary>
        /// Set only by Clear. While it is false, closing the form is turned into hiding it.
        /// </summary>
        private bool m_bIsClose = false;
        /// <summary>
        /// The header checkbox, made at the first header paint and kept for later paints.
        /// </summary>
        private CheckBox m_CheckBoxHeader = null;

        public LineChartColorDisplayForm()
        {
            InitializeComponent();

            // Column 0 has no text because its header is painted as a check box, and column 1
            // shows only the row's background color.
            String[] vszText = new String[] { "", "Color", "Type" };
            Int32[] vnWidth = new Int32[] { 20, 43, 180 };
            Int32[] vnAlignment = new Int32[] { (int)HorizontalAlignment.Left, (int)HorizontalAlignment.Center, (int)HorizontalAlignment.Left };
            
            for (Int32 nIndex = 0, nLen = vszText.Length; nIndex < nLen; nIndex++)
            {
                ColumnHeader ch = new ColumnHeader();
                ch.Text = vszText[nIndex];
                ch.Width = vnWidth[nIndex];
                ch.TextAlign = (HorizontalAlignment)vnAlignment[nIndex];
                ListView_Display.Columns.Add(ch);
            }
        }

        public void OnDoubleClickSelectChanged()
        {
            ListView_Display.Items.Clear();
        }

        public void AddDisplay(List<miroLio.ST_LINECHART_INFO> a_lstLineChartInfosList)
        {
            m_bLineChartInfoBackList = new bool[a_lstLineChartInfosList.Count];
            // This is assigned before any row is checked, because setting Checked below raises
            // ItemChecked, which reads this list by row index.
            m_lstLineChartInfosList = a_lstLineChartInfosList;

            for (int i = 0; i < a_lstLineChartInfosList.Count; i++)
            {
                miroLio.ST_LINECHART_INFO sLineChartInfo = a_lstLineChartInfosList[i];
                ListViewItem listViewItem = new ListViewItem(new string[] { "", "", sLineChartInfo.m_strDescription });
                // Without this the sub-item's BackColor is ignored and the Color column would not
                // show the line color.
                listViewItem.UseItemStyleForSubItems = false;
                listViewItem.SubItems[1].BackColor = sLineChartInfo.m_LineColor;

                ListView_Display.Items.Add(listViewItem);
                // This assumes the list view was empty before the call, so that index i is the row
                // just added. Setting Checked raises ItemChecked, which copies every row's state
                // into the list.
                ListView_Display.Items[i].Checked = sLineChartInfo.m_LineDisplay;
                m_bLineChartInfoBackList[i] = sLineChartInfo.m_LineDisplay;
            }
        }

        public void Clear()
        {
            m_bIsClose = true;
            this.Close();
        }

        #region EventHandler
        private void OnButton_Close_Click(object sender, EventArgs e)
        {
            Int32 Index = 0;

            // Restoring each row raises ItemChecked, so the list flags are reverted along with the
            // check boxes. The backup must have as many entries as there are rows.
            foreach (var bLineChartBack in m_bLineChartInfoBackList)
            {
                ListView_Display.Items[Index++].Checked = bLineChartBack;
            }

            this.Close();
        }

        private void OnLineChartColorDisplay_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any other close, including the title bar button and the Save and Close buttons, is
            // cancelled and the form is hidden, which keeps its rows and backup for the next
            // showing.
            if (m_bIsClose == true) return;

            e.Cancel = true;
            this.Hide();
        }

        private void OnLineChartColorDisplayForm_Load(object sender, EventArgs e)
        {
            m_bIsDisplay = true;
        }

        #endregion

        private void CheckListViewItemsApply()
        {
            for (int i = 0; i < ListView_Display.Items.Count; i++)
            {
                miroLio.ST_LINECHART_INFO sLineChartInfo = m_lstLineChartInfosList[i];

                if (ListView_Display.Items[i].Checked == false)
                {
                    sLineChartInfo.m_LineDisplay = false;
                }
                else
                {
                    sLineChartInfo.m_LineDisplay = true;
                }

                // The element is stored back at the same index so that the list itself carries the
                // new flag.
                m_lstLineChartInfosList[i] = sLineChartInfo;
            }
        }

        private void ListView_Display_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Only the first column's header is custom painted. It hosts a real CheckBox control,
            // created at the first paint and reused on later paints.
            if (e.ColumnIndex == 0)
            {
                bool bIsNew = (m_CheckBoxHeader == null);
                if (bIsNew)
                {
                    m_CheckBoxHeader = new CheckBox();
                    m_CheckBoxHeader.Checked = true;
                }
                CheckBox checkBoxHeader = m_CheckBoxHeader;

                ListView_Display.SuspendLayout();
                e.DrawBackground();

                checkBoxHeader.BackColor = Color.Transparent;
                checkBoxHeader.UseVisualStyleBackColor = true;
                checkBoxHeader.SetBounds(e.Bounds.X, e.Bounds.Y,
                checkBoxHeader.GetPreferredSize(new Size(e.Bounds.Width, e.Bounds.Height)).Width,
                checkBoxHeader.GetPreferredSize(new Size(e.Bounds.Width, e.Bounds.Height)).Width);

                // The final size is the preferred width plus one pixel, by the header height,
                // placed at x 4 inside the list view. This replaces the bounds set just above.
                checkBoxHeader.Size = new Size(checkBoxHeader.GetPreferredSize(new Size(e.Bounds.Width-1, e.Bounds.Height)).Width + 1, e.Bounds.Height);
                checkBoxHeader.Location = new Point(4, 0);

                if (bIsNew)
                {
                    // The box is added and wired only once, so repeated header paints do not stack
                    // controls or click handlers.
                    ListView_Display.Controls.Add(checkBoxHeader);
                    checkBoxHeader.Click += new EventHandler(ListView_Header_CheckBox_AllCheck);
                }
                checkBoxHeader.Show();
                checkBoxHeader.BringToFront();
                this.Visible = true;

                e.DrawText(TextFormatFlags.VerticalCenter);
                ListView_Display.ResumeLayout(true);
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// Rows and sub-items use default drawing, and only the header of column 0 is painted by
        /// hand.
        /// </summary>
        private void ListView_Display_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void ListView_Display_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Copies the header box's new state to every row. Each change raises ItemChecked, so the
        /// list flags follow.
        /// </summary>
        private void ListView_Header_CheckBox_AllCheck(object sender, System.EventArgs e)
        {
            CheckBox check = sender as CheckBox;

            for (int i = 0; i < ListView_Display.Items.Count; i++)
            {
                ListView_Display.Items[i].Checked = check.Checked;
            }
        }

        private void ListView_Display_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            CheckListViewItemsApply();
        }

        /// <summary>
        /// By now the changes are already in the list. Closing only hides the form, and the backup
        /// is left as it was.
        /// </summary>
        private void Button_Save_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
