/*
 * Plots HTTP response-code counts (2xx, 3xx, 4xx and 5xx) for a virtual host's URL-bypass client
 * traffic as four stacked lines on the inherited line chart. InitializeChart must run first,
 * because it obtains the line IDs from AddLine that every later call uses, registers the legend
 * entries, and configures scaling. On each sample, AddVirtualHostItem applies the legend's
 * visibility flags and then appends one cumulative value per line. UpdateGraphLabel refreshes the
 * text summary from the same response structure. ClearLineValue restarts all four lines from zero.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using miroLio;

namespace TelsaTia.Performance
{
    /// <summary>
    /// Each response class gets its own line, and the values are stacked so that the higher classes
    /// sit on top of the lower ones.
    /// </summary>
    public class ClientHttpResCodeUrlBypassChart : LineChartControl
    {
        /// <summary>
        /// Line handles returned by m_LineChart.AddLine in InitializeChart; they stay meaningful
        /// only for that chart instance and route values and visibility to the right line.
        /// </summary>
        private uint m_unR2xxID;
        private uint m_unR3xxID;
        private uint m_unR4xxID;
        private uint m_unR5xxID;

        protected override void InitializeChart()
        {
            m_unR2xxID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));   // 그리기라인ID 생성
            m_unR3xxID = m_LineChart.AddLine(Color.Yellow);   // 그리기라인ID 생성
            m_unR4xxID = m_LineChart.AddLine(Color.Red);   // 그리기라인ID 생성
            m_unR5xxID = m_LineChart.AddLine(Color.FromArgb(176, 196, 222));   // 그리기라인ID 생성

            // These description strings are the keys that AddVirtualHostItem matches in its
            // switch, so renaming one here without changing the matching case leaves that line's
            // visibility toggle ignored.
            AddLineChartInfo("2xx", m_LineChart.GetLineColor(m_unR2xxID));
            AddLineChartInfo("3xx", m_LineChart.GetLineColor(m_unR3xxID));
            AddLineChartInfo("4xx", m_LineChart.GetLineColor(m_unR4xxID));
            AddLineChartInfo("5xx", m_LineChart.GetLineColor(m_unR5xxID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;        // 화면에 그려질 라인들의 MaxCount를 설정한다.
            m_LineChart.ShowLabel = true;               // 기본적으로 라벨표시를 할 것인지 설정합니다.
            m_LineChart.FixedTickStepMin = 1;       // 좌표 라인의 사이값을 설정합니다.
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;       // 고정틱좌표선의 텍스트를 찍습니다.
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;       // 고정틱좌표선의 텍스트 Unit값.
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;   // 틱과 틱사이에 보여줄 간격설정
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;     // 한번에 보여지는 라인의 그래프 수를 설정합니다.

            m_LineChart.LabelForMax = "10";                   // 각 그래프용 Title
            m_LineChart.LabelForMin = "0";                    // 각그래프용 Title

            // Each entry pairs a scale value with two label strings: a half-value label and a
            // full-value label, e.g. 5000 gives "2.5K" and "5K"; the entries are added in
            // ascending order of value.
            m_LineChart.AddLimitString(10, "5", "10");             // Label Limit 추가
            m_LineChart.AddLimitString(20, "10", "20");            // Label Limit 추가
            m_LineChart.AddLimitString(50, "25", "50");            // Label Limit 추가
            m_LineChart.AddLimitString(100, "50", "100");           // Label Limit 추가
            m_LineChart.AddLimitString(200, "100", "200");           // Label Limit 추가
            m_LineChart.AddLimitString(500, "250", "500");           // Label Limit 추가
            m_LineChart.AddLimitString(1000, "500", "1K");           // Label Limit 추가
            m_LineChart.AddLimitString(2000, "1K", "2K");            // Label Limit 추가
            m_LineChart.AddLimitString(5000, "2.5K", "5K");           // Label Limit 추가
            m_LineChart.AddLimitString(10000, "5K", "10K");           // Label Limit 추가
            m_LineChart.AddLimitString(20000, "10K", "20K");           // Label Limit 추가
            m_LineChart.AddLimitString(50000, "25K", "50K");           // Label Limit 추가
            m_LineChart.AddLimitString(100000, "50K", "100K");          // Label Limit 추가
            m_LineChart.AddLimitString(200000, "100K", "200K");          // Label Limit 추가
            m_LineChart.AddLimitString(500000, "250K", "500K");          // Label Limit 추가
            m_LineChart.AddLimitString(1000000, "500K", "1M");          // Label Limit 추가
            m_LineChart.AddLimitString(2000000, "1M", "2M");           // Label Limit 추가
            m_LineChart.AddLimitString(5000000, "2.5M", "5M");          // Label Limit 추가
            m_LineChart.AddLimitString(10000000, "5M", "10M");          // Label Limit 추가
            m_LineChart.AddLimitString(20000000, "10M", "20M");          // Label Limit 추가
            m_LineChart.AddLimitString(50000000, "25M", "50M");          // Label Limit 추가
            m_LineChart.AddLimitString(100000000, "50M", "100M");         // Label Limit 추가
            m_LineChart.AddLimitString(200000000, "100M", "200M");         // Label Limit 추가
            m_LineChart.AddLimitString(500000000, "250M", "500M");         // Label Limit 추가
            m_LineChart.AddLimitString(1000000000, "0.5G", "1G");          // Label Limit 추가
            m_LineChart.AddLimitString(2000000000, "1G", "2G");           // Label Limit 추가

            m_LineChart.PostInitGraph();       // 모든 초기화가 완료되면 호출됩니다.
        }

        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            int nTotal = 0;

            ST_HOST_CLIENT_HTTP_TRAFFIC_RESPONSE stClientHttpTrafficResponse = a_stGraphHostItem.m_stVirtualHost.m_stUrlBypass.m_stClientHttpTraffic.m_stClientHttpTrafficResponse;

            // Visibility is re-applied from the legend state on every sample, before any values
            // are added. Descriptions not in the switch fall to default and are ignored, an empty
            // array leaves visibility unchanged, and a null array throws in foreach.
            foreach (ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos)
            {
                switch (stLineChartInfo.m_strDescription)
                {
                    case "2xx": m_LineChart.SetLineVisible(m_unR2xxID, stLineChartInfo.m_LineDisplay); break;
                    case "3xx": m_LineChart.SetLineVisible(m_unR3xxID, stLineChartInfo.m_LineDisplay); break;
                    case "4xx": m_LineChart.SetLineVisible(m_unR4xxID, stLineChartInfo.m_LineDisplay); break;
                    case "5xx": m_LineChart.SetLineVisible(m_unR5xxID, stLineChartInfo.m_LineDisplay); break;
                    default: break;
                }
            }

            // Values accumulate from 5xx upward, so each line is drawn at its own count plus all
            // classes added before it. With 5xx=1, 4xx=2, 3xx=3 and 2xx=10, the plotted values are
            // 1, 3, 6 and 16. This order keeps the error classes at the bottom of the stack.
            nTotal += stClientHttpTrafficResponse.m_stClientHttpTrafficCode5xx.m_nCount;
            m_LineChart.AddValue(m_unR5xxID, nTotal);

            nTotal += stClientHttpTrafficResponse.m_stClientHttpTrafficCode4xx.m_nCount;
            m_LineChart.AddValue(m_unR4xxID, nTotal);

            nTotal += stClientHttpTrafficResponse.m_stClientHttpTrafficCode3xx.m_nCount;
            m_LineChart.AddValue(m_unR3xxID, nTotal);

            // After this addition the 2xx line carries the sum of all four classes, so it forms
            // the top edge of the stack.
            nTotal += stClientHttpTrafficResponse.m_stClientHttpTrafficCode2xx.m_nCount;            
            m_LineChart.AddValue(m_unR2xxID, nTotal);
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            string strLineInformation = string.Empty;
            ST_HOST_CLIENT_HTTP_TRAFFIC_RESPONSE stClientHttpTrafficResponse = a_stGraphHostItem.m_stVirtualHost.m_stUrlBypass.m_stClientHttpTraffic.m_stClientHttpTrafficResponse;

            // Unlike the plotted lines, the label shows each class's own count, not the running
            // sum, and the first figure comes from the separate Total counter rather than from
            // adding the four classes.
            strLineInformation = string.Format("RPS: {0} (2xx: {1}, 3xx: {2}, 4xx: {3}, 5xx: {4})",
                                               stClientHttpTrafficResponse.m_stClientHttpTrafficCodeTotal.m_nCount,
                                               stClientHttpTrafficResponse.m_stClientHttpTrafficCode2xx.m_nCount,
                                               stClientHttpTrafficResponse.m_stClientHttpTrafficCode3xx.m_nCount,
                                               stClientHttpTrafficResponse.m_stClientHttpTrafficCode4xx.m_nCount,
                                               stClientHttpTrafficResponse.m_stClientHttpTrafficCode5xx.m_nCount);

            // The label is assigned only when the text has changed, so repeated samples with
            // identical counts leave the label property untouched.
            if (!m_LineChart.LabelForInformation.Equals(strLineInformation))
            {
                m_LineChart.LabelForInformation = strLineInformation;
            }

        }

        /// <summary>
        /// Each line is emptied and then given a single zero point, so after a reset the chart
        /// restarts from a zero baseline rather than from no data.
        /// </summary>
        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unR2xxID);
            m_LineChart.AddValue(m_unR2xxID, 0);
            m_LineChart.ClearLineValue(m_unR3xxID);
            m_LineChart.AddValue(m_unR3xxID, 0);
            m_LineChart.ClearLineValue(m_unR4xxID);
            m_LineChart.AddValue(m_unR4xxID, 0);
            m_LineChart.ClearLineValue(m_unR5xxID);
            m_LineChart.AddValue(m_unR5xxID, 0);
        }

        /// <summary>
        /// Only suspends and resumes layout, with no controls or properties set in between.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();


            this.ResumeLayout(false);
        }
    }
}
