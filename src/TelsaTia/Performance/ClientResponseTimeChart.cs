/*
 * Charts two client timing values of a virtual host, response time and complete time, as two
 * lines. InitializeChart creates the lines, keeps their ids and registers legend entries under the
 * names AddVirtualHostItem matches on. It also sets the labels and thresholds before calling
 * PostInitGraph. The remaining overrides plot, label or reset the lines through those ids. Both
 * the plotted values and the label divide the raw fields by 100, but only the label keeps three
 * decimals.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using miroLio;

namespace TelsaTia.Performance
{
	public class ClientResponseTimeChart : LineChartControl
	{
        #region Variables
        /// <summary>
        /// Ids from AddLine. Both stay 0 until InitializeChart runs.
        /// </summary>
        uint m_unClientResponseTimeID = 0;
        uint m_unClientCompleteTimeID = 0;
        #endregion

        #region Protected
        protected override void InitializeChart()
        {
            m_strTitle = "Client Response Time";

            // Client Response Time
            m_unClientResponseTimeID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));

            // Client Complete Time
            m_unClientCompleteTimeID = m_LineChart.AddLine(Color.FromArgb(255, 136, 0));

            // ChartInfo
            AddLineChartInfo("Response time", m_LineChart.GetLineColor(m_unClientResponseTimeID));
            // 'Response time' and 'Complete time' must match the case strings in
            // AddVirtualHostItem character for character, including the space and the lowercase
            // letters.
            AddLineChartInfo("Complete time", m_LineChart.GetLineColor(m_unClientCompleteTimeID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            // The scale starts at 0 to 10 and uses the same 1-2-5 threshold table as the other
            // count charts, up to 2,000,000,000.
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";

            // Add Max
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

            // Called only after the lines, legend and thresholds are all in place.
            m_LineChart.PostInitGraph();
        }
        /// <summary>
        /// Applies legend visibility by description, then appends one sample per line.
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            foreach (ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos)
            {
                switch (stLineChartInfo.m_strDescription)
                {
                    case "Response time":
                            m_LineChart.SetLineVisible(m_unClientResponseTimeID, stLineChartInfo.m_LineDisplay);
                        break;
                    case "Complete time":
                            m_LineChart.SetLineVisible(m_unClientCompleteTimeID, stLineChartInfo.m_LineDisplay);
                        break;
                }
            }

            // The raw fields are divided by 100 before plotting. If they are integer types, this
            // is integer division, so a raw 1234 plots as 12 while the label shows 12.340.
            m_LineChart.AddValue(m_unClientResponseTimeID, a_stGraphHostItem.m_stVirtualHost.m_nClientTimeResponse / 100);
            m_LineChart.AddValue(m_unClientCompleteTimeID, a_stGraphHostItem.m_stVirtualHost.m_nClientTimeComplete / 100);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, miroLio.ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            String strInformation = String.Empty;
            // Dividing by 100.0f makes the division float so the fraction survives the
            // three-decimal format. Raw values 1234 and 5678 give 'Response: 12.340, Complete :
            // 56.780'.
            strInformation = String.Format("Response: {0:0.000}, Complete : {1:0.000}",
                                            (a_stGraphHostItem.m_stVirtualHost.m_nClientTimeResponse / 100.0f),
                                            (a_stGraphHostItem.m_stVirtualHost.m_nClientTimeComplete / 100.0f));
            // Reassigned only on change. A null LabelForInformation would make Equals throw.
            if (!m_LineChart.LabelForInformation.Equals(strInformation))
                m_LineChart.LabelForInformation = strInformation;

        }

        /// <summary>
        /// Each line is cleared and immediately seeded with a 0 sample, one line at a time.
        /// </summary>
        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unClientResponseTimeID);
            m_LineChart.AddValue(m_unClientResponseTimeID, 0);

            m_LineChart.ClearLineValue(m_unClientCompleteTimeID);
            m_LineChart.AddValue(m_unClientCompleteTimeID, 0);
        }
        #endregion

        #region Private
        /// <summary>
        /// Empty layout step that suspends and resumes layout with nothing in between.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);
        }
        #endregion

        #region Constructor

        #endregion
	}
}
