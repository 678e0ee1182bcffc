using System.Windows.Forms;

namespace miroLio
{
    #region 추가 정의 구조체
    /// <summary>
    /// 차트 사용시에 화면에 표시될 최대치 및 중앙값
    /// </summary>
    public struct ST_LIMITSTRING
    {
        /// <summary>
        /// Upper bound for this band; values below it pick these labels and become the chart's
        /// maximum peak.
        /// </summary>
        public int m_nLimit;
        public string m_strMidLabel;
        public string m_strMaxLabel;
    }
    #endregion


}
