using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace RentaZo
{
    partial class AboutSystem : Form
    {
        /// <summary>
        /// Fills the dialog from the executing assembly's attributes after InitializeComponent, so
        /// these values replace whatever the designer resources put in the labels.
        /// </summary>
        public AboutSystem()
        {
            InitializeComponent();
            this.Text = String.Format("About {0}", AssemblyTitle);
            this.labelProductName.Text = AssemblyProduct;
            this.labelVersion.Text = String.Format("Version {0}", AssemblyVersion + " -03");
            this.labelCopyright.Text = AssemblyCopyright;
            this.labelCompanyName.Text = AssemblyCompany;
            this.textBoxDescription.Text = AssemblyDescription;

            // Zoom scales each image to fit its box and keeps the image's aspect ratio.
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            logoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;

            // These images are set in code after InitializeComponent, so they replace any image
            // the resources assigned.
            this.pictureBox1.Image = RentaZo.Properties.Resources.norravan_logo;
            logoPictureBox.Image = RentaZo.Properties.Resources.MINENOR_emul;
        }

        #region Assemblyattribuut-accessors

        /// <summary>
        /// Falls back to the assembly file name without its extension when there is no title
        /// attribute or the title is empty.
        /// </summary>
        public string AssemblyTitle
        {
            get
            {
                // Haal alle exemplaren op van het titelattribuut voor deze assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // Als er een titelattribuut is, geeft u de waarde ervan terug; anders gebruikt u de bestandsnaam zonder extensie.
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                // CodeBase is a file URI, and GetFileNameWithoutExtension keeps only the last
                // segment, so a code base ending in App.exe gives "App".
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        public string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public string AssemblyDescription
        {
            get
            {
                // Haal alle exemplaren op van het beschrijvingsattribuut voor deze assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // Als er een beschrijvingsattribuut is, geeft u de waarde ervan terug; anders geeft u een lege tekenreeks.
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        public string AssemblyProduct
        {
            get
            {
                // Haal alle exemplaren op van het productattribuut voor deze assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // Als er een productattribuut is, geeft u de waarde ervan terug; anders geeft u een lege tekenreeks.
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        public string AssemblyCopyright
        {
            get
            {
                // Haal alle exemplaren op van de copyrightattribuut voor deze assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                // Als er een copyrightattribuut is, geeft u de waarde ervan terug; anders geeft u een lege tekenreeks.
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        public string AssemblyCompany
        {
            get
            {
                // Haal alle exemplaren op van het bedrijfsattribuut voor deze assembly
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                // Als er een bedrijfsattribuut is, geeft u de waarde ervan terug; anders geeft u een lege tekenreeks.
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

        /// <summary>
        /// The designer sets KeyPreview, so Escape reaches the form even when a child control has
        /// focus. Enter also closes the dialog, because okButton is the AcceptButton and has
        /// DialogResult Cancel.
        /// </summary>
        private void AboutSystem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

    }
}
