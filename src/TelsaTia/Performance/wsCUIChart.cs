/*
 * Defines line-chart panels for a performance view; each is a LineChartControl subclass that plots
 * one group of per-virtual-host counters taken from an ST_GRAPH_HOST_ITEM. Each class follows the
 * same cycle. InitializeChart creates the lines, registers one legend entry per line through
 * AddLineChartInfo, sets the scale and its ladder of limit labels, and ends with PostInitGraph.
 * AddVirtualHostItem appends one sample per line, and in the response-code, disk and hit-ratio
 * charts it also applies the legend's visibility flags. UpdateGraphLabel writes a text summary of
 * the same sample, and ClearLineValue resets each line to a single zero sample. The line IDs kept
 * in fields are the only state these methods share, so InitializeChart must run before the others
 * address any line.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelsaTia.Performance
{
    using miroLio;

    /// <summary>
    /// Single-line chart of the URL-bypass session count for one virtual host.
    /// </summary>
    public class OriginSessionUrlBypassChart : LineChartControl
    {
        /// <summary>
        /// Handle returned by AddLine for the session line. AddValue and ClearLineValue use it to
        /// address that line.
        /// </summary>
        private uint m_unOriginID;

        /// <summary>
        /// Builds the one red line and its legend entry, then configures the value scale;
        /// PostInitGraph is the final step after all settings are in place.
        /// </summary>
        protected override void InitializeChart()
        {
            // AddLine hands back the ID under which every later call refers to this line.
            m_unOriginID = m_LineChart.AddLine(Color.Red);

            // The legend entry takes its colour from the chart rather than repeating Color.Red, so
            // the two cannot drift apart if the line colour changes.
            AddLineChartInfo("Session", m_LineChart.GetLineColor(m_unOriginID));

            // Sample retention, tick text and visible sample count come from shared wsCDefine
            // constants, so every chart in this file scrolls and labels the same way.
            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            // Initial top and bottom axis labels, which match the first and smallest limit entry
            // below.
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";
            // Each limit entry pairs a scale ceiling with two texts, one for half the ceiling and
            // one for the ceiling itself; for example 500 pairs with "250" and "500". The ceilings
            // rise in a 1-2-5 pattern.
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
            // From here the texts switch to a G suffix, so half of 1000000000 is written "0.5G"
            // rather than "500M".
            m_LineChart.AddLimitString(1000000000, "0.5G", "1G");
            m_LineChart.AddLimitString(2000000000, "1G", "2G");
            // Called last, after lines, legend and limits have all been registered.
            m_LineChart.PostInitGraph();
        }

        /// <summary>
        /// Appends one sample per call. The node item and the legend infos are not read here, so
        /// this chart never changes its line's visibility.
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            //URLBypass
            m_LineChart.AddValue(m_unOriginID, (int)a_stGraphHostItem.m_stVirtualHost.m_stUrlBypass.m_nSession);
        }

        /// <summary>
        /// Rebuilds the "Session: n" text from the same field that AddVirtualHostItem plots; the
        /// number is formatted without the int cast used for the plotted value.
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            string strUpdateStatus = string.Empty;
            //URLBypass
            strUpdateStatus = string.Format("Session: {0}", a_stGraphHostItem.m_stVirtualHost.m_stUrlBypass.m_nSession);
            // The label is assigned only when its text actually changes, so repeated identical
            // samples leave the property untouched.
            if (!m_LineChart.LabelForInformation.Equals(strUpdateStatus))
            {
                m_LineChart.LabelForInformation = strUpdateStatus;
            }
        }

        /// <summary>
        /// Empties the line and then seeds it with one 0 sample, so the line restarts from zero
        /// rather than having no points.
        /// </summary>
        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unOriginID);
            m_LineChart.AddValue(m_unOriginID, 0);
        }

        /// <summary>
        /// Layout is suspended and then resumed with nothing in between; passing false to
        /// ResumeLayout does not force an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Four-line chart of URL-bypass origin HTTP responses grouped by status class, drawn as
    /// stacked running totals.
    /// </summary>
    public class OriginHttpResCodeUrlBypassChart : LineChartControl
    {
        /// <summary>
        /// Each of these four IDs addresses one status-class line, in the order the lines are added
        /// in InitializeChart.
        /// </summary>
        private uint m_unR2xxID;
        private uint m_unR3xxID;
        private uint m_unR4xxID;
        private uint m_unR5xxID;

        /// <summary>
        /// Adds the 2xx, 3xx, 4xx and 5xx lines, gives each a legend entry named after its class,
        /// and uses the same count scale as the session chart.
        /// </summary>
        protected override void InitializeChart()
        {
            m_unR2xxID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));
            m_unR3xxID = m_LineChart.AddLine(Color.Yellow);
            m_unR4xxID = m_LineChart.AddLine(Color.Red);
            m_unR5xxID = m_LineChart.AddLine(Color.FromArgb(176, 196, 222));

            // These description strings must exactly match the case labels in AddVirtualHostItem,
            // or the legend's show and hide flags will not reach the line.
            AddLineChartInfo("2xx", m_LineChart.GetLineColor(m_unR2xxID));
            AddLineChartInfo("3xx", m_LineChart.GetLineColor(m_unR3xxID));
            AddLineChartInfo("4xx", m_LineChart.GetLineColor(m_unR4xxID));
            AddLineChartInfo("5xx", m_LineChart.GetLineColor(m_unR5xxID));
            

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";
            // Same 1-2-5 ladder of ceilings and half-ceiling texts as the session chart.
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
            // Called last, once every line and limit has been registered.
            m_LineChart.PostInitGraph();
        }

        /// <summary>
        /// Syncs line visibility from the legend, then plots cumulative sums from 5xx upward so
        /// that each line sits on top of the classes below it.
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            // This running total grows as each class is added, and each line is drawn at the total
            // reached so far.
            int nTotalCount = 0;

            //URLBypass
            ST_HOST_ORIGIN_HTTP_TRAFFIC_RESPONSE stTempResponse = a_stGraphHostItem.m_stVirtualHost.m_stUrlBypass.m_stOriginHttpTraffic.m_stOriginHttpTrafficResponse;

            // Legend entries whose description matches none of the four cases are ignored.
            foreach (ST_LINECHART_INFO stLineInfo in a_arrLineChartInfos)
            {
                switch (stLineInfo.m_strDescription)
                {
                    case "2xx":
                        m_LineChart.SetLineVisible(m_unR2xxID, stLineInfo.m_LineDisplay);
                        break;
                    case "3xx":
                        m_LineChart.SetLineVisible(m_unR3xxID, stLineInfo.m_LineDisplay);
                        break;
                    case "4xx":
                        m_LineChart.SetLineVisible(m_unR4xxID, stLineInfo.m_LineDisplay);
                        break;
                    case "5xx":
                        m_LineChart.SetLineVisible(m_unR5xxID, stLineInfo.m_LineDisplay);
                        break;
                }
            }


            // Worked example: with 2xx=30, 3xx=5, 4xx=3 and 5xx=2, the lines are drawn at 5xx 2,
            // 4xx 5, 3xx 10 and 2xx 40. The 2xx line therefore shows the sum of all four classes.
            nTotalCount = nTotalCount + stTempResponse.m_stOriginHttpTrafficCode5xx.m_nCount;
            m_LineChart.AddValue(m_unR5xxID, nTotalCount);
            nTotalCount = nTotalCount + stTempResponse.m_stOriginHttpTrafficCode4xx.m_nCount;
            m_LineChart.AddValue(m_unR4xxID, nTotalCount);
            nTotalCount = nTotalCount + stTempResponse.m_stOriginHttpTrafficCode3xx.m_nCount;
            m_LineChart.AddValue(m_unR3xxID, nTotalCount);
            // Because of the stacking, the gap between the 2xx and 3xx lines, not the 2xx line's
            // height, is the 2xx count itself.
            nTotalCount = nTotalCount + stTempResponse.m_stOriginHttpTrafficCode2xx.m_nCount;
            m_LineChart.AddValue(m_unR2xxID, nTotalCount);
        }

        /// <summary>
        /// Unlike the plotted stack, the label shows each class's own count alongside the separate
        /// total field.
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            string strUpdateStatus = string.Empty;

            //URLBypass
            ST_HOST_ORIGIN_HTTP_TRAFFIC_RESPONSE stTempResponse = a_stGraphHostItem.m_stVirtualHost.m_stUrlBypass.m_stOriginHttpTraffic.m_stOriginHttpTrafficResponse;

            // The RPS figure comes from m_stOriginHttpTrafficCodeTotal and is not the sum of the
            // four counts shown after it, so the two can differ.
            strUpdateStatus = string.Format("RPS: {0} (2xx: {1}, 3xx: {2}, 4xx: {3}, 5xx: {4})", 
                stTempResponse.m_stOriginHttpTrafficCodeTotal.m_nCount, stTempResponse.m_stOriginHttpTrafficCode2xx.m_nCount, stTempResponse.m_stOriginHttpTrafficCode3xx.m_nCount, 
                stTempResponse.m_stOriginHttpTrafficCode4xx.m_nCount, stTempResponse.m_stOriginHttpTrafficCode5xx.m_nCount);


            // The label is assigned only when its text changes.
            if (!m_LineChart.LabelForInformation.Equals(strUpdateStatus))
            {
                m_LineChart.LabelForInformation = strUpdateStatus;
            }

        }

        /// <summary>
        /// Each of the four lines is emptied and given a single zero sample, so all lines restart
        /// from the same baseline.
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
        /// An empty layout bracket, the same as in the session chart.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Two-line chart of URL-bypass origin HTTP traffic volume, with request and response rates
    /// plotted in kilobit-based units.
    /// </summary>
    public class OriginHttpTrafficUrlBypassChart : LineChartControl
    {
        /// <summary>
        /// The request line's ID, even though this line is added second in InitializeChart.
        /// </summary>
        private uint m_unReqSizeID;
        /// <summary>
        /// The response line's ID; it is added first, so it gets the first handle AddLine returns
        /// in this chart.
        /// </summary>
        private uint m_unResSizeID;
        
        /// <summary>
        /// Adds the green response line, then the red request line. The legend lists Req before Res
        /// because each entry is looked up by its own ID, not by the order the lines were added.
        /// </summary>
        protected override void InitializeChart()
        {
            m_unResSizeID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));
            m_unReqSizeID = m_LineChart.AddLine(Color.Red);

            AddLineChartInfo("Req", m_LineChart.GetLineColor(m_unReqSizeID));
            AddLineChartInfo("Res", m_LineChart.GetLineColor(m_unResSizeID));
            
            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            // The axis labels carry Kbps units, so a ceiling of 10 means 10Kbps, and plotted
            // values must be in the same unit that wsCConvert.GetByteToKBps returns.
            m_LineChart.LabelForMax = "10Kbps";
            m_LineChart.LabelForMin = "0Kbps";
            m_LineChart.AddLimitString(10, "5Kbps", "10Kbps");
            m_LineChart.AddLimitString(20, "10Kbps", "20Kbps");
            m_LineChart.AddLimitString(50, "25Kbps", "50Kbps");
            m_LineChart.AddLimitString(100, "50Kbps", "100Kbps");
            m_LineChart.AddLimitString(200, "100Kbps", "200Kbps");
            m_LineChart.AddLimitString(500, "250Kbps", "500Kbps");
            // Halfway points that cross a unit boundary are written in the larger unit: 1000 Kbps
            // is labelled "1Mbps" with a midpoint of "0.5Mbps".
            m_LineChart.AddLimitString(1000, "0.5Mbps", "1Mbps");
            m_LineChart.AddLimitString(2000, "1Mbps", "2Mbps");
            m_LineChart.AddLimitString(5000, "2.5Mbps", "5Mbps");
            m_LineChart.AddLimitString(10000, "5Mbps", "10Mbps");
            m_LineChart.AddLimitString(20000, "10Mbps", "20Mbps");
            m_LineChart.AddLimitString(50000, "25Mbps", "50Mbps");
            m_LineChart.AddLimitString(100000, "50Mbps", "100Mbps");
            m_LineChart.AddLimitString(200000, "100Mbps", "200Mbps");
            m_LineChart.AddLimitString(500000, "250Mbps", "500Mbps");
            m_LineChart.AddLimitString(1000000, "500Mbps", "1Gbps");
            m_LineChart.AddLimitString(2000000, "1Gbps", "2Gbps");
            m_LineChart.AddLimitString(5000000, "2.5Gbps", "5Gbps");
            m_LineChart.AddLimitString(10000000, "5Gbps", "10Gbps");
            m_LineChart.AddLimitString(20000000, "10Gbps", "20Gbps");
            m_LineChart.AddLimitString(50000000, "25Gbps", "50Gbps");
            m_LineChart.AddLimitString(100000000, "50Gbps", "100Gbps");
            m_LineChart.AddLimitString(200000000, "100Gbps", "200Gbps");
            m_LineChart.AddLimitString(500000000, "250Gbps", "500Gbps");
            // Top of the ladder: 2000000000 Kbps is labelled as 2Tbps.
            m_LineChart.AddLimitString(1000000000, "0.5Tbps", "1Tbps");
            m_LineChart.AddLimitString(2000000000, "1Tbps", "2Tbps");

            // Called last, once every line and limit has been registered.
            m_LineChart.PostInitGraph();
        }

        /// <summary>
        /// The legend infos are not read here, so neither traffic line has its visibility toggled
        /// by this chart.
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            //URLBypass
            ST_HOST_ORIGIN_HTTP_TRAFFIC stTempOriginHttpTraffic = a_stGraphHostItem.m_stVirtualHost.m_stUrlBypass.m_stOriginHttpTraffic;

            // Request volume is plotted from the HTTP request size field alone.
            m_LineChart.AddValue(m_unReqSizeID, wsCConvert.GetByteToKBps(stTempOriginHttpTraffic.m_nHttpReqSize));
            // Response volume adds the response size and the body size before conversion; for
            // example, 400 plus 9600 bytes is converted as 10000 bytes.
            m_LineChart.AddValue(m_unResSizeID, wsCConvert.GetByteToKBps(stTempOriginHttpTraffic.m_nHttpResSize + stTempOriginHttpTraffic.m_nBodySize));
        }

        /// <summary>
        /// Builds the label with GetByteToBpsSize rather than the plotting conversion, from the
        /// same request and response sums as AddVirtualHostItem.
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            //URLBypass
            ST_HOST_ORIGIN_HTTP_TRAFFIC stTempOriginHttpTraffic = a_stGraphHostItem.m_stVirtualHost.m_stUrlBypass.m_stOriginHttpTraffic;

            // The empty-string initial value is replaced on the next line.
            string strUpdateStatus = string.Empty;
            strUpdateStatus = string.Format("Req: {0}, Res: {1}", wsCConvert.GetByteToBpsSize(stTempOriginHttpTraffic.m_nHttpReqSize), 
                                                                        wsCConvert.GetByteToBpsSize(stTempOriginHttpTraffic.m_nHttpResSize + stTempOriginHttpTraffic.m_nBodySize));
            // The label is assigned only when its text changes.
            if (!m_LineChart.LabelForInformation.Equals(strUpdateStatus))
            {
                m_LineChart.LabelForInformation = strUpdateStatus;
            }
        }

        /// <summary>
        /// Unlike the other charts, this one clears both lines first and then seeds each with a
        /// zero.
        /// </summary>
        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unReqSizeID);
            m_LineChart.ClearLineValue(m_unResSizeID);
            m_LineChart.AddValue(m_unReqSizeID, 0);
            m_LineChart.AddValue(m_unResSizeID, 0);
        }

        /// <summary>
        /// Empty layout block, apart from the designer-style comment header.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OriginHttpTrafficUrlBypassChart
            // 
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Five-line chart of per-host disk operation counts (create, open, read, write, delete), each
    /// plotted as a separate line with no stacking.
    /// </summary>
    public class DiskOperationCountChart : LineChartControl
    {
        /// <summary>
        /// Handles for the five operation lines, in the order they are added in InitializeChart.
        /// </summary>
        private uint m_unCreateID;
        private uint m_unOpenID;
        private uint m_unReadID;
        private uint m_unWriteID;
        private uint m_unDeleteID;

        /// <summary>
        /// Sets its own title and then follows the same line, legend and count-scale setup as the
        /// session chart.
        /// </summary>
        protected override void InitializeChart()
        {
            // The title is set before the lines are built; the URL-bypass charts above do not set
            // m_strTitle.
            m_strTitle = "Disk Operation";

            m_unCreateID = m_LineChart.AddLine(Color.FromArgb(0, 255, 0));
            m_unOpenID = m_LineChart.AddLine(Color.White);
            m_unReadID = m_LineChart.AddLine(Color.Yellow);
            m_unWriteID = m_LineChart.AddLine(Color.Red);
            m_unDeleteID = m_LineChart.AddLine(Color.FromArgb(255, 136, 0));

            // These legend names must exactly match the case labels in AddVirtualHostItem for
            // visibility toggling to work.
            AddLineChartInfo("Create", m_LineChart.GetLineColor(m_unCreateID));
            AddLineChartInfo("Open", m_LineChart.GetLineColor(m_unOpenID));
            AddLineChartInfo("Read", m_LineChart.GetLineColor(m_unReadID));
            AddLineChartInfo("Write", m_LineChart.GetLineColor(m_unWriteID));
            AddLineChartInfo("Delete", m_LineChart.GetLineColor(m_unDeleteID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            m_LineChart.LabelForMax = "10";
            m_LineChart.LabelForMin = "0";
            // Same count ladder as the session and response-code charts.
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

            // Called last, once every line and limit has been registered.
            m_LineChart.PostInitGraph();
        }

        /// <summary>
        /// Applies the legend visibility flags and then appends one raw count per operation, with
        /// no running total.
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_DISK stTempDisk = a_stGraphHostItem.m_stVirtualHost.m_stDisk;
            // Descriptions that match none of the five cases are skipped.
            foreach (ST_LINECHART_INFO stLineInfo in a_arrLineChartInfos)
            {
                switch (stLineInfo.m_strDescription)
                {
                    case "Create":
                        m_LineChart.SetLineVisible(m_unCreateID, stLineInfo.m_LineDisplay);
                        break;
                    case "Open":
                        m_LineChart.SetLineVisible(m_unOpenID, stLineInfo.m_LineDisplay);
                        break;
                    case "Read":
                        m_LineChart.SetLineVisible(m_unReadID, stLineInfo.m_LineDisplay);
                        break;
                    case "Write":
                        m_LineChart.SetLineVisible(m_unWriteID, stLineInfo.m_LineDisplay);
                        break;
                    case "Delete":
                        m_LineChart.SetLineVisible(m_unDeleteID, stLineInfo.m_LineDisplay);
                        break;
                }
            }

            // Each count is narrowed to int before plotting, while the label formats the uncast
            // fields.
            m_LineChart.AddValue(m_unCreateID, (int)stTempDisk.m_nCreateCount);
            m_LineChart.AddValue(m_unOpenID, (int)stTempDisk.m_nOpenCount);
            m_LineChart.AddValue(m_unReadID, (int)stTempDisk.m_nReadCount);
            m_LineChart.AddValue(m_unWriteID, (int)stTempDisk.m_nWriteCount);
            m_LineChart.AddValue(m_unDeleteID, (int)stTempDisk.m_nDeleteCount);
        }



        /// <summary>
        /// The label uses one-letter tags in the same order as the lines: C, O, R, W and D for
        /// create, open, read, write and delete.
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            ST_HOST_DISK stTempDisk = a_stGraphHostItem.m_stVirtualHost.m_stDisk;

            string strUpdateStatus = string.Empty;
            // The spacing after the colons is not uniform ("C:" but "W: "), and this exact text is
            // what the change check compares.
            strUpdateStatus = string.Format("C:{0}, O:{1}, R:{2}, W: {3}, D: {4}", stTempDisk.m_nCreateCount, stTempDisk.m_nOpenCount, stTempDisk.m_nReadCount, stTempDisk.m_nWriteCount, stTempDisk.m_nDeleteCount);

            // The label is assigned only when its text changes.
            if (!m_LineChart.LabelForInformation.Equals(strUpdateStatus))
            {
                m_LineChart.LabelForInformation = strUpdateStatus;
            }
        }

        /// <summary>
        /// All five lines are cleared before any of them is reseeded with a zero sample.
        /// </summary>
        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unCreateID);
            m_LineChart.ClearLineValue(m_unOpenID);
            m_LineChart.ClearLineValue(m_unReadID);
            m_LineChart.ClearLineValue(m_unWriteID);
            m_LineChart.ClearLineValue(m_unDeleteID);
            m_LineChart.AddValue(m_unCreateID, 0);
            m_LineChart.AddValue(m_unOpenID, 0);
            m_LineChart.AddValue(m_unReadID, 0);
            m_LineChart.AddValue(m_unWriteID, 0);
            m_LineChart.AddValue(m_unDeleteID, 0);
        }


        /// <summary>
        /// Empty layout bracket, as in the other charts.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Two-line chart of a virtual host's request and byte cache hit ratios, plotted as whole
    /// percentages from 0 to 100.
    /// </summary>
    public class CachedHitRateChart : LineChartControl
    {
        /// <summary>
        /// Handles for the request hit-ratio line and the byte hit-ratio line.
        /// </summary>
        private uint m_unRequestHitRateID;
        private uint m_unByteHitRateID;

        /// <summary>
        /// Sets the title, adds two lines with matching legend names, and uses a fixed percentage
        /// scale instead of the count ladder.
        /// </summary>
        protected override void InitializeChart()
        {
            m_strTitle = "Hit Ratio";

            m_unRequestHitRateID = m_LineChart.AddLine(Color.FromArgb(255, 136, 0));
            m_unByteHitRateID = m_LineChart.AddLine(Color.GreenYellow);

            AddLineChartInfo("Request Hit Ratio", m_LineChart.GetLineColor(m_unRequestHitRateID));
            AddLineChartInfo("Byte Hit Ratio", m_LineChart.GetLineColor(m_unByteHitRateID));

            m_LineChart.SaveMaxPeek = wsCDefine.GRAPH_MAXSAVEDATACOUNT;
            m_LineChart.ShowLabel = true;
            m_LineChart.FixedTickStepMin = 1;
            m_LineChart.FixedTickStepText = wsCDefine.GRAPH_FIXEDTICKSTEPTEXT;
            m_LineChart.FixedTickStepTextUnit = wsCDefine.GRAPH_FIXEDTICKSTEPTEXTUNIT;
            m_LineChart.FixedTickStepTextShowCount = wsCDefine.GRAPH_FIXEDTICKSTEPSHOWCOUNT;
            m_LineChart.MaxViewCount = wsCDefine.GRAPH_MAXVIEWCOUNT;
            m_LineChart.LabelForMax = "100 %";
            m_LineChart.LabelForMin = "0 %";

            // A single limit at 100 keeps the axis at 0 to 100 %, with 50 % at the midpoint.
            m_LineChart.AddLimitString(100, "50 %", "100 %");
            m_LineChart.PostInitGraph();

        }

        /// <summary>
        /// Scales each raw ratio down by 100 using integer division and clamps the result to the 0
        /// to 100 range before plotting.
        /// </summary>
        public override void AddVirtualHostItem(ST_GRAPH_HOST_ITEM a_stGraphHostItem, ST_NODE_ITEM a_stNodeItem, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            int nTempRequestHitRatio, nTempByteHitRatio;

            ST_HOST_VIRTUALHOST stTempVirtualHost = a_stGraphHostItem.m_stVirtualHost;

            // Negative raw values plot as 0. Otherwise the value is truncated, so a raw 9876
            // becomes 98.
            if (stTempVirtualHost.m_nRequestHitRatio < 0) nTempRequestHitRatio = 0;
            else nTempRequestHitRatio = stTempVirtualHost.m_nRequestHitRatio / 100;
            // A raw 12000 would give 120, which is capped at 100 to stay on the fixed axis.
            if (nTempRequestHitRatio > 100) nTempRequestHitRatio = 100;

            if (stTempVirtualHost.m_nByteHitRatio < 0) nTempByteHitRatio = 0;
            else nTempByteHitRatio = stTempVirtualHost.m_nByteHitRatio / 100;
            if (nTempByteHitRatio > 100) nTempByteHitRatio = 100;

            // Visibility flags from the legend are matched by the same two description strings
            // registered in InitializeChart.
            foreach (ST_LINECHART_INFO stLineInfo in a_arrLineChartInfos)
            {
                switch (stLineInfo.m_strDescription)
                {
                    case "Request Hit Ratio":
                        m_LineChart.SetLineVisible(m_unRequestHitRateID, stLineInfo.m_LineDisplay);
                        break;
                    case "Byte Hit Ratio":
                        m_LineChart.SetLineVisible(m_unByteHitRateID, stLineInfo.m_LineDisplay);
                        break;
                }

            }

            // The byte line is fed before the request line; the values are already clamped, so the
            // order does not change what is plotted.
            m_LineChart.AddValue(m_unByteHitRateID, nTempByteHitRatio);
            m_LineChart.AddValue(m_unRequestHitRateID, nTempRequestHitRatio);
        }


        /// <summary>
        /// Repeats the same divide-and-clamp steps so the percentages in the label match the
        /// plotted points exactly.
        /// </summary>
        public override void UpdateGraphLabel(ST_GRAPH_HOST_ITEM a_stGraphHostItem, EWCSM_CONTROL_TYPE a_eType, ST_LINECHART_INFO[] a_arrLineChartInfos)
        {
            int nTempRequestHitRatio, nTempByteHitRatio;
            string strUpdateStatus = string.Empty;

            ST_HOST_VIRTUALHOST stTempVirtualHost = a_stGraphHostItem.m_stVirtualHost;

            if (stTempVirtualHost.m_nRequestHitRatio < 0) nTempRequestHitRatio = 0;
            else nTempRequestHitRatio = stTempVirtualHost.m_nRequestHitRatio / 100;
            if (nTempRequestHitRatio > 100) nTempRequestHitRatio = 100;

            if (stTempVirtualHost.m_nByteHitRatio < 0) nTempByteHitRatio = 0;
            else nTempByteHitRatio = stTempVirtualHost.m_nByteHitRatio / 100;
            if (nTempByteHitRatio > 100) nTempByteHitRatio = 100;

            // Produces text such as "Request: 98%, Byte: 100%" from the clamped integers.
            strUpdateStatus = string.Format("Request: {0}%, Byte: {1}%", nTempRequestHitRatio, nTempByteHitRatio);

            // The label is assigned only when its text changes.
            if (!m_LineChart.LabelForInformation.Equals(strUpdateStatus))
            {
                m_LineChart.LabelForInformation = strUpdateStatus;
            }
        }

        /// <summary>
        /// Each line is cleared and reseeded with 0 in turn; this class defines no
        /// InitializeComponent of its own.
        /// </summary>
        public override void ClearLineValue()
        {
            m_LineChart.ClearLineValue(m_unRequestHitRateID);
            m_LineChart.AddValue(m_unRequestHitRateID, 0);
            m_LineChart.ClearLineValue(m_unByteHitRateID);
            m_LineChart.AddValue(m_unByteHitRateID, 0);
        }
    }
}
