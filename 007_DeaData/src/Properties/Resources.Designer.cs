namespace DeaData.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DeaData.Properties.Resources", typeof(Resources).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to 05.
        /// </summary>
        internal static string cr_0005_ {
            get {
                return ResourceManager.GetString("cr_0005_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 06.
        /// </summary>
        internal static string cr_0006_ {
            get {
                return ResourceManager.GetString("cr_0006_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 10.
        /// </summary>
        internal static string cr_0010_ {
            get {
                return ResourceManager.GetString("cr_0010_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 20.
        /// </summary>
        internal static string cr_0020_ {
            get {
                return ResourceManager.GetString("cr_0020_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 30.
        /// </summary>
        internal static string cr_0030_ {
            get {
                return ResourceManager.GetString("cr_0030_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 42.
        /// </summary>
        internal static string cr_0042_ {
            get {
                return ResourceManager.GetString("cr_0042_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 43.
        /// </summary>
        internal static string cr_0043_ {
            get {
                return ResourceManager.GetString("cr_0043_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 44.
        /// </summary>
        internal static string cr_0044_ {
            get {
                return ResourceManager.GetString("cr_0044_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 45.
        /// </summary>
        internal static string cr_0045_ {
            get {
                return ResourceManager.GetString("cr_0045_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50.
        /// </summary>
        internal static string cr_0050_ {
            get {
                return ResourceManager.GetString("cr_0050_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 70.
        /// </summary>
        internal static string cr_0070_ {
            get {
                return ResourceManager.GetString("cr_0070_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 80.
        /// </summary>
        internal static string cr_0080_ {
            get {
                return ResourceManager.GetString("cr_0080_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 90.
        /// </summary>
        internal static string cr_0090_ {
            get {
                return ResourceManager.GetString("cr_0090_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 100.
        /// </summary>
        internal static string cr_0100_ {
            get {
                return ResourceManager.GetString("cr_0100_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 110.
        /// </summary>
        internal static string cr_0110_ {
            get {
                return ResourceManager.GetString("cr_0110_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 120.
        /// </summary>
        internal static string cr_0120_ {
            get {
                return ResourceManager.GetString("cr_0120_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 130.
        /// </summary>
        internal static string cr_0130_ {
            get {
                return ResourceManager.GetString("cr_0130_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 140.
        /// </summary>
        internal static string cr_0140_ {
            get {
                return ResourceManager.GetString("cr_0140_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 150.
        /// </summary>
        internal static string cr_0150_ {
            get {
                return ResourceManager.GetString("cr_0150_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 160.
        /// </summary>
        internal static string cr_0160_ {
            get {
                return ResourceManager.GetString("cr_0160_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 170.
        /// </summary>
        internal static string cr_0170_ {
            get {
                return ResourceManager.GetString("cr_0170_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 180.
        /// </summary>
        internal static string cr_0180_ {
            get {
                return ResourceManager.GetString("cr_0180_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 190.
        /// </summary>
        internal static string cr_0190_ {
            get {
                return ResourceManager.GetString("cr_0190_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 200.
        /// </summary>
        internal static string cr_0200_ {
            get {
                return ResourceManager.GetString("cr_0200_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 210.
        /// </summary>
        internal static string cr_0210_ {
            get {
                return ResourceManager.GetString("cr_0210_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 220.
        /// </summary>
        internal static string cr_0220_ {
            get {
                return ResourceManager.GetString("cr_0220_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 225.
        /// </summary>
        internal static string cr_0225_ {
            get {
                return ResourceManager.GetString("cr_0225_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 230.
        /// </summary>
        internal static string cr_0230_ {
            get {
                return ResourceManager.GetString("cr_0230_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 240.
        /// </summary>
        internal static string cr_0240_ {
            get {
                return ResourceManager.GetString("cr_0240_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 250.
        /// </summary>
        internal static string cr_0250_ {
            get {
                return ResourceManager.GetString("cr_0250_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 260.
        /// </summary>
        internal static string cr_0260_ {
            get {
                return ResourceManager.GetString("cr_0260_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 270.
        /// </summary>
        internal static string cr_0270_ {
            get {
                return ResourceManager.GetString("cr_0270_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 280.
        /// </summary>
        internal static string cr_0280_ {
            get {
                return ResourceManager.GetString("cr_0280_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 290.
        /// </summary>
        internal static string cr_0290_ {
            get {
                return ResourceManager.GetString("cr_0290_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 300.
        /// </summary>
        internal static string cr_0300_ {
            get {
                return ResourceManager.GetString("cr_0300_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 310.
        /// </summary>
        internal static string cr_0310_ {
            get {
                return ResourceManager.GetString("cr_0310_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 320.
        /// </summary>
        internal static string cr_0320_ {
            get {
                return ResourceManager.GetString("cr_0320_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 330.
        /// </summary>
        internal static string cr_0330_ {
            get {
                return ResourceManager.GetString("cr_0330_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 340.
        /// </summary>
        internal static string cr_0340_ {
            get {
                return ResourceManager.GetString("cr_0340_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 350.
        /// </summary>
        internal static string cr_0350_ {
            get {
                return ResourceManager.GetString("cr_0350_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 360.
        /// </summary>
        internal static string cr_0360_ {
            get {
                return ResourceManager.GetString("cr_0360_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 370.
        /// </summary>
        internal static string cr_0370_ {
            get {
                return ResourceManager.GetString("cr_0370_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 380.
        /// </summary>
        internal static string cr_0380_ {
            get {
                return ResourceManager.GetString("cr_0380_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 390.
        /// </summary>
        internal static string cr_0390_ {
            get {
                return ResourceManager.GetString("cr_0390_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 400.
        /// </summary>
        internal static string cr_0400_ {
            get {
                return ResourceManager.GetString("cr_0400_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 410.
        /// </summary>
        internal static string cr_0410_ {
            get {
                return ResourceManager.GetString("cr_0410_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 420.
        /// </summary>
        internal static string cr_0420_ {
            get {
                return ResourceManager.GetString("cr_0420_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 430.
        /// </summary>
        internal static string cr_0430_ {
            get {
                return ResourceManager.GetString("cr_0430_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 440.
        /// </summary>
        internal static string cr_0440_ {
            get {
                return ResourceManager.GetString("cr_0440_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 450.
        /// </summary>
        internal static string cr_0450_ {
            get {
                return ResourceManager.GetString("cr_0450_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 460.
        /// </summary>
        internal static string cr_0460_ {
            get {
                return ResourceManager.GetString("cr_0460_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 470.
        /// </summary>
        internal static string cr_0470_ {
            get {
                return ResourceManager.GetString("cr_0470_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 480.
        /// </summary>
        internal static string cr_0480_ {
            get {
                return ResourceManager.GetString("cr_0480_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 490.
        /// </summary>
        internal static string cr_0490_ {
            get {
                return ResourceManager.GetString("cr_0490_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 500.
        /// </summary>
        internal static string cr_0500_ {
            get {
                return ResourceManager.GetString("cr_0500_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 510.
        /// </summary>
        internal static string cr_0510_ {
            get {
                return ResourceManager.GetString("cr_0510_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** DEMO EXPIRED, calculations are rounded to 5 decimal points
        ///(expired: {0}).
        /// </summary>
        internal static string demoMessage_1_ {
            get {
                return ResourceManager.GetString("demoMessage_1_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to *** DEMO EXPIRED, copyrights of this module were expired ({0}).
        /// </summary>
        internal static string demoMessage_2_ {
            get {
                return ResourceManager.GetString("demoMessage_2_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ENTERPRISE {0}.
        /// </summary>
        internal static string demoMessage_3_ {
            get {
                return ResourceManager.GetString("demoMessage_3_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SOME PROBLEM - CONTACT TO DEVELOPERS OF THIS PRODUCT!.
        /// </summary>
        internal static string LicKeyDate {
            get {
                return ResourceManager.GetString("LicKeyDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 570.
        /// </summary>
        internal static string valSaveChanges_ {
            get {
                return ResourceManager.GetString("valSaveChanges_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 520.
        /// </summary>
        internal static string wDblValNotValid {
            get {
                return ResourceManager.GetString("wDblValNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 530.
        /// </summary>
        internal static string wDBnotValid {
            get {
                return ResourceManager.GetString("wDBnotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 560.
        /// </summary>
        internal static string wErrCountDbDea {
            get {
                return ResourceManager.GetString("wErrCountDbDea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 001.
        /// </summary>
        internal static string wErrDBOpen {
            get {
                return ResourceManager.GetString("wErrDBOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 540.
        /// </summary>
        internal static string wErrOpenDbDea {
            get {
                return ResourceManager.GetString("wErrOpenDbDea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 550.
        /// </summary>
        internal static string wErrSave {
            get {
                return ResourceManager.GetString("wErrSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 580.
        /// </summary>
        internal static string wInvalidNum {
            get {
                return ResourceManager.GetString("wInvalidNum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 040.
        /// </summary>
        internal static string wNoEmptyString {
            get {
                return ResourceManager.GetString("wNoEmptyString", resourceCulture);
            }
        }
    }
}
