/*
 * Plots one repository value, an average read time, as a single line. InitializeChart creates the
 * line and its legend entry and sets up axis scaling, AddVirtualHostItem appends the raw value
 * from the host's repository record, and UpdateGraphLabel shows that same value as text.
 * ClearLineValue resets the line through the ID that InitializeChart stored.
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
    public class RepositoryAIOAvgTime : LineChartControl
    {
        /// <summary>
        /// ID of the read-average line returned by AddLine; it is 0 before InitializeChart runs.
        /// </summary>
        private uint m_unReadAvgTime = 0;

        protected override void InitializeChart()
        {
            m_strTitle = "AIO Avg Time";

            m_unReadAvgTime = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));

            // Only one legend entry is registered, matching the single line.
            AddLineChartInfo("ReadAvgTime", m_LineChart.GetLineColor(m_unReadAvgTime));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;

            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";

            // The limit table runs from 10 to 2000000000, and each step carries half its value and
            // its full value as abbreviated axis text.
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
            // The repository record is read from m_stHostData; a_arrLineChartInfos is not
            // consulted, so this chart does not change the line's visibility per call.
            ST_HOST_REPOSITORY stRepo = a_stGraphHostItem.m_stHostData.m_stRepository;
            
            // The average is plotted as it is, with no scaling.
            m_LineChart.AddValue(m_unReadAvgTime, stRepo.m_nReadAvgTime);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_REPOSITORY stRepo = a_stGraphHostItem.m_stHostData.m_stRepository;

            string strLabel = string.Empty;

            // Default formatting prints the value without padding or a fixed number of decimals.
            strLabel = string.Format("ReadAvgTime: {0}", stRepo.m_nReadAvgTime);

            // The label is written only when the new text differs from the current one.
            if (false == m_LineChart.LabelForInformation.Equals(strLabel))
                m_LineChart.LabelForInformation = strLabel;
        }

        public override void ClearLineValue()
        {
            // Emptying the line and seeding a single 0 makes it restart from zero after a reset.
            m_LineChart.ClearLineValue(m_unReadAvgTime);
            m_LineChart.AddValue(m_unReadAvgTime, 0);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer code that only sets the control's Name, to the same text as the chart title.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RepositoryAIOAvgTime
            // 
            this.Name = "AIO Avg Time";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
