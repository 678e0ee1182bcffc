/*
 * Charts a virtual host's origin-side response and completion times as two lines on a
 * LineChartControl. InitializeChart builds the lines, their legend entries and the axis limit
 * table. Each refresh then passes the same host record to AddVirtualHostItem, which sets line
 * visibility and appends samples, and to UpdateGraphLabel, which formats the readings as text.
 * ClearLineValue resets both series through the stored line IDs, and those IDs are valid only
 * after InitializeChart has set them.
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
    public class OriginResponesTime : LineChartControl
    {
        /// <summary>
        /// Handle of the origin response line; it stays 0 until AddLine assigns it during
        /// InitializeChart.
        /// </summary>
        private uint m_unOriginResponseTimeID = 0;
        /// <summary>
        /// Handle of the origin complete line, set in the same way.
        /// </summary>
        private uint m_unOriginCompleteTimeID = 0;

        protected override void InitializeChart()
        {
            m_strTitle = "Origin Response Time";

            // The IDs returned here tie every later AddValue, SetLineVisible and ClearLineValue
            // call to the correct series.
            m_unOriginResponseTimeID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));
            m_unOriginCompleteTimeID = m_LineChart.AddLine(Color.FromArgb(255, 136, 0));

            // The legend text doubles as the lookup key in AddVirtualHostItem's switch, so the two
            // must stay spelled alike.
            AddLineChartInfo("Response time", m_LineChart.GetLineColor(m_unOriginResponseTimeID));
            AddLineChartInfo("Complete time", m_LineChart.GetLineColor(m_unOriginCompleteTimeID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;

            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";

            // Limits rise 10, 20, 50 and onward; each also carries its half-value text and its
            // full text, so 1000000000 gets 0.5G and 1G.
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
            foreach (ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos)
            {

                // Only the two known descriptions change visibility, and any other entry in the
                // array is passed over.
                switch (stLineChartInfo.m_strDescription)
                {
                    case "Response time":
                        m_LineChart.SetLineVisible(m_unOriginResponseTimeID, stLineChartInfo.m_LineDisplay);
                        break;
                    case "Complete time":
                        m_LineChart.SetLineVisible(m_unOriginCompleteTimeID, stLineChartInfo.m_LineDisplay);
                        break;
                }
            }

            // Origin times are plotted divided by 100, which truncates if the fields are integers:
            // a raw 2599 would plot as 25.
            m_LineChart.AddValue(m_unOriginResponseTimeID, a_stGraphHostItem.m_stVirtualHost.m_nOriginTimeResponse / 100);
            m_LineChart.AddValue(m_unOriginCompleteTimeID, a_stGraphHostItem.m_stVirtualHost.m_nOriginTimeComplete / 100);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            string strLabel = string.Empty;

            // Floating-point division keeps the fraction for display, so a raw 2599 appears as
            // 25.990.
            strLabel = string.Format("Response: {0:0.000}, Complete : {1:0.000}",
                a_stGraphHostItem.m_stVirtualHost.m_nOriginTimeResponse / 100.0f,
                a_stGraphHostItem.m_stVirtualHost.m_nOriginTimeComplete / 100.0f);

            // The comparison skips the setter when the reading is unchanged.
            if (false == m_LineChart.LabelForInformation.Equals(strLabel))
                m_LineChart.LabelForInformation = strLabel;
        }

        public override void ClearLineValue()
        {
            // Clearing and then adding 0 leaves each line with a single zero point instead of an
            // empty series.
            m_LineChart.ClearLineValue(m_unOriginResponseTimeID);
            m_LineChart.AddValue(m_unOriginResponseTimeID, 0);
            m_LineChart.ClearLineValue(m_unOriginCompleteTimeID);
            m_LineChart.AddValue(m_unOriginCompleteTimeID, 0);
        }

        #region Component Designer generated code

        /// <summary>
        /// An empty designer block: layout is suspended and resumed with no controls added.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);

        }

        #endregion

    }
}
