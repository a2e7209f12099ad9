/*
 * Opaque native buffer layout that managed code never reads. Assign and Release pass pointers
 * straight to Module1.
 */
using System.Runtime.InteropServices;

namespace NativeInterop
{
    /// <summary>
    /// Size = 40 makes the struct 40 bytes, though only one 8-byte field is declared.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 40)]
    internal struct NativeBuffer
    {
        public static unsafe void Assign(NativeBuffer* e, NativeBuffer* s)
        {
            Module1.NativeBuffer_Assign(e, s);
        }

        public unsafe static void Release(NativeBuffer* e)
        {
            Module1.NativeBuffer_Release(e);
        }

        private long storage;
    }
}
