/*
 * Plots the instance count of a virtual host's file data as one white line on a titled chart.
 * Unlike the host-data charts, this chart reads its value from m_stVirtualHost.m_stFile.
 * InitializeChart creates and configures the line and stores its ID. On each update,
 * AddVirtualHostItem applies the legend's "Instance" flag and appends one sample, UpdateGraphLabel
 * shows the count as text, and ClearLineValue empties the line and restarts it from zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using miroLio;

namespace TelsaTia.Performance
{
    public class FileInstanceCountChart : LineChartControl
    {
        /// <summary>
        /// ID returned by AddLine for the only line. It ties visibility, samples and clearing to
        /// that line.
        /// </summary>
        uint m_unInstanceID;

        protected override void InitializeChart()
        {
            // The title is set before the line and settings are created.
            m_strTitle = "File Instance Count";

            m_unInstanceID = m_LineChart.AddLine(Color.White);

            // AddVirtualHostItem reads this legend entry to show or hide the line.
            AddLineChartInfo("Instance", m_LineChart.GetLineColor(m_unInstanceID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            // The axis starts at 0 to 10, the first rung of the ladder.
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";

            // Each call pairs a limit with a half-limit label and a limit label; for example,
            // 2000000 gives "1M" and "2M". The largest limit, 2000000000, fits in an int.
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

            // Finishes setup once the line, the legend entry, the settings and all rungs are in
            // place.
            m_LineChart.PostInitGraph();
        }

        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // Every legend entry is checked on each update, so toggling "Instance" in the legend
            // takes effect with the next sample.
            foreach (ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos)
            {
                switch (stLineChartInfo.m_strDescription)
                {
                    // The case must read exactly "Instance", the description registered in
                    // InitializeChart. Other descriptions leave the line unchanged.
                    case "Instance": m_LineChart.SetLineVisible(m_unInstanceID, stLineChartInfo.m_LineDisplay); break;
                }
            }

            // The value comes from the virtual host's file data, not from m_stHostData, and is
            // cast to int before being added.
            m_LineChart.AddValue(m_unInstanceID, (int)a_stGraphHostItem.m_stVirtualHost.m_stFile.m_nInstance);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            string strInfo = string.Empty;
            // The empty string assigned above is replaced immediately; for example, 3 instances
            // give "Instance: 3".
            strInfo = string.Format("Instance: {0}", a_stGraphHostItem.m_stVirtualHost.m_stFile.m_nInstance);

            // The label is written only when the text has changed.
            if (m_LineChart.LabelForInformation.Equals(strInfo) == false)
            {
                m_LineChart.LabelForInformation = strInfo;
            }
        }

        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unInstanceID);
            // After the clear, a zero sample is added so the line restarts from zero rather than
            // from no data.
            m_LineChart.AddValue(m_unInstanceID, 0);
        }

        /// <summary>
        /// Sets the control name between SuspendLayout and ResumeLayout(false), so no layout pass
        /// is forced at that point.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "FileInstanceCountChart";
            this.ResumeLayout(false);
        }
    }
}
