/*
 * Base control for the performance line charts. It owns a TaskChart that fills the control, the
 * list of legend entries, and the shared axis setup. The constructor creates the chart and the
 * list, then calls the virtual InitializeChart. A subclass override therefore runs during base
 * construction: it can add lines and entries and then call this base version, which applies the
 * common settings and ends with PostInitGraph. The per-sample hooks AddVirtualHostItem,
 * UpdateGraphLabel and ClearLineValue are empty here and are filled in by subclasses, while
 * ReDrawGraph passes straight through to the chart.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using miroLio;

namespace TelsaTia.Performance
{
    public class LineChartControl : Control
    {
        /// <summary>
        /// 멤버 변수
        /// </summary>
        public string m_strTitle;
        public TaskChart m_LineChart;
        public EWCSM_CONTROL_TYPE m_eCtrlType;

        /// <summary>
        /// Legend entries, kept in the order AddLineChartInfo added them.
        /// </summary>
        private List<ST_LINECHART_INFO> m_lstLineChartInfos;

        #region 생성자 / 소멸자
        protected LineChartControl()
        {
            m_strTitle = string.Empty;
            m_LineChart = new TaskChart();
            m_eCtrlType = EWCSM_CONTROL_TYPE.eWCSM_NULL;

            m_lstLineChartInfos = new List<ST_LINECHART_INFO>();

            Dock = DockStyle.Fill;
            Controls.Add(m_LineChart);

            // This call comes last so that m_LineChart and m_lstLineChartInfos already exist when
            // an override uses them. The override runs before the subclass constructor body does.
            InitializeChart();
        }
        #endregion

        protected void AddLineChartInfo(String a_strDesc, Color a_lineColor)
        {
            ST_LINECHART_INFO stLineChartInfo = new ST_LINECHART_INFO();
            stLineChartInfo.m_strDescription = a_strDesc;
            stLineChartInfo.m_LineColor = a_lineColor;
            // Every entry starts with its line marked as displayed.
            stLineChartInfo.m_LineDisplay = true;
            m_lstLineChartInfos.Add(stLineChartInfo);
        }

        protected virtual void InitializeChart()
        {
            // These settings come from wsCDefine, so every subclass chart shares them.
            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            m_LineChart.LabelForMax = "10K";
            m_LineChart.LabelForMin = "0K";
            // Each call pairs a threshold with two label strings, and the thresholds rise step by
            // step from 10 to 2000000000. Each label pair is a half value and a full value with a
            // K, M, G or Tbps suffix; for example, threshold 1000 pairs with "0.5M" and "1M".
            m_LineChart.AddLimitString(
                10, "5K", "10K");
            m_LineChart.AddLimitString(
                20, "10K", "20K");
            m_LineChart.AddLimitString(
                50, "25K", "50K");
            m_LineChart.AddLimitString(
                100, "50K", "100K");
            m_LineChart.AddLimitString(
                200, "100K", "200K");
            m_LineChart.AddLimitString(
                500, "250K", "500K");
            m_LineChart.AddLimitString(
                1000, "0.5M", "1M");
            m_LineChart.AddLimitString(
                2000, "1M", "2M");
            m_LineChart.AddLimitString(
                5000, "2.5M", "5M");
            m_LineChart.AddLimitString(
                10000, "5M", "10M");
            m_LineChart.AddLimitString(
                20000, "10M", "20M");
            m_LineChart.AddLimitString(
                50000, "25M", "50M");
            m_LineChart.AddLimitString(
                100000, "50M", "100M");
            m_LineChart.AddLimitString(
                200000, "100M", "200M");
            m_LineChart.AddLimitString(
                500000, "250M", "500M");
            m_LineChart.AddLimitString(
                1000000, "500M", "1G");
            m_LineChart.AddLimitString(
                2000000, "1G", "2G");
            m_LineChart.AddLimitString(
                5000000, "2.5G", "5G");
            m_LineChart.AddLimitString(
                10000000, "5G", "10G");
            m_LineChart.AddLimitString(
                20000000, "10G", "20G");
            m_LineChart.AddLimitString(
                50000000, "25G", "50G");
            m_LineChart.AddLimitString(
                100000000, "50G", "100G");
            m_LineChart.AddLimitString(
                200000000, "100G", "200G");
            m_LineChart.AddLimitString(
                500000000, "250G", "500G");
            m_LineChart.AddLimitString(
                1000000000, "0.5Tbps", "1Tbps");
            m_LineChart.AddLimitString(
                2000000000, "1Tbps", "2Tbps");

            // Runs after the lines, settings and limit strings are all in place, so a subclass
            // must add its lines before calling this base method.
            m_LineChart.PostInitGraph();
        }

        public ST_LINECHART_INFO[] GetLineChartInfosArray()
        {
            // Both array getters build a new array, so adding or removing elements on the result
            // leaves the stored list unchanged.
            return m_lstLineChartInfos.ToArray();
        }

        public ST_LINECHART_INFO[] GetLineChartInfos()
        {
            return m_lstLineChartInfos.ToArray();
        }

        public List<ST_LINECHART_INFO> GetLineChartInfosList()
        {
            // Returns the live list itself, so a caller's changes show up in later
            // GetLineChartInfos results.
            return m_lstLineChartInfos;
        }

        /// <summary>
        /// Empty hook; subclasses override it to turn one host sample into chart points.
        /// </summary>
        public virtual void AddVirtualHostItem(
            ST_GRAPH_HOST_ITEM a_stGraphHostItem,
            ST_NODE_ITEM a_stNodeItem,
            ST_LINECHART_INFO[] a_arrLineChartInfos)
        {

        }

        public virtual void UpdateGraphLabel(
            ST_GRAPH_HOST_ITEM a_stGraphHostItem,
            EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {

        }

        /// <summary>
        /// Empty hook; DiskReadWriteChart overrides it to empty its lines and re-seed them with
        /// zero.
        /// </summary>
        public virtual void ClearLineValue()
        {
            
        }

        public virtual void ReDrawGraph()
        {
            m_LineChart.ReDrawGraph();
        }

        public override string ToString()
        {
            // Returns the title when one is set, as DiskReadWriteChart does with "Disk R/W".
            if (String.IsNullOrEmpty(m_strTitle) == false)
                return m_strTitle;

            // Fallback example: "TelsaTia.Performance.DiskReadWriteChart" becomes
            // "DiskReadWriteChart" after the last dot, then "DiskReadWrite" once every "Chart" is
            // removed. The result is cached in m_strTitle, so later calls take the branch above.
            m_strTitle = this.GetType().ToString();
            m_strTitle = m_strTitle.Substring(m_strTitle.LastIndexOf(".") + 1);
            m_strTitle = m_strTitle.Replace("Chart", "");
            return m_strTitle;
        }
    }
}
