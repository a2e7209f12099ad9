using BeldeFen.Das.Flash;

namespace BeldeFen.Das.DotNetApi
{
    public partial class FlashOpcodes
    {
        /// <summary>
        /// A new, empty opcode set; the catalogue gives it its id when it is saved.
        /// </summary>
        public unsafe FlashOpcodes()
            : this(FlashCatalogue.CreateOpcodes(0, string.Empty))
        {
        }

        public unsafe string Description
        {
            get
            {
                return FlashCatalogue.Text(this.m_pFlashOpcode, 0);
            }
            set
            {
                FlashCatalogue.SetText(this.m_pFlashOpcode, 0, value);
            }
        }
    }
}
