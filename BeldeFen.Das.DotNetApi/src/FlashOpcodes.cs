/*
 * Exposes a native flash opcode table as a set of int properties, each bound to one fixed
 * OpCodeIndex value. Getters and setters pass the stored table pointer and their index to Module1
 * on every access, so this wrapper keeps no copy of the opcode values. The properties share only
 * that pointer and need no call order, because each one passes only its own index. ToString
 * returns Description rather than any opcode value.
 */
using NativeInterop;
using BeldeFen.Das.Flash;

namespace BeldeFen.Das.DotNetApi
{
    public partial class FlashOpcodes
    {
        /// <summary>
        /// Points at a native opcode table owned elsewhere. Every property below reads or writes
        /// one slot of it, chosen by OpCodeIndex.
        /// </summary>
        private unsafe FlashOpCode* m_pFlashOpcode;
        
        
        /// <summary>
        /// The pointer is stored unchecked. A null pointer fails only when a property is first
        /// used.
        /// </summary>
        public unsafe FlashOpcodes(FlashOpCode* pFlashOpcode)
        {
            // Only the address is kept, and nothing here checks or changes it afterwards, so every
            // property depends on the native table staying valid for the wrapper's lifetime.
            this.m_pFlashOpcode = pFlashOpcode;
        }
        /// <summary>
        /// Each setter casts to byte, so only the low 8 bits are stored. For example, 0x1_02 is
        /// stored as 0x02 and reads back as 2.
        /// </summary>
        public unsafe int PageProgram
        {
            get
            {
                // Nothing is cached between calls, so a value changed on the native side after a
                // set is seen by the next read of this property.
                return Module1.FlashOpCode_OpCodeGet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodePageProgram);
            }
            set
            {
                // Under the default unchecked context, negative values wrap rather than fail, so
                // -1 is stored as 0xFF and reads back as 255, not -1.
                Module1.FlashOpCode_OpCodeSet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodePageProgram, (byte)value);
            }
        }
        /// <summary>
        /// This getter and setter pair follows the same pattern as PageProgram and differs only in
        /// the index passed, so a change to the access pattern has to be repeated in every
        /// property.
        /// </summary>
        public unsafe int WriteEnable
        {
            get
            {
                return Module1.FlashOpCode_OpCodeGet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeWriteEnable);
            }
            set
            {
                Module1.FlashOpCode_OpCodeSet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeWriteEnable, (byte)value);
            }
        }
        public unsafe int WriteDisable
        {
            get
            {
                return Module1.FlashOpCode_OpCodeGet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeWriteDisable);
            }
            set
            {
                Module1.FlashOpCode_OpCodeSet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeWriteDisable, (byte)value);
            }
        }
        public unsafe int SectorErase
        {
            get
            {
                return Module1.FlashOpCode_OpCodeGet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeSectorErase);
            }
            set
            {
                Module1.FlashOpCode_OpCodeSet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeSectorErase, (byte)value);
            }
        }
        public unsafe int ChipErase
        {
            get
            {
                return Module1.FlashOpCode_OpCodeGet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeChipErase);
            }
            set
            {
                Module1.FlashOpCode_OpCodeSet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeChipErase, (byte)value);
            }
        }
        /// <summary>
        /// Read and FastRead use separate indexes, so setting one leaves the other unchanged and
        /// both need setting if a device uses the same value for each.
        /// </summary>
        public unsafe int Read
        {
            get
            {
                return Module1.FlashOpCode_OpCodeGet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeRead);
            }
            set
            {
                Module1.FlashOpCode_OpCodeSet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeRead, (byte)value);
            }
        }
        public unsafe int ReadStatus
        {
            get
            {
                return Module1.FlashOpCode_OpCodeGet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeReadStatus);
            }
            set
            {
                Module1.FlashOpCode_OpCodeSet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeReadStatus, (byte)value);
            }
        }
        public unsafe int WriteStatus
        {
            get
            {
                return Module1.FlashOpCode_OpCodeGet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeWriteStatus);
            }
            set
            {
                Module1.FlashOpCode_OpCodeSet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeWriteStatus, (byte)value);
            }
        }
        public unsafe int WriteStatusEnable
        {
            get
            {
                return Module1.FlashOpCode_OpCodeGet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeWriteStatusEnable);
            }
            set
            {
                Module1.FlashOpCode_OpCodeSet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeWriteStatusEnable, (byte)value);
            }
        }
        /// <summary>
        /// Writes here take effect right away through the shared pointer, with no validation
        /// against the other opcodes, so duplicate byte values across properties are accepted.
        /// </summary>
        public unsafe int FastRead
        {
            get
            {
                return Module1.FlashOpCode_OpCodeGet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeFastRead);
            }
            set
            {
                Module1.FlashOpCode_OpCodeSet(this.m_pFlashOpcode,FlashOpCode.OpCodeIndex.OpCodeFastRead, (byte)value);
            }
        }

        /// <summary>
        /// Like the other opcodes, this is one byte wide, and values above 255 are truncated on
        /// write.
        /// </summary>
        public unsafe int DualOutputRead
        {
            get
            {
                // The call is split over two lines, but the getter behaves like the single-line
                // getters above.
                return Module1.FlashOpCode_OpCodeGet(this.m_pFlashOpcode,
                    FlashOpCode.OpCodeIndex.OpCodeDualOutputRead);
            }
            set
            {
                Module1.FlashOpCode_OpCodeSet(this.m_pFlashOpcode,
                    FlashOpCode.OpCodeIndex.OpCodeDualOutputRead, (byte)value);
            }
        }

        /// <summary>
        /// Description comes from the other part of this partial class.
        /// </summary>
        public override string ToString()
        {
            // If Description is null, ToString returns null rather than an empty string.
            return Description;
        }

    }
}
