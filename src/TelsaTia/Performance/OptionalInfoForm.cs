/*
 * Shows two tables for one host sample: a count for each size bucket of the host's disk
 * distribution, and the memory pool groups with their pools. InitializeControl builds the columns
 * once and fixes fourteen bucket rows. It also adds three bold header rows, one each for Small,
 * Mid and Spec. UpdateData fills the bucket counts by row position. For each pool group, it then
 * resizes the run of pool rows beneath that group's header to match the sample and writes their
 * values. The header rows are held in fields, and their Index values give each group's row range.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using miroLio;

namespace TelsaTia.Performance
{
    public partial class OptionalInfoForm : Form
    {
        /// <summary>
        /// Group header rows. UpdateMemoryPoolData removes only the rows between headers and never
        /// a header itself, so each header's Index marks where its group's pool rows start and
        /// where the previous group's rows end.
        /// </summary>
        ListViewItem m_lvSmallItem = null;
        ListViewItem m_lvMidItem = null;
        ListViewItem m_lvSpecItem = null;

        #region 생성자/소멸자
        public OptionalInfoForm()
        {
            InitializeComponent();

            InitializeControl();
        }
        #endregion

        #region 데이터 업데이트 함수
        public void UpdateData(ST_GRAPH_HOST_ITEM a_stGraphHostItem)
        {
            // The two tables are independent, and each update overwrites the current text rather
            // than appending to it.
            UpdateDistribution(a_stGraphHostItem);
            UpdateMemoryPool(a_stGraphHostItem);
        }
        #endregion

        #region 사용자 정의 함수
        /// <summary>
        /// Sets up columns and fixed rows once. UpdateDistribution addresses rows by position, so
        /// the distribution rows must stay in this order and count.
        /// </summary>
        void InitializeControl()
        {
            m_lvSmallItem =
                new ListViewItem(new string[] { "", "Small", "", "" });
            m_lvMidItem =
                new ListViewItem(new string[] { "", "Mid", "", "" });
            m_lvSpecItem =
                new ListViewItem(new string[] { "", "Spec", "", "" });

            // All three headers share a bold font and a light cyan background, which sets them
            // apart from the pool rows inserted later.
            m_lvSmallItem.Font = new Font("Gulim", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            m_lvSmallItem.BackColor = Color.FromArgb(204, 255, 255);
            m_lvMidItem.Font = new Font("Gulim", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            m_lvMidItem.BackColor = Color.FromArgb(204, 255, 255);
            m_lvSpecItem.Font = new Font("Gulim", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(129)));
            m_lvSpecItem.BackColor = Color.FromArgb(204, 255, 255);

            //ListView_Distribution Init
            string[] arColName = new string[] { "", "Size", "Count" };
            // Width 0 hides the first, empty column. Alignment values 0 and 1 cast to
            // HorizontalAlignment.Left and Right, so the Count column is right-aligned.
            int[] arColWidthSize = new int[] { 0, 70, 90 };
            int[] arColAlignment = new int[] { 0, 0, 1 };
            int nColCount = arColName.Length;
            for (int index = 0; index < nColCount; ++index)
            {
                ColumnHeader colHeader = new ColumnHeader();
                colHeader.Text = arColName[index];
                colHeader.Width = arColWidthSize[index];
                colHeader.TextAlign = (HorizontalAlignment)arColAlignment[index];

                ListView_Distribution.Columns.Add(colHeader);
            }

            // The pool table uses the same scheme, with its Size, Total and Remain columns all
            // right-aligned.
            arColName = new string[] { "", "Size", "Total", "Remain" };
            arColWidthSize = new int[] { 0, 60, 100, 100 };
            arColAlignment = new int[] { 0, 1, 1, 1 };
            nColCount = arColName.Length;
            for (int index = 0; index < nColCount; ++index)
            {
                ColumnHeader colHeader = new ColumnHeader();
                colHeader.Text = arColName[index];
                colHeader.Width = arColWidthSize[index];
                colHeader.TextAlign = (HorizontalAlignment)arColAlignment[index];

                ListView_MemoryPool.Columns.Add(colHeader);
            }

            //Item 검사
            ListView_Distribution.Items.Add(
                new ListViewItem(new string[] { "", "NONE", "0" }));
            ListView_Distribution.Items.Add(
                new ListViewItem(new string[] { "", "~4KB", "0" }));
            ListView_Distribution.Items.Add(
                new ListViewItem(new string[] { "", "~16KB", "0" }));
            ListView_Distribution.Items.Add(
                new ListViewItem(new string[] { "", "~32KB", "0" }));
            ListView_Distribution.Items.Add(
                new ListViewItem(new string[] { "", "~64KB", "0" }));
            ListView_Distribution.Items.Add(
                new ListViewItem(new string[] { "", "~128KB", "0" }));
            ListView_Distribution.Items.Add(
                new ListViewItem(new string[] { "", "~256KB", "0" }));
            ListView_Distribution.Items.Add(
                new ListViewItem(new string[] { "", "~1MB", "0" }));
            ListView_Distribution.Items.Add(
                new ListViewItem(new string[] { "", "~10MB", "0" }));
            ListView_Distribution.Items.Add(
                new ListViewItem(new string[] { "", "~100MB", "0" }));
            ListView_Distribution.Items.Add(
                new ListViewItem(new string[] { "", "~512MB", "0" }));
            ListView_Distribution.Items.Add(
                new ListViewItem(new string[] { "", "~1GB", "0" }));
            ListView_Distribution.Items.Add(
                new ListViewItem(new string[] { "", "~4GB", "0" }));
            ListView_Distribution.Items.Add(
                new ListViewItem(new string[] { "", "4GB~", "0" }));

            // At first the headers sit at indexes 0, 1 and 2, with no pool rows between them.
            ListView_MemoryPool.Items.Add(m_lvSmallItem);
            ListView_MemoryPool.Items.Add(m_lvMidItem);
            ListView_MemoryPool.Items.Add(m_lvSpecItem);
        }

        void UpdateDistribution(ST_GRAPH_HOST_ITEM a_stGraphHostItem)
        {
            ST_HOST_DISK_DISTRIBUTION stDistribution
                = a_stGraphHostItem.m_stVirtualHost.m_stDisk.m_stDistribution;

            // Items 0 to 13 map to the fourteen bucket rows in the order they were added. The
            // format groups thousands with the current culture's separator and still prints 0 for
            // zero; for example, 1234567 shows as 1,234,567.
            ListView_Distribution.Items[0].SubItems[2].Text
                = String.Format("{0:###,###,###,##0}", stDistribution.m_nZero);
            ListView_Distribution.Items[1].SubItems[2].Text
                = String.Format("{0:###,###,###,##0}", stDistribution.m_nUnder4K);
            ListView_Distribution.Items[2].SubItems[2].Text
                = String.Format("{0:###,###,###,##0}", stDistribution.m_nUnder16K);
            ListView_Distribution.Items[3].SubItems[2].Text
                = String.Format("{0:###,###,###,##0}", stDistribution.m_nUnder32K);
            ListView_Distribution.Items[4].SubItems[2].Text
                = String.Format("{0:###,###,###,##0}", stDistribution.m_nUnder64K);
            ListView_Distribution.Items[5].SubItems[2].Text
                = String.Format("{0:###,###,###,##0}", stDistribution.m_nUnder128K);
            ListView_Distribution.Items[6].SubItems[2].Text
                = String.Format("{0:###,###,###,##0}", stDistribution.m_nUnder256K);
            ListView_Distribution.Items[7].SubItems[2].Text
                = String.Format("{0:###,###,###,##0}", stDistribution.m_nUnder1M);
            ListView_Distribution.Items[8].SubItems[2].Text
                = String.Format("{0:###,###,###,##0}", stDistribution.m_nUnder10M);
            ListView_Distribution.Items[9].SubItems[2].Text
                = String.Format("{0:###,###,###,##0}", stDistribution.m_nUnder100M);
            ListView_Distribution.Items[10].SubItems[2].Text
                = String.Format("{0:###,###,###,##0}", stDistribution.m_nUnder512M);
            ListView_Distribution.Items[11].SubItems[2].Text
                = String.Format("{0:###,###,###,##0}", stDistribution.m_nUnder1G);
            ListView_Distribution.Items[12].SubItems[2].Text
                = String.Format("{0:###,###,###,##0}", stDistribution.m_nUnder4G);
            ListView_Distribution.Items[13].SubItems[2].Text
                = String.Format("{0:###,###,###,##0}", stDistribution.m_nOver4G);
        }

        void UpdateMemoryPool(ST_GRAPH_HOST_ITEM a_stGraphHostItem)
        {
            // Each call re-reads the header indexes, so rows added or removed for Small shift the
            // Mid and Spec headers before their own updates run.
            UpdateMemoryPoolData(
                "Small",
                a_stGraphHostItem.m_stHostData.m_stMemoryPool.m_arSmall);
            UpdateMemoryPoolData(
                "Mid",
                a_stGraphHostItem.m_stHostData.m_stMemoryPool.m_arMid);
            UpdateMemoryPoolData(
                "Spec",
                a_stGraphHostItem.m_stHostData.m_stMemoryPool.m_arSpec);

            // Group totals are formatted with GetKBSize and go into the header rows, while the
            // per-pool counts below use GetCashFormat.
            m_lvSmallItem.SubItems[2].Text =
                wsCConvert.GetKBSize(
                a_stGraphHostItem.m_stHostData.m_stMemoryPool.m_nSmallTotalPool);
            m_lvSmallItem.SubItems[3].Text =
                wsCConvert.GetKBSize(
                a_stGraphHostItem.m_stHostData.m_stMemoryPool.m_nSmallRemainPool);
            m_lvMidItem.SubItems[2].Text =
                wsCConvert.GetKBSize(
                a_stGraphHostItem.m_stHostData.m_stMemoryPool.m_nMidTotalPool);
            m_lvMidItem.SubItems[3].Text =
                wsCConvert.GetKBSize(
                a_stGraphHostItem.m_stHostData.m_stMemoryPool.m_nMidRemainPool);
            m_lvSpecItem.SubItems[2].Text =
                wsCConvert.GetKBSize(
                a_stGraphHostItem.m_stHostData.m_stMemoryPool.m_nSpecTotalPool);
            m_lvSpecItem.SubItems[3].Text =
                wsCConvert.GetKBSize(
                a_stGraphHostItem.m_stHostData.m_stMemoryPool.m_nSpecRemainPool);
        }

        void UpdateMemoryPoolData(
            String a_strMemoryType, ST_HOST_MEMORY_POOL_DATA[] a_arPoolDatas)
        {
            int nStartIndex = 0;
            int nEndIndex = 0;
            int nExistCount = 0;

            // A null array counts as zero pools. That removes every row of the group and skips the
            // fill loop, so the null array is never indexed.
            int nNewCount = a_arPoolDatas == null ? 0 : a_arPoolDatas.Length;

            switch (a_strMemoryType)
            {
                case "Small":
                    // A group's range runs from the row just after its header up to, but not
                    // including, the next header, or up to the end of the list for Spec.
                    nStartIndex = m_lvSmallItem.Index + 1;
                    nEndIndex = m_lvMidItem.Index;
                    break;
                case "Mid":
                    nStartIndex = m_lvMidItem.Index + 1;
                    nEndIndex = m_lvSpecItem.Index;
                    break;
                case "Spec":
                    nStartIndex = m_lvSpecItem.Index + 1;
                    nEndIndex = ListView_MemoryPool.Items.Count;
                    break;
            }

            // Example: on the first update the headers sit at 0, 1 and 2. For Small, start 1 and
            // end 1 give 0 existing rows, so three new pools insert three rows at index 1 and push
            // Mid's header to index 4.
            nExistCount = nEndIndex - nStartIndex;

            while (nExistCount != nNewCount)
            {
                if (nExistCount > nNewCount)
                {
                    // Surplus rows are removed from the top of the group. This is harmless because
                    // the loop below rewrites every remaining row.
                    ListView_MemoryPool.Items[nStartIndex].Remove();
                    --nExistCount;
                }
                else
                {
                    // New rows get a Tag carrying the group name and ID 0, plus zeroed count
                    // cells; the fill loop then sets the real ID and values.
                    ST_MEMORYPOOL_ITEM stMemoryItem = new ST_MEMORYPOOL_ITEM();
                    stMemoryItem.m_strMemoryType = a_strMemoryType;
                    stMemoryItem.m_nMemoryID = 0;

                    ListViewItem newLvItem
                        = new ListViewItem(new string[4] { "", "", "0", "0" });
                    newLvItem.Tag = stMemoryItem;

                    ListView_MemoryPool.Items.Insert(nStartIndex, newLvItem);
                    ++nExistCount;
                }
            }

            // Rows map to pools by position: the row at nStartIndex + i shows a_arPoolDatas[i].
            for (int nMemoryIndex = 0; nMemoryIndex < nNewCount; ++nMemoryIndex)
            {
                ListViewItem lsvItem
                    = ListView_MemoryPool.Items[nStartIndex + nMemoryIndex];

                ST_HOST_MEMORY_POOL_DATA stMemoryData
                    = a_arPoolDatas[nMemoryIndex];

                ST_MEMORYPOOL_ITEM stMemoryItem
                   = (ST_MEMORYPOOL_ITEM)lsvItem.Tag;

                stMemoryItem.m_nMemoryID = stMemoryData.m_nType;
                lsvItem.SubItems[1].Text = stMemoryData.m_nType.ToString();
                lsvItem.SubItems[2].Text =
                    wsCConvert.GetCashFormat(stMemoryData.m_nTotalCount);
                lsvItem.SubItems[3].Text =
                    wsCConvert.GetCashFormat(stMemoryData.m_nRemainCount);

                // The Tag is written back after its ID is set, so the stored item holds this
                // pool's m_nType.
                lsvItem.Tag = stMemoryItem;
            }
        }
        #endregion
    }
}
