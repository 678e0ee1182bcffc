/*
 * Plots the origin session count of one virtual host as a single red line. InitializeChart creates
 * the line and its legend entry, applies the same scale labels as the other performance charts,
 * and finishes with PostInitGraph. AddVirtualHostItem appends one point per sample,
 * UpdateGraphLabel shows the same count as text, and ClearLineValue resets the line to one zero
 * point.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelsaTia.Performance
{
    using miroLio;

    public class OriginSessionChart : LineChartControl
    {
        /// <summary>
        /// ID from AddLine, used by every later call. It is meaningful only after InitializeChart
        /// has run.
        /// </summary>
        private uint m_unOriginID;

        protected override void InitializeChart()
        {
            m_strTitle = "Origin Session";
            m_unOriginID = m_LineChart.AddLine(Color.Red);

            // The legend color is read back from the chart, so the legend always matches the
            // line's actual color.
            AddLineChartInfo("Session", m_LineChart.GetLineColor(m_unOriginID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";
            // Each entry pairs a limit with text for half of it and text for the limit itself, for
            // example 5000 with "2.5K" and "5K".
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

        /// <summary>
        /// Only m_nOrigin is read. The legend entries and node item are not consulted, so no
        /// visibility setting is applied here.
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            m_LineChart.AddValue(m_unOriginID, (int)a_stGraphHostItem.m_stVirtualHost.m_stSession.m_nOrigin);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            string strUpdateStatus = string.Empty;
            // The text uses m_nOrigin without the int cast that AddVirtualHostItem applies.
            strUpdateStatus = string.Format("Session: {0}", a_stGraphHostItem.m_stVirtualHost.m_stSession.m_nOrigin);
            // Assigns only on change. LabelForInformation must not be null, because Equals is
            // called on it.
            if (!m_LineChart.LabelForInformation.Equals(strUpdateStatus))
            {
                m_LineChart.LabelForInformation = strUpdateStatus;
            }
        }

        public override void ClearLineValue()
        {
            // Leaves the line holding one 0 point, so it restarts from zero rather than from an
            // empty line.
            m_LineChart.ClearLineValue(m_unOriginID);
            m_LineChart.AddValue(m_unOriginID, 0);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);
        }
    }
}
