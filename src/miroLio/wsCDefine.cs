/*
 * Keeps program-wide settings as public static fields, plus the enums used across the program, and
 * builds the window title from the product version. The fields are mutable, not const or readonly,
 * so any code can change them at run time and later reads see the new value.
 */
using System;

namespace miroLio
{
    public class wsCDefine
    {
        private wsCDefine()
        {
        }

        public static string GetTitle()
        {
            string version = System.Windows.Forms.Application.ProductVersion;
            int idx = version.LastIndexOf('.');
            
            return string.Format("TelsaTia [v{0}]", version.Substring(0, idx));            
        }


        public static int     HTTP_REQ_TIME_SEC = 1;

        public static string  HTTP_REQ_IPADDRESS = string.Empty;
        public static int     HTTP_REQ_PORT = 0;

        public static string  OPTIONS_FILENAME = "stonserver_options.xml";

        //Setting
        public static int     MAXSAVEDATACOUNT    = 600;

        //graphic
        public static int     GRAPH_MAXSAVEDATACOUNT          = 600;
        public static int     GRAPH_FIXEDTICKSTEPTEXT         = 5;       // default : 5
        public static string  GRAPH_FIXEDTICKSTEPTEXTUNIT     = "Hour";  // Hour, Minute    
        public static int     GRAPH_FIXEDTICKSTEPSHOWCOUNT    = 1;       // default : 1
        public static int     GRAPH_MAXVIEWCOUNT              = 600;
      
        /// <summary>
        /// Set once, when the class is first used, to the folder of the running executable.
        /// </summary>
        public static string  PROGRAM_START_PATH    = System.Windows.Forms.Application.StartupPath;
        public static int     HOST_RETRY_COUNT      = 5;
    }

    #region 열거형 정의
    /// <summary>
    /// In each enum below the first member is 0, which is also the value of an unassigned field of
    /// that enum type; later members count up from it, so eWCSM_SERVER_HOST is 3.
    /// </summary>
    public enum EWCSM_CONTROL_TYPE
    {
        eWCSM_NULL = 0,
        eWCSM_CONTAINER_ROOT,
        eWCSM_CONTAINER_FOLDER,
        eWCSM_SERVER_HOST,
        eWCSM_SERVER_VIRTUALHOST
    }

    public enum EWCSM_CONNECT_STATE
    {
        eWCCS_NULL = 0,
        eWCCS_CONNECTED
    }

    public enum EWCSM_MSG
    {
        eWCSM_NULL = 0,
        eWCSM_OK,
        eWCSM_FAIL,
        eWCSM_DATAMODEL_HOST_ADD,
        eWCSM_DATAMODEL_VIRTUALHOST_ADD,
        eWCSM_DATAMODEL_VALUE_ADD,
        eWCSM_DATAMODEL_HOST_REQ_FAIL
    }

    public enum EWCSM_COMMAND_TYPE
    {
        eWCCT_NULL = 0,
        eWCCT_SEL_CHANGED,
        eWCCT_ITEM_CHANGED,
        eWCCT_CONNECT_SERVER,
        eWCCT_DISCONNECT_SERVER
    }

    public enum EWCSM_SUMMARY_COMMAND_TYPE
    {
        eWCSCT_NULL = 0,
        eWCSCT_SEL_CHANGED,
        eWCSCT_DISCONNECT
    }

    public enum EWCSM_PROPERTY_TAG
    {
        eWCPTT_SERVERINFO_IP
    }
    #endregion
}
