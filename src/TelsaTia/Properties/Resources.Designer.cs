namespace TelsaTia.Properties {
    /// <summary>
    ///   ЧіСіПЁМ­ ЛѕЗЮ ОВДТ А­ЧЯАд ЧќНФРЛ ЙЋРЇЧб ИЎМвНК Ег.
    /// </summary>
    // ХЌЗЁНК ЙЋРЇЧдРЬ 1-10У№ HE Л§МКМі ИЎМвНКП­РЛ РкЕП Л§МКЧЯДТ StronglyTypedResourceBuilder
    // ХЌЗЁНК IIПЁМ­ ЧдВВ Л§МКЕЫДЯДй.  ИтЙіИІ УпАЁЧЯАХГЊ СІАХЧЯЗСИщ .ResXЦФРЯРЛ
    // МіСЄЧбАэ StronglyTypedResourceNameTool РЬ ДйНУ НЧЧрЕЧОю ДйНУ Л§МКЕЧАХГЊ
    // msbuild ЧСЗЮС§Ж§ ИИЕщБт ДйНУ НЧЧрЕЩ ЖЇ ДЉЖєЕШ АЊРЛ РчЛ§МКЧЯЕЕЗЯ ЧЯЗСИщ
    // .csprojЦФРЯРЛ ЦэС§ЧЯАэ ЧиДч ЙЋРЇРдЗТИИИ ЛшСІЧиОп
    // ЧеДЯДй.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   ФГНЌЕШ ResourceManager РЮНКХЯНКИІ ЙнШЏЧеДЯДй.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TelsaTia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
