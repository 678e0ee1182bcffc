namespace miroLio
{
	/// <summary>
	/// HTTP 요청관련 구조체 및 상수값
	/// </summary>
	public struct ST_HTTPREQ_INFO
	{
		public uint m_unID;
		public string m_strMethod;
		public string m_strUrl;
		public string m_strBody;
		public string m_strContentType;
		public object m_objUserData;
		public ulong m_unItemID;

		/// <summary>
		/// 전송 결과 전화받는 구조체
		/// </summary>
		public ST_HTTPREQ_INFO(bool a_bInitialize)
		{
			m_unID = 0;
			// Method defaults to POST; body and content type start empty instead of null.
			m_strMethod = "POST";
			m_strUrl = string.Empty;
			m_strBody = string.Empty;
			m_strContentType = string.Empty;
			m_objUserData = null;
			m_unItemID = 0;
		}
	}

	public struct ST_HTTP_ADDURL
	{
		public string m_szURL;
		public ulong m_unItemID;
		public uint m_unFailCount;
	}
}
