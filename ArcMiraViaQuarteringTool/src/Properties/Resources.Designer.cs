namespace ArcMiraViaTools.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class for the toolbar bitmaps and the wizard pictures
    ///   (Resources.resx beside this file).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ArcMiraViaTools.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap QuarteringTool {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("QuarteringTool", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap AQTool_Icon {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AQTool_Icon", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap WellSpottingTool {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("WellSpottingTool", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap well_spot {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("well_spot", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap GridMakerTool {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("GridMakerTool", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap ArrowRight {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ArrowRight", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap xlslogo {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("xlslogo", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap AQaboutpage {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AQaboutpage", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap output {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("output", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap before {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("before", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap after {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("after", resourceCulture)));
            }
        }
    }
}
