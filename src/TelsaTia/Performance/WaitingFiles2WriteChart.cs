/*
 * Plots the count of files waiting to be written, taken from the host data, as one orange line on
 * a titled chart. InitializeChart creates the line, registers its legend entry, applies the shared
 * settings and label ladder, and then calls PostInitGraph. On each update, AddVirtualHostItem sets
 * visibility from the legend entry with the matching description and then appends one sample.
 * UpdateGraphLabel shows the value as "Count: n", and ClearLineValue empties the line and restarts
 * it from zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using miroLio;

namespace TelsaTia.Performance
{
    public class WaitingFiles2WriteChart : LineChartControl
    {
        /// <summary>
        /// Handle of the line from AddLine. Every call that targets the line passes it.
        /// </summary>
        uint m_unWaitingFiles2WriteID;

        protected override void InitializeChart()
        {
            m_strTitle = "Waiting Files 2Write";

            // The line is drawn in RGB 255, 136, 0.
            m_unWaitingFiles2WriteID = m_LineChart.AddLine(Color.FromArgb(255, 136, 0));

            // The description "WaitingFiles2Write" is the key the switch in AddVirtualHostItem
            // looks for.
            AddLineChartInfo("WaitingFiles2Write", m_LineChart.GetLineColor(m_unWaitingFiles2WriteID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            m_LineChart.LabelForMax = "10";
            // The axis begins at 0 to 10, the smallest rung listed below.
            m_LineChart.LabelForMin = "0";

            // Each rung pairs a limit with labels for half of it and for itself; for example,
            // 20000000 gives "10M" and "20M". The rungs climb from 10 to 2000000000.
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

            // Setup is completed only after the line, its legend entry and all rungs exist.
            m_LineChart.PostInitGraph();
        }

        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // The legend array is walked on every update, so the current show or hide choice is
            // applied before each new sample.
            foreach (ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos)
            {
                switch (stLineChartInfo.m_strDescription)
                {
                    // The case text must equal the description registered in InitializeChart; any
                    // mismatch would leave the line's visibility untouched.
                    case "WaitingFiles2Write": m_LineChart.SetLineVisible(m_unWaitingFiles2WriteID, stLineChartInfo.m_LineDisplay); break;
                }
            }

            // The value is read from the nested m_stWaitingFiles2Write structure inside the host
            // data and cast to int before being added.
            m_LineChart.AddValue(m_unWaitingFiles2WriteID, (int)a_stGraphHostItem.m_stHostData.m_stWaitingFiles2Write.m_nWaitingFiles2Write);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // For example, 8 waiting files give "Count: 8".
            string strInfo = string.Format("Count: {0}", a_stGraphHostItem.m_stHostData.m_stWaitingFiles2Write.m_nWaitingFiles2Write);

            // The label is written back only when its text changes.
            if (m_LineChart.LabelForInformation.Equals(strInfo) == false)
            {
                m_LineChart.LabelForInformation = strInfo;
            }
        }

        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unWaitingFiles2WriteID);
            // Clearing is followed by one zero sample, so the line restarts from zero.
            m_LineChart.AddValue(m_unWaitingFiles2WriteID, 0);
        }

        /// <summary>
        /// Sets the control name with layout suspended; ResumeLayout(false) avoids an immediate
        /// layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "WaitingFiles2WriteChart";
            this.ResumeLayout(false);
        }
    }
}
