namespace Bravalio.OL
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class ResImages
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ResImages()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Bravalio.OL.ResImages", typeof(ResImages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap Bleistift_01_20Pz
        {
            get
            {
                object obj = ResourceManager.GetObject("Bleistift_01_20Pz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Haken_01_20Pz
        {
            get
            {
                object obj = ResourceManager.GetObject("Haken_01_20Pz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon IconAppointment
        {
            get
            {
                object obj = ResourceManager.GetObject("IconAppointment", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon IconMail
        {
            get
            {
                object obj = ResourceManager.GetObject("IconMail", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon IconSeries
        {
            get
            {
                object obj = ResourceManager.GetObject("IconSeries", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon IconTask
        {
            get
            {
                object obj = ResourceManager.GetObject("IconTask", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Bitmap Lupe_01_20Pz
        {
            get
            {
                object obj = ResourceManager.GetObject("Lupe_01_20Pz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Refresh_01_20Pz
        {
            get
            {
                object obj = ResourceManager.GetObject("Refresh_01_20Pz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Stern_01_20Pz
        {
            get
            {
                object obj = ResourceManager.GetObject("Stern_01_20Pz", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
