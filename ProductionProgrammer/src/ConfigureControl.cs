/*
 * Base page for editing a shared ProductInfo. Assigning a different instance to CurrentProduct
 * stores it and calls the virtual InitialiseControls so a subclass can refill its controls.
 * IsRequired, IsValid and ErrorMessage default to true, true and empty for subclasses to override.
 */
using System.Windows.Forms;
namespace BeldeFen.Das.ProductionProgrammer
{
    public partial class ConfigureControl : UserControl
    {
        protected ProductInfo currentProduct;
        protected BeldeFen.Das.DotNetApi.BritetorDeviceManager deviceManager;

        public ConfigureControl()
        {
            InitializeComponent();
        }

        public ProductInfo CurrentProduct
        {
            get
            {
                return this.currentProduct;
            }
            set
            {
                // Compares references only, so assigning the same object again does not refresh
                // the controls, even if its fields have changed.
                if (!object.ReferenceEquals(this.currentProduct, value))
                {
                    this.currentProduct = value;
                    InitialiseControls();
                }
            }
        }

        protected virtual void InitialiseControls()
        { }

        virtual public bool IsRequired
        {
            get
            {
                return true;
            }
        }
        virtual public bool IsValid
        {
            get
            {
                return true;
            }
        }
        virtual public string ErrorMessage
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
