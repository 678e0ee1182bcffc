/*
 * Plots the host's DelPending value as one red line. InitializeChart creates the line, registers
 * its legend entry, applies the shared graph settings and a ladder of axis labels, and finishes
 * with PostInitGraph. The other methods depend on the line ID that InitializeChart stores.
 * AddVirtualHostItem appends one sample per update, UpdateGraphLabel shows the same value as text,
 * and ClearLineValue empties the line and restarts it from zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using miroLio;

namespace TelsaTia.Performance
{
    public class DelPendingChart : LineChartControl
    {
        /// <summary>
        /// Handle returned by AddLine. Every later AddValue, ClearLineValue and color lookup on
        /// this chart goes through it, so it only refers to the line once InitializeChart has run.
        /// </summary>
        uint m_unDelPendingID;

        protected override void InitializeChart()
        {
            m_unDelPendingID = m_LineChart.AddLine(Color.Red);

            // The legend color is read back from the chart by the line ID, so the legend and the
            // line take their color from the same place.
            AddLineChartInfo("DelPending", m_LineChart.GetLineColor(m_unDelPendingID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            // The axis starts at 0 to 10, which matches the smallest entry of the label ladder
            // below.
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";

            // Each entry pairs a limit with a label for half of it and a label for the limit
            // itself; for example, 5000 gives "2.5K" and "5K". The limits rise in order, and the
            // top one, 2000000000, is still below int.MaxValue (2147483647).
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

            // Called last, after the line, the legend entry, the settings and every label entry
            // are in place.
            m_LineChart.PostInitGraph();
        }

        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // Adds one sample per call, with the field cast to int first.
            m_LineChart.AddValue(m_unDelPendingID, (int)a_stGraphHostItem.m_stHostData.m_nDelPending);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            string strInfo = string.Format("DelPending: {0}", a_stGraphHostItem.m_stHostData.m_nDelPending);

            // The label is written only when the text differs, so refreshes that carry an
            // unchanged count leave the property alone.
            if (m_LineChart.LabelForInformation.Equals(strInfo) == false)
            {
                m_LineChart.LabelForInformation = strInfo;
            }
        }

        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unDelPendingID);
            // After the clear, a single zero is added, so the line restarts from a zero sample
            // instead of holding no values.
            m_LineChart.AddValue(m_unDelPendingID, 0);
        }
    }
}
