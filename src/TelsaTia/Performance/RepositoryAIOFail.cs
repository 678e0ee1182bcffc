/*
 * Tracks repository read and write failure-deny counts as two lines, with read in green and write
 * in red. InitializeChart registers both lines, their legend names and the axis limit table. On
 * each refresh AddVirtualHostItem plots the two counts from the host's repository record, and
 * UpdateGraphLabel adds the matching fail percentages, which appear only in the text and are never
 * plotted.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using miroLio;

#endregion Using Directives

namespace TelsaTia.Performance
{
    public class RepositoryAIOFail : LineChartControl
    {
        /// <summary>
        /// ID of the read-deny line; it stays 0 until InitializeChart assigns it.
        /// </summary>
        private uint m_unReadFailureDenyCount = 0;
        /// <summary>
        /// ID of the write-deny line, assigned alongside the read-deny ID.
        /// </summary>
        private uint m_unWriteFailureDenyCount = 0;

        protected override void InitializeChart()
        {
            m_strTitle = "AIO Failure Deny Count";

            m_unReadFailureDenyCount = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));
            m_unWriteFailureDenyCount = m_LineChart.AddLine(Color.Red);

            // The legend colors are read back from the chart, so they always match the colors
            // given to AddLine above.
            AddLineChartInfo("ReadFailureDenyCount", m_LineChart.GetLineColor(m_unReadFailureDenyCount));
            AddLineChartInfo("WriteFailureDenyCount", m_LineChart.GetLineColor(m_unWriteFailureDenyCount));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;

            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";

            // Each limit carries two axis texts, half the value and the value itself, for example
            // 50000 with 25K and 50K.
            m_LineChart.AddLimitString(10, "5", "10");
            m_LineChart.AddLimitString(20, "10", "20");
            m_LineChart.AddLimitString(50, "25", "50");
            m_LineChart.AddLimitString(100, "50", "100");

            m_LineChart.AddLimitString(200, "100", "200");
            m_LineChart.AddLimitString(500, "250", "500");
            m_LineChart.AddLimitString(1000, "500", "1K");
            m_LineChart.AddLimitString(2000, "1K", "2K");
            m_LineChart.AddLimitString(5000, "2.5K", "5K");

            m_LineChart.AddLimitString(10000, "5K", "10K");
            m_LineChart.AddLimitString(20000, "10K", "20K");
            m_LineChart.AddLimitString(50000, "25K", "50K");
            m_LineChart.AddLimitString(100000, "50K", "100K");

            m_LineChart.AddLimitString(200000, "100K", "200K");
            m_LineChart.AddLimitString(500000, "250K", "500K");
            m_LineChart.AddLimitString(1000000, "500K", "1M");
            m_LineChart.AddLimitString(2000000, "1M", "2M");
            m_LineChart.AddLimitString(5000000, "2.5M", "5M");

            m_LineChart.AddLimitString(10000000, "5M", "10M");
            m_LineChart.AddLimitString(20000000, "10M", "20M");
            m_LineChart.AddLimitString(50000000, "25M", "50M");
            m_LineChart.AddLimitString(100000000, "50M", "100M");

            m_LineChart.AddLimitString(200000000, "100M", "200M");
            m_LineChart.AddLimitString(500000000, "250M", "500M");
            m_LineChart.AddLimitString(1000000000, "0.5G", "1G");
            m_LineChart.AddLimitString(2000000000, "1G", "2G");

            m_LineChart.PostInitGraph();
        }

        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // The info array is not read here, so line visibility is left as it is on every
            // update.
            ST_HOST_REPOSITORY stRepo = a_stGraphHostItem.m_stHostData.m_stRepository;
            
            // The counts are plotted raw, with no scaling.
            m_LineChart.AddValue(m_unReadFailureDenyCount, stRepo.m_nReadFailureDenyCount);
            m_LineChart.AddValue(m_unWriteFailureDenyCount, stRepo.m_nWriteFailureDenyCount);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_REPOSITORY stRepo = a_stGraphHostItem.m_stHostData.m_stRepository;

            string strLabel = string.Empty;
            
            // The doubled newline puts the write figures on a separate line below the read
            // figures; for example, read 3 and 10% gives "ReadDenyCount: 3, ReadFailPercent: 10%".
            strLabel = string.Format("ReadDenyCount: {0}, ReadFailPercent: {1}%\n\nWriteDenyCount: {2}, WriteFailPercent: {3}%",
                stRepo.m_nReadFailureDenyCount, stRepo.m_nReadFailPercent,
                stRepo.m_nWriteFailureDenyCount, stRepo.m_nWriteFailPercent);

            // The setter runs only when the text has changed.
            if (false == m_LineChart.LabelForInformation.Equals(strLabel))
                m_LineChart.LabelForInformation = strLabel;
        }

        public override void ClearLineValue()
        {
            // Both lines are emptied before either is reseeded, and each ends with one 0 sample.
            m_LineChart.ClearLineValue(m_unReadFailureDenyCount);
            m_LineChart.ClearLineValue(m_unWriteFailureDenyCount);

            m_LineChart.AddValue(m_unReadFailureDenyCount, 0);
            m_LineChart.AddValue(m_unWriteFailureDenyCount, 0);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer code that sets the control's Name to the chart title.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RepositoryAIOFail
            // 
            this.Name = "AIO Failure Deny Count";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
