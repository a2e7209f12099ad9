/*
 * Lets the user pick, add or remove a product from a shared list and edit a copy of it through the
 * page's controls. SelectProduct keeps the listed instance as originalProduct and puts a new
 * ProductInfo built from it into CurrentProduct, and each control handler writes into that copy.
 * InitialiseControls fills the controls from both with the initialising flag set, so the handlers
 * it triggers write nothing back. ErrorMessage checks the copy against the other listed products
 * and the plugin list, and IsValid holds only when it returns an empty string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BeldeFen.Das.FlashEditor.PluginSupport;

namespace BeldeFen.Das.ProductionProgrammer
{
    /// <summary>
    /// First wizard page: picks the product to configure (or adds/removes one) and sets its name,
    /// its device and whether that device runs from ROM. The page edits a copy of the product;
    /// Finish copies it back into OriginalProduct.
    /// </summary>
    public partial class ConfigureProductDetails : ConfigureControl
    {
        /// <summary>
        /// The constructor stores the caller's list itself, so New and Delete change that same
        /// list.
        /// </summary>
        private List<ProductInfo> availableProducts = new List<ProductInfo>();
        /// <summary>
        /// Device choices: the device combo box lists their DeviceName strings in this order, and
        /// Plugin matches the product's DeviceName against them.
        /// </summary>
        private List<IDeviceFlashPlugin> plugins = new List<IDeviceFlashPlugin>();
        private ProductInfo originalProduct;
        /// <summary>
        /// Set while InitialiseControls assigns control values, so the change handlers skip those
        /// events instead of writing them into the copy or switching products.
        /// </summary>
        private bool initialising;

        public ConfigureProductDetails()
        {
            this.InitializeComponent();
        }

        public ConfigureProductDetails(List<ProductInfo> availableProducts, ProductInfo initialProduct,
            BeldeFen.Das.DotNetApi.BritetorDeviceManager devMan, List<IDeviceFlashPlugin> pluginDetails)
            : this()
        {
            deviceManager = devMan;
            this.availableProducts = availableProducts;
            plugins = pluginDetails;
            foreach (IDeviceFlashPlugin plugin in plugins)
            {
                comboBoxDevice.Items.Add(plugin.DeviceName);
            }
            SelectProduct(initialProduct);
        }

        /// <summary>
        /// The product in the product list that the edited copy (CurrentProduct) replaces on Finish.
        /// </summary>
        public ProductInfo OriginalProduct
        {
            get { return originalProduct; }
        }

        private void SelectProduct(ProductInfo product)
        {
            originalProduct = product;
            // Edits go to a new ProductInfo built from product, so the listed product keeps its
            // values while the user edits.
            CurrentProduct = new ProductInfo(product);
        }

        protected override void InitialiseControls()
        {
            try
            {
                initialising = true;
                comboBoxProducts.Items.Clear();
                foreach (ProductInfo info in availableProducts)
                {
                    comboBoxProducts.Items.Add(info);
                }
                // Selecting by reference works because originalProduct is one of the listed
                // instances.
                comboBoxProducts.SelectedItem = originalProduct;
                textBoxName.Text = currentProduct.ProductName;
                // IndexOf gives -1 when no plugin has the product's device name, which leaves the
                // device combo box with no selection.
                comboBoxDevice.SelectedIndex = comboBoxDevice.Items.IndexOf(currentProduct.DeviceName);
                checkBoxAppRom.Checked = currentProduct.UsesAppRom;
                // Matches the count check in buttonDelete_Click.
                buttonDelete.Enabled = availableProducts.Count > 1;
            }
            finally
            {
                initialising = false;
            }
            // Runs outside the try, once the flag is cleared, so the details label and the offline
            // device type follow the loaded product.
            UpdateDevice();
        }

        /// <summary>
        /// Shows the chosen device's details. The offline device takes the product's device type,
        /// so the file page checks content files against that device.
        /// </summary>
        private void UpdateDevice()
        {
            labelDeviceDetails.Text = string.Empty;
            IDeviceFlashPlugin plugin = Plugin;
            if (plugin != null)
            {
                labelDeviceDetails.Text = plugin.DeviceDetails;
                if (deviceManager != null)
                {
                    deviceManager.SetOfflineDeviceType(plugin.DeviceId);
                }
            }
        }

        private IDeviceFlashPlugin Plugin
        {
            get
            {
                // List.Find returns the first match, or null when no plugin has the product's
                // device name; ErrorMessage reports the null case.
                return plugins.Find(delegate(IDeviceFlashPlugin plugin) { return plugin.DeviceName == currentProduct.DeviceName; });
            }
        }

        public override bool IsValid
        {
            get { return ErrorMessage.Length == 0; }
        }

        public override string ErrorMessage
        {
            get
            {
                // Trimmed first, so a name of spaces only counts as empty.
                if (currentProduct.ProductName.Trim().Length == 0)
                {
                    return "Please enter a name for the product";
                }
                foreach (ProductInfo info in availableProducts)
                {
                    // originalProduct is skipped by reference, so the product may keep its own
                    // name; case and surrounding spaces are ignored, so " Widget " clashes with
                    // "widget".
                    if (info != originalProduct && string.Equals(info.ProductName.Trim(), currentProduct.ProductName.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        return string.Format("A product named \"{0}\" already exists\nPlease enter a different name", info.ProductName);
                    }
                }
                if (Plugin == null)
                {
                    return "Please select the device used in the product";
                }
                return string.Empty;
            }
        }

        private void comboBoxProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProductInfo product = comboBoxProducts.SelectedItem as ProductInfo;
            // Choosing a different product replaces the copy, which drops any edits made to the
            // previous one.
            if (!initialising && product != null && product != originalProduct)
            {
                SelectProduct(product);
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // New products get a name no other product has, so the page starts out valid.
            ProductInfo product = new ProductInfo();
            string name = product.ProductName;
            // Example: if the default name were "Product" and both "Product" and "Product 2"
            // exist, the loop tries "Product 2", then "Product 3", and stops there.
            for (int i = 2; availableProducts.Exists(delegate(ProductInfo info) { return info.ProductName == product.ProductName; }); i++)
            {
                product.ProductName = name + " " + i;
            }
            // Added to the list at once, so ErrorMessage and the delete check count it straight
            // away.
            availableProducts.Add(product);
            SelectProduct(product);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // The last product is never removed: the product list must never be empty.
            if (availableProducts.Count > 1 &&
                MessageBox.Show(this, string.Format("Remove the product \"{0}\"?", originalProduct.ProductName), "Remove product",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                availableProducts.Remove(originalProduct);
                // The first remaining product becomes selected in place of the removed one.
                SelectProduct(availableProducts[0]);
            }
        }

        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            if (!initialising)
            {
                // Stored untrimmed; ErrorMessage trims when it checks.
                currentProduct.ProductName = textBoxName.Text;
            }
        }

        private void comboBoxDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!initialising && comboBoxDevice.SelectedItem != null)
            {
                // The items are the plugin name strings added in the constructor, so the cast
                // holds.
                currentProduct.DeviceName = (string)comboBoxDevice.SelectedItem;
                UpdateDevice();
            }
        }

        private void checkBoxAppRom_CheckedChanged(object sender, EventArgs e)
        {
            if (!initialising)
            {
                currentProduct.UsesAppRom = checkBoxAppRom.Checked;
            }
        }
    }
}
