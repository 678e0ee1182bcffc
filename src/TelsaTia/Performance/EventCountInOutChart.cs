/*
 * Plots a host's incoming and outgoing event counts as two lines, yellow for "In" and red for
 * "Out", on one titled chart. InitializeChart creates both lines and keeps their IDs. It registers
 * one legend entry per line, applies the shared settings and label ladder, and then calls
 * PostInitGraph. On each update, AddVirtualHostItem applies each legend entry's visibility flag to
 * its own line and then appends one sample to each line. UpdateGraphLabel shows both counts in one
 * readout, and ClearLineValue restarts both lines from zero.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using miroLio;

namespace TelsaTia.Performance
{
    public class EventCountInOutChart : LineChartControl
    {
        /// <summary>
        /// IDs returned by AddLine, one per line. They keep the two series apart for every later
        /// call.
        /// </summary>
        uint m_unEventCountInID;
        uint m_unEventCountOutID;

        protected override void InitializeChart()
        {
            m_strTitle = "Event Count In Out";

            m_unEventCountInID = m_LineChart.AddLine(Color.Yellow);
            m_unEventCountOutID = m_LineChart.AddLine(Color.Red);

            // The description strings "In" and "Out" are the keys the switch in AddVirtualHostItem
            // matches on, so a rename here must be made in both places.
            AddLineChartInfo("In", m_LineChart.GetLineColor(m_unEventCountInID));
            AddLineChartInfo("Out", m_LineChart.GetLineColor(m_unEventCountOutID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            m_LineChart.LabelForMax = "10";
            // The axis begins at 0 to 10, the lowest rung of the ladder below.
            m_LineChart.LabelForMin = "0";

            // Each rung pairs a limit with a label for its half and for itself; for example, 50000
            // gives "25K" and "50K". Both lines share this one scale.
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

            // Setup is finished only after both lines, both legend entries and every rung are
            // registered.
            m_LineChart.PostInitGraph();
        }

        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // Every legend entry is checked on each update, so each line can be shown or hidden on
            // its own.
            foreach (ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos)
            {
                switch (stLineChartInfo.m_strDescription)
                {
                    // A description that matches neither case is ignored, and the line keeps its
                    // previous visibility.
                    case "In":  m_LineChart.SetLineVisible(m_unEventCountInID, stLineChartInfo.m_LineDisplay);  break;
                    case "Out": m_LineChart.SetLineVisible(m_unEventCountOutID, stLineChartInfo.m_LineDisplay); break;
                }
            }

            // Adds one sample to each line per call, so both series stay the same length. Each
            // value is cast to int before being added.
            m_LineChart.AddValue(m_unEventCountInID, (int)a_stGraphHostItem.m_stHostData.m_nEventCountIn);
            m_LineChart.AddValue(m_unEventCountOutID, (int)a_stGraphHostItem.m_stHostData.m_nEventCountOut);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // For example, counts of 12 and 7 give "In: 12, Out: 7".
            string strInfo = string.Format("In: {0}, Out: {1}", a_stGraphHostItem.m_stHostData.m_nEventCountIn, a_stGraphHostItem.m_stHostData.m_nEventCountOut);

            // The label is assigned only when the text changes.
            if (m_LineChart.LabelForInformation.Equals(strInfo) == false)
            {
                m_LineChart.LabelForInformation = strInfo;
            }
        }

        public override void ClearLineValue()
        {
            // Each line is cleared and then given a zero sample, so both restart from the same
            // point.
            m_LineChart.ClearLineValue(m_unEventCountInID);
            m_LineChart.AddValue(m_unEventCountInID, 0);

            m_LineChart.ClearLineValue(m_unEventCountOutID);
            m_LineChart.AddValue(m_unEventCountOutID, 0);
        }

        /// <summary>
        /// Sets the control's name inside a SuspendLayout/ResumeLayout pair. ResumeLayout(false)
        /// resumes without forcing an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Name = "EventCountInOutChart";
            this.ResumeLayout(false);
        }
    }
}
