using System.IO;
using System.Drawing;
using System.Reflection;
using System.Diagnostics;

namespace RaltaLia.Instruments.CydeRex.Resources.Translation {
	internal class Images {

        private static string res = "\\CydeRex.ExternalRes.dll";
        private static string entryAssemblyName = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + "\\";

        internal static string Culture
        {
            get
            {
                return System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            }
        }

        internal static string ResPath
        {
            get
            {
                return entryAssemblyName + Culture + res;
            }
        }

        internal static Assembly ResAssembly
        {
            get
            {
                Assembly resAssembly;
                try
                {
                    resAssembly = Assembly.LoadFrom(ResPath);
                }
                catch (FileNotFoundException e)
                {
                    resAssembly = Assembly.LoadFrom(entryAssemblyName + "en\\" + res);
                    Trace.WriteLine("CydeRexImageRes: " + e.ToString());
                }
                return resAssembly;
            }
        }
        


        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSM_Three_Phase_Facade {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSM_Three_Phase_Facade.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSM_Three_Phase {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSM_Three_Phase.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSM_120_Six_Step_Facade {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSM_120_Six_Step_Facade.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }            
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSM_120_Six_Step {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSM_120_Six_Step.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSM_PWM_Six_Step_Facade {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSM_PWM_Six_Step_Facade.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }            
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSM_PWM_Six_Step {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSM_PWM_Six_Step.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSM_Vf_Ratio_Facade {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSM_Vf_Ratio_Facade.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }            
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSM_Vf_Ratio {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSM_Vf_Ratio.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSM_Field_Oriented_Control_Facade {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSM_Field_Oriented_Control_Facade.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSM_Field_Oriented_Control {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSM_Field_Oriented_Control.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }            
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSM_Field_Oriented_Control_Controller {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSM_Field_Oriented_Control_Controller.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSG {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSG.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSG_Controller {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSG_Controller.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }            
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSG_PWM_Controller {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSG_PWM_Controller.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSG_Facade {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSG_Facade.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }            
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSM_Scada_Pmsg {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSM_Scada_Pmsg.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PMSM_Scada_Pmsg_Schematic {
            get {
                System.IO.Stream stream = Images.ResAssembly.GetManifestResourceStream("PMSM_Scada_Pmsg_Schematic.jpg");
                if (stream != null)
                {
                    return ((System.Drawing.Bitmap)(System.Drawing.Bitmap.FromStream(stream)));
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
