/*
 * Holds the connection and display details for one server as four string properties. Each property
 * carries System.ComponentModel category, description and display-name attributes, so a property
 * browser such as the WinForms PropertyGrid can group and label it. The properties store and
 * return values unchanged, with no parsing or validation, so an IP or port string may be empty,
 * null or malformed when read back. A separate ItemTypeAttribute can tag a member with a property
 * tag; in this file only IP carries one.
 */
using System;
using System.ComponentModel;

namespace TelsaTia
{
    /// <summary>
    /// ПјЧЯДТ ЧзИё ЙЎРкП­РЬ ГЊПИСі ОЦДЯИщ ErrorАЁ ЕЧЕЕЗЯ ЧбДй.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    internal class ItemTypeAttribute : System.Attribute
    {
        /// <summary>
        /// Stores the tag in m_eType; the attribute has no member that returns it.
        /// </summary>
        public ItemTypeAttribute(miroLio.EWCSM_PROPERTY_TAG a_eType)
        {
            m_eType = a_eType;
        }

        private miroLio.EWCSM_PROPERTY_TAG m_eType;
    }

    public class CServerInfoDetail
    {
        public CServerInfoDetail()
        {
        }

        private string m_szIP;
        [System.ComponentModel.CategoryAttribute("Server Info")]
        [System.ComponentModel.DescriptionAttribute("접속할 서버의 IP 정보를 입력 하세요")]
        [System.ComponentModel.DisplayName("IP")]
        [ItemType(miroLio.EWCSM_PROPERTY_TAG.eWCPTT_SERVERINFO_IP)]
        public string IP
        {
            get
            {
                return m_szIP;
            }
            set
            {
                m_szIP = value;
            }
        }

        /// <summary>
        /// Port is kept as text, so a value such as "8080" is stored exactly as given and is not
        /// converted to a number here.
        /// </summary>
        private string m_szPort;
        [System.ComponentModel.CategoryAttribute("Server Info")]
        [System.ComponentModel.DescriptionAttribute("접속할 서버의 Port 정보를 입력 하세요")]
        [System.ComponentModel.DisplayName("Port")]
        public string Port
        {
            get
            {
                return m_szPort;
            }
            set
            {
                m_szPort = value;
            }
        }

        private string m_szName;
        [System.ComponentModel.CategoryAttribute("Display")]
        [System.ComponentModel.DescriptionAttribute("서버 리스트에 표시 될 이름을 입력하세요.")]
        [System.ComponentModel.DisplayName("Name")]
        public string Name
        {
            get
            {
                return m_szName;
            }
            set
            {
                m_szName = value;
            }
        }

        

        private string m_szDescription;
        [System.ComponentModel.CategoryAttribute("Display")]
        [System.ComponentModel.DescriptionAttribute("서버 정보에 대한 메모를 입력하세요.")]
        [System.ComponentModel.DisplayName("Description")]
        public string Description
        {
            get
            {
                return m_szDescription;
            }
            set
            {
                m_szDescription = value;
            }
        }
    }
}
