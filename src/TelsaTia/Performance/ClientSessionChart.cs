using System;
using System.Windows.Forms;
using System.Drawing;
using miroLio;

namespace TelsaTia.Performance
{
    /// <summary>
    /// Line chart of the client session count for one virtual host, or the whole host.
    /// </summary>
    public class ClientSessionChart : LineChartControl
    {
        uint m_unClientID;

        /// <summary>
        /// Adds the single session line and count-scale labels, then calls PostInitGraph last.
        /// </summary>
        protected override void InitializeChart()
        {
            m_strTitle = "Client Session";
            m_unClientID = m_LineChart.AddLine(Color.Red);   // 그리기라인ID 생성

            // This chart ignores the legend's visibility choices, because AddVirtualHostItem never
            // reads them.
            AddLineChartInfo("Session", m_LineChart.GetLineColor(m_unClientID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;        // 화면에 그려질 라인들의 MaxCount를 설정한다.
            m_LineChart.ShowLabel = true;               // 기본적으로 라벨표시를 할 것인지 설정합니다.
            m_LineChart.FixedTickStepMin = 1;       // 좌표 라인의 사이값을 설정합니다.
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;       // 고정틱좌표선의 텍스트를 찍습니다.
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;       // 고정틱좌표선의 텍스트 Unit값.
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;   // 틱과 틱사이에 보여줄 간격설정
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;     // 한번에 보여지는 라인의 그래프 수를 설정합니다.

            m_LineChart.LabelForMax = "10";                   // 각 그래프용 Title
            m_LineChart.LabelForMin = "0";                    // 각그래프용 Title

            // Count limit steps run from 10 to 2,000,000,000. For example, 2000 shows "1K" at mid
            // height and "2K" at the top.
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

        /// <summary>
        /// Adds one point per sample from the client session count.
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // The session count is cast to int before plotting. The summary label formats the
            // uncast value.
            m_LineChart.AddValue(m_unClientID, (int)a_stGraphHostItem.m_stVirtualHost.m_stSession.m_nClient);
        }

        /// <summary>
        /// Shows the current client session count as the summary text.
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {

            string strLineInformation = string.Empty;
            strLineInformation = string.Format("Session: {0}", a_stGraphHostItem.m_stVirtualHost.m_stSession.m_nClient);

            // The label is assigned only when the text changes.
            if (!m_LineChart.LabelForInformation.Equals(strLineInformation))
            {
                m_LineChart.LabelForInformation = strLineInformation;
            }

        }

        /// <summary>
        /// Empties the line and seeds it with a 0, so plotting restarts from zero.
        /// </summary>
        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unClientID);
            m_LineChart.AddValue(m_unClientID, 0);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();


            this.ResumeLayout(false);
        }
    }
}
