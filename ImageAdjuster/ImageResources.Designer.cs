namespace ImageAdjuster {
    /// <summary>
    ///   A strongly-typed resource class, for looking up the images in ImageResources.resx. The
    ///   three parts share it; each property reads a new object from the resources.
    /// </summary>
    internal class ImageResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ImageAdjuster.ImageResources", typeof(ImageResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap A4bg {
            get {
                object obj = ResourceManager.GetObject("A4bg");
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Icon favicon {
            get {
                object obj = ResourceManager.GetObject("favicon");
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap logo {
            get {
                object obj = ResourceManager.GetObject("logo");
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap rotate_right {
            get {
                object obj = ResourceManager.GetObject("rotate_right");
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap yt {
            get {
                object obj = ResourceManager.GetObject("yt");
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
