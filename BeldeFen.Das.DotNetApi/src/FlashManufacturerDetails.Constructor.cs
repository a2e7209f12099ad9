/*
 * Creates a manufacturer entry in the native flash catalogue and exposes its two text fields as
 * properties. These read and write the native entry directly, so edits are seen by Export and by
 * anything else that uses the entry.
 */
using BeldeFen.Das.Flash;

namespace BeldeFen.Das.DotNetApi
{
    public partial class FlashManufacturerDetails
    {
        /// <summary>
        /// Adds a new manufacturer, with no devices yet, to the native directory.
        /// </summary>
        public unsafe FlashManufacturerDetails(int manufacturerId, string manufacturerName, string manufacturerShortName)
            : this(FlashCatalogue.CreateManufacturer((uint)manufacturerId, manufacturerName, manufacturerShortName))
        {
        }

        /// <summary>
        /// Text slot 0 of the native entry.
        /// </summary>
        public unsafe string ManufacturerName
        {
            get
            {
                return FlashCatalogue.Text(this.m_pManufacturer, 0);
            }
            set
            {
                FlashCatalogue.SetText(this.m_pManufacturer, 0, value);
            }
        }

        /// <summary>
        /// Text slot 1 of the same entry, separate from the full name.
        /// </summary>
        public unsafe string ManufacturerShortName
        {
            get
            {
                return FlashCatalogue.Text(this.m_pManufacturer, 1);
            }
            set
            {
                FlashCatalogue.SetText(this.m_pManufacturer, 1, value);
            }
        }
    }
}
