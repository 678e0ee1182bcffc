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


        public static int     HTTP_REQ_TIME_MILLISEC = 1;

        public static string  HTTP_REQ_IPADDRESS = string.Empty;
        public static int     HTTP_REQ_PORT = 0;

        public static string  OPTIONS_FILENAME = "stonserver_options.xml";

        //Setting
        public static int     MAXSAVEDATACOUNT    = 600;

        //graphic
        public static int     GRAPH_MAXSAVEDATACOUNT          = 600;
        /// <summary>
        /// Used together with GRAPH_FIXEDTICKSTEPTEXTUNIT, so with the defaults one tick step is 5
        /// hours.
        /// </summary>
        public static int     GRAPH_FIXEDTICKSTEPTEXT         = 5;       // default : 5
        public static string  GRAPH_FIXEDTICKSTEPTEXTUNIT     = "Hour";  // Hour, Minute    
        public static int     GRAPH_FIXEDTICKSTEPSHOWCOUNT    = 1;       // default : 1
        public static int     GRAPH_MAXVIEWCOUNT              = 600;
      
        public static string  PROGRAM_START_PATH    = System.Windows.Forms.Application.StartupPath;
        public static int     HOST_RETRY_COUNT      = 5;
    }
}
