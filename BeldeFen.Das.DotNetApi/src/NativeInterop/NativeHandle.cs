/*
 * Opaque native handle; Module1 performs its assignment through pointers.
 */
namespace NativeInterop
{
    internal struct NativeHandle
    {
        public static unsafe void Assign(NativeHandle* e, NativeHandle* s)
        {
            Module1.NativeHandle_Assign(e, s);
        }
    }
}
