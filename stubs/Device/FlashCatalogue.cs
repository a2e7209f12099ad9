// Stand-in for the native device layer behind BeldeFen.Das.DotNetApi: the native flash directory (manufacturers,
// flash devices, opcode sets, parameter sets) whose records the catalogue wrappers point at.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using BeldeFen.Das.Common;

namespace BeldeFen.Das.Flash
{
    public struct FlashDirectory { public int lists; }
    public struct FlashList { public int kind; }
    public struct FlashManufacturer { public uint id; }
    /// <summary>model: manufacturer id in the upper 16 bits, device id in the lower 16.</summary>
    public struct FlashDeviceInfo { public uint model, opcodeSetId, parameterSetId; }

    public unsafe struct FlashOpCode
    {
        public enum OpCodeIndex
        {
            OpCodePageProgram, OpCodeWriteEnable, OpCodeWriteDisable, OpCodeSectorErase, OpCodeChipErase, OpCodeRead,
            OpCodeReadStatus, OpCodeWriteStatus, OpCodeWriteStatusEnable, OpCodeFastRead, OpCodeDualOutputRead
        }
        public uint id;
        public fixed byte codes[16];
    }

    public struct FlashParameter
    {
        public uint id, SectorSize, SectorCount, PageSize, Frequency;
        public byte SpiMode, BusyBitMask, CompletionMask;
    }

    /// <summary>The records of the directory, in unmanaged memory; texts are held beside them by address.</summary>
    public static unsafe class FlashCatalogue
    {
        static readonly List<IntPtr>[] lists = { new List<IntPtr>(), new List<IntPtr>(), new List<IntPtr>(), new List<IntPtr>() };
        static readonly Dictionary<IntPtr, string[]> texts = new Dictionary<IntPtr, string[]>();
        static readonly FlashList* listHeads = Alloc<FlashList>(4);
        public static readonly FlashDirectory* Directory = Alloc<FlashDirectory>(1);

        static T* Alloc<T>(int n) where T : unmanaged
        {
            T* p = (T*)Marshal.AllocHGlobal(sizeof(T) * n);
            for (int i = 0; i < n; i++) p[i] = default(T);
            return p;
        }

        public static FlashList* List(int kind) { listHeads[kind].kind = kind; return &listHeads[kind]; }

        /// <summary>kind 0 manufacturers, 1 opcode sets, 2 parameter sets, 3 flash devices.</summary>
        static uint Key(int kind, IntPtr r)
        {
            switch (kind)
            {
                case 0: return ((FlashManufacturer*)r)->id;
                case 1: return ((FlashOpCode*)r)->id;
                case 2: return ((FlashParameter*)r)->id;
                default: return ((FlashDeviceInfo*)r)->model;
            }
        }

        public static int Delete(FlashList* l, uint key)
        {
            List<IntPtr> list = lists[l->kind];
            int i = list.FindIndex(r => Key(l->kind, r) == key);
            if (i < 0) return Status.InvalidParameter;
            list.RemoveAt(i);
            return Status.OK;
        }

        static IntPtr Add<T>(int kind, params string[] text) where T : unmanaged
        {
            IntPtr r = (IntPtr)Alloc<T>(1);
            lists[kind].Add(r);
            texts[r] = text;
            return r;
        }

        public static FlashManufacturer* CreateManufacturer(uint id, string name, string shortName)
        {
            FlashManufacturer* m = (FlashManufacturer*)Add<FlashManufacturer>(0, name, shortName);
            m->id = id;
            return m;
        }

        public static FlashDeviceInfo* CreateDevice(uint model, string name)
        {
            FlashDeviceInfo* d = (FlashDeviceInfo*)Add<FlashDeviceInfo>(3, name);
            d->model = model;
            return d;
        }

        public static FlashOpCode* CreateOpcodes(uint id, string description)
        {
            FlashOpCode* o = (FlashOpCode*)Add<FlashOpCode>(1, description);
            o->id = id;
            return o;
        }

        public static FlashParameter* CreateParameters(uint id)
        {
            FlashParameter* p = (FlashParameter*)Add<FlashParameter>(2);
            p->id = id;
            return p;
        }

        public static string Text(void* record, int i)
        {
            string[] t;
            return texts.TryGetValue((IntPtr)record, out t) && i < t.Length ? t[i] ?? "" : "";
        }

        public static void SetText(void* record, int i, string value)
        {
            string[] t;
            if (!texts.TryGetValue((IntPtr)record, out t) || t.Length <= i) Array.Resize(ref t, i + 1);
            t[i] = value;
            texts[(IntPtr)record] = t;
        }

        /// <summary>Empties the directory before a load.</summary>
        public static void Clear() { foreach (List<IntPtr> l in lists) l.Clear(); }
    }
}

namespace BeldeFen.Das.xml
{
    /// <summary>Handle of a native XML parser (the catalogue is parsed on the managed side).</summary>
    public struct xmlParser { public int state; }
}
