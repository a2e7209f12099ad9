using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace BeldeFen.Das.PluginSupport
{
    /// <summary>
    /// About box describing a program from its assembly attributes.
    /// </summary>
    public class AboutBox : Form
    {
        private PictureBox pictureBoxHeader;
        private Label labelProduct;
        private Label labelVersion;
        private Label labelCopyright;
        private Label labelDescription;
        private Button buttonOk;

        public AboutBox(Assembly assembly)
        {
            this.pictureBoxHeader = new PictureBox();
            this.labelProduct = new Label();
            this.labelVersion = new Label();
            this.labelCopyright = new Label();
            this.labelDescription = new Label();
            this.buttonOk = new Button();
            // Layout is held off while the controls are built and resumed at the end, so the
            // positions are applied together.
            this.SuspendLayout();

            this.pictureBoxHeader.BackColor = Color.White;
            this.pictureBoxHeader.Dock = DockStyle.Top;
            this.pictureBoxHeader.Image = Properties.Resources.LargeHeader;
            this.pictureBoxHeader.Size = new Size(360, 64);
            this.pictureBoxHeader.SizeMode = PictureBoxSizeMode.CenterImage;

            this.labelProduct.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.labelProduct.ForeColor = Color.FromArgb(29, 89, 142);
            this.labelProduct.Location = new Point(12, 76);
            this.labelProduct.Size = new Size(336, 24);
            // Product falls back to the assembly name, so this label and the title are never left
            // empty by a blank product attribute.
            this.labelProduct.Text = Product(assembly);

            this.labelVersion.Location = new Point(12, 104);
            this.labelVersion.Size = new Size(336, 18);
            this.labelVersion.Text = "Version " + Version(assembly);

            this.labelCopyright.Location = new Point(12, 124);
            this.labelCopyright.Size = new Size(336, 18);
            this.labelCopyright.Text = Copyright(assembly);

            this.labelDescription.Location = new Point(12, 146);
            this.labelDescription.Size = new Size(336, 36);
            this.labelDescription.Text = Description(assembly);

            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Location = new Point(273, 188);
            this.buttonOk.Size = new Size(75, 23);
            this.buttonOk.Text = "OK";

            // OK serves as both accept and cancel button, so Enter and Escape both close the
            // dialog with DialogResult.OK.
            this.AcceptButton = this.buttonOk;
            this.BackColor = Color.FromArgb(235, 242, 252);
            this.CancelButton = this.buttonOk;
            // The client height of 222 leaves room below the OK button, which spans 188 to 211.
            this.ClientSize = new Size(360, 222);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.pictureBoxHeader);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About " + Product(assembly);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Folder shared by all users for the programs' data.
        /// </summary>
        public static string CommonApplicationData
        {
            get
            {
                // Only the path is built here; the folder is not created.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BeldeFen");
            }
        }

        public static string Product(Assembly assembly)
        {
            AssemblyProductAttribute attribute = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            // An empty product string counts as missing. For example, a product attribute of "" on
            // an assembly named FlashEditor gives "FlashEditor".
            return attribute != null && attribute.Product.Length > 0 ? attribute.Product : assembly.GetName().Name;
        }

        public static string Version(Assembly assembly)
        {
            return assembly.GetName().Version.ToString();
        }

        public static string Copyright(Assembly assembly)
        {
            AssemblyCopyrightAttribute attribute = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));
            return attribute != null ? attribute.Copyright : string.Empty;
        }

        private static string Description(Assembly assembly)
        {
            AssemblyDescriptionAttribute attribute = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute));
            return attribute != null ? attribute.Description : string.Empty;
        }
    }
}
