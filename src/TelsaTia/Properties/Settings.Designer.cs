namespace TelsaTia.Properties {
    /// <summary>
    ///   ÇöÃ¼Á¶È¸ µî¿¡ »ç¿ëÇÏ´Â Å¬·¡½ºÀÔ´Ï´Ù.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        ///   ½ÃÁ¡ÀÌ»óÀÎ Settings °³Ã¼°¡ ¹ÝÈ¯µË´Ï´Ù.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
    }
}
