/*
 * Charts host CPU usage as two stacked lines: kernel time alone, and user plus kernel, so the gap
 * between them is user time. Raw fields are divided by 100 and rounded to whole percent. The scale
 * has a single 0 to 100 % threshold. Idle time appears only in the text label, not as a line.
 * InitializeChart must run first to assign the line ids the other overrides use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using miroLio;

namespace TelsaTia.Performance
{
	public class SystemResourceCPUChart : LineChartControl
	{
        #region Variables
        uint m_unKernelID = 0;
        uint m_unUserID = 0;
        #endregion

        #region Protected
        protected override void InitializeChart()
        {
            m_strTitle = "System CPU Kernel, User, Idle";

            // System CPU User
            m_unUserID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));

            // System CPU Kernel
            m_unKernelID = m_LineChart.AddLine(Color.Red);

            // ChartInfo
            AddLineChartInfo("Kernel", m_LineChart.GetLineColor(m_unKernelID));
            AddLineChartInfo("User", m_LineChart.GetLineColor(m_unUserID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            // These labels match the one threshold entry added below, so this chart has no
            // count-style table.
            m_LineChart.LabelForMax = "100 %";
            m_LineChart.LabelForMin = "0 %";

            // Add Max
            m_LineChart.AddLimitString(100, "50 %", "100 %");

            m_LineChart.PostInitGraph();
        }

        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, miroLio.ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_SYSTEM_RESOURCE_CPU stSystemCPU = a_stGraphHostItem.m_stHostData.m_stSystemResource.m_stSystemCPU;

            foreach( ST_LINECHART_INFO stLineChartInfo in a_arrLineChartInfos )
            {
                switch(stLineChartInfo.m_strDescription)
                {
                    case "Kernel":
                        m_LineChart.SetLineVisible(m_unKernelID, stLineChartInfo.m_LineDisplay);
                        break;
                    case "User":
                        m_LineChart.SetLineVisible(m_unUserID, stLineChartInfo.m_LineDisplay);
                        break;
                }
            }

            // Math.Round rounds halves to even: a raw kernel value of 2350 becomes 23.5 and plots
            // as 24, while 2250 becomes 22.5 and plots as 22.
            m_LineChart.AddValue(m_unKernelID, (int)Math.Round(stSystemCPU.m_nKernel / 100.0));
            // The User line plots user plus kernel. Kernel 2350 and user 4100 sum to 6450, which
            // gives 64.5 and rounds to 64.
            m_LineChart.AddValue(m_unUserID, (int)Math.Round((stSystemCPU.m_nUser + stSystemCPU.m_nKernel) / 100.0));
        }

        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, miroLio.ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_SYSTEM_RESOURCE_CPU stSystemCPU = a_stGraphHostItem.m_stHostData.m_stSystemResource.m_stSystemCPU;

            String strInformation = String.Empty;
            // The label repeats the two plotted figures and adds idle, rounded the same way. 'U'
            // therefore shows user plus kernel, not user alone.
            strInformation = String.Format("K: {0} %, U: {1} %, I: {2} %", 
                                            Math.Round(stSystemCPU.m_nKernel / 100.0),
                                            Math.Round(( stSystemCPU.m_nUser + stSystemCPU.m_nKernel ) / 100.0),
                                            Math.Round(stSystemCPU.m_nIdle / 100.0));
            // Reassigned only when the text changes. A null LabelForInformation would make Equals
            // throw.
            if (!m_LineChart.LabelForInformation.Equals(strInformation))
                m_LineChart.LabelForInformation = strInformation;

        }

        /// <summary>
        /// Clears both lines first, then seeds each with a 0 sample.
        /// </summary>
        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unKernelID);
            m_LineChart.ClearLineValue(m_unUserID);

            m_LineChart.AddValue(m_unKernelID, 0);
            m_LineChart.AddValue(m_unUserID, 0);
        }
        #endregion
    }
}
