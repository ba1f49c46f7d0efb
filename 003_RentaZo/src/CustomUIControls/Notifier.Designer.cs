namespace RentaZo {
    /// <summary>
    ///   A strongly-typed resource class for the pictures of the taskbar popup (CustomUIControls/Notifier.resx):
    ///   skinboard02 is the popup's background, close02 its close button; magenta is their transparent colour.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Notifier {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Notifier() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RentaZo.CustomUIControls.Notifier", typeof(Notifier).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Drawing.Bitmap close02 {
            get {
                object obj = ResourceManager.GetObject("close02", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static global::System.Drawing.Bitmap skinboard02 {
            get {
                object obj = ResourceManager.GetObject("skinboard02", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
