/*
 * Wraps a pointer to a native flash parameter record. Each property maps to an overloaded Module1
 * function: the one-argument form reads a value and the two-argument form writes it. Sizes, counts
 * and frequency travel as uint. SpiMode and the two masks travel as byte, so only their low 8 bits
 * are stored.
 */
using NativeInterop;
using BeldeFen.Das.Flash;

namespace BeldeFen.Das.DotNetApi
{
    public partial class FlashParameters
    {
        private unsafe FlashParameter* m_pFlashParameter;
        /// <summary>
        /// Keeps the pointer as given, without a null check, and every property dereferences it.
        /// </summary>
        public unsafe FlashParameters(FlashParameter *pFlashParameter)
        {
	        this.m_pFlashParameter = pFlashParameter;
        }

        public unsafe int SectorSize
        {
            get
            {
                // A native uint above int.MaxValue turns negative on this cast.
                return (int)Module1.FlashParameter_SectorSize(this.m_pFlashParameter);
            }
            set
            {
                // A negative value wraps to a large uint when cast.
                Module1.FlashParameter_SectorSize(this.m_pFlashParameter, (uint)value);
            }
        }

        public unsafe int SectorCount
        {
            get
            {
                return (int)Module1.FlashParameter_SectorCount(this.m_pFlashParameter);
            }
            set
            {
                Module1.FlashParameter_SectorCount(this.m_pFlashParameter, (uint)value);
            }
        }

        public unsafe int PageSize
        {
            get
            {
                return (int)Module1.FlashParameter_PageSize(this.m_pFlashParameter);
            }
            set
            {
                Module1.FlashParameter_PageSize(this.m_pFlashParameter, (uint)value);
            }
        }

        public unsafe int Frequency
        {
            get
            {
                return (int)Module1.FlashParameter_Frequency(this.m_pFlashParameter);
            }
            set
            {
                Module1.FlashParameter_Frequency(this.m_pFlashParameter, (uint)value);
            }
        }

        public unsafe int SpiMode
        {
            get
            {
                return (int)Module1.FlashParameter_SpiMode(this.m_pFlashParameter);
            }
            set
            {
                // The byte cast keeps only the low 8 bits, for example 0x1FF is stored as 0xFF.
                Module1.FlashParameter_SpiMode(this.m_pFlashParameter, (byte)value);
            }
        }

        public unsafe int BusyBitMask
        {
            get
            {
                return (int)Module1.FlashParameter_BusyBitMask(this.m_pFlashParameter);
            }
            set
            {
                // Same byte truncation as SpiMode. The getter widens the stored byte back to 0
                // through 255.
                Module1.FlashParameter_BusyBitMask(this.m_pFlashParameter, (byte)value);
            }
        }
        public unsafe int CompletionMask
        {
            get
            {
                return (int)Module1.FlashParameter_CompletionMask(this.m_pFlashParameter);
            }
            set
            {
                // Same byte truncation as the other masks.
                Module1.FlashParameter_CompletionMask(this.m_pFlashParameter,(byte)value);
            }
        }

        public override string ToString()
        {
            // Produces a summary like "2048 sectors of 4096, page 256", reading each value fresh
            // from native memory.
            return string.Format("{0} sectors of {1}, page {2}", SectorCount, SectorSize, PageSize);
        }
    }
}
