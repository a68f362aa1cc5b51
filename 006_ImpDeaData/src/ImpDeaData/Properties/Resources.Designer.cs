namespace ImpDeaData.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ImpDeaData.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static global::System.Drawing.Bitmap angry_64x64 {
            get {
                object obj = ResourceManager.GetObject("angry_64x64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap arrow_left_64x64 {
            get {
                object obj = ResourceManager.GetObject("arrow_left_64x64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap arrow_right_64x64 {
            get {
                object obj = ResourceManager.GetObject("arrow_right_64x64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap happy_64x64 {
            get {
                object obj = ResourceManager.GetObject("happy_64x64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap help_64x64 {
            get {
                object obj = ResourceManager.GetObject("help_64x64", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The CSV file could not be read. .
        /// </summary>
        internal static string errOpenCsv {
            get {
                return ResourceManager.GetString("errOpenCsv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CSV files.
        /// </summary>
        internal static string OpenCsv {
            get {
                return ResourceManager.GetString("OpenCsv", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DEA data set (*.xml).
        /// </summary>
        internal static string SaveXML {
            get {
                return ResourceManager.GetString("SaveXML", resourceCulture);
            }
        }
    }
}
