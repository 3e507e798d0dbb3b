/*
 * Declares COM interfaces, native structures and flag values for task scheduling interop. The
 * interfaces are bound by GUID through ComImport and called through IUnknown. The structs rely on
 * their declared layout, so field order and offsets match what native code reads, and the four
 * trigger structs are overlaid in one union.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TaskSchedulerInterop {
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("148BD528-A2AB-11CE-B11F-00AA00530503")]
    interface IEnumWorkItems {
        /// <summary>
        /// PreserveSig returns the HRESULT instead of throwing, so a caller can tell a partial
        /// fetch from a failure; Names comes back as a raw pointer the caller must read itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        Int32 Next([In] UInt32 RequestCount, out IntPtr Names, out UInt32 Fetched);
        /// <summary>
        /// Without PreserveSig, a failing HRESULT from these calls surfaces as a COMException.
        /// </summary>
        void Skip([In] UInt32 Count);
        void Reset();
        void Clone([Out, MarshalAs(UnmanagedType.Interface)] out IEnumWorkItems EnumWorkItems);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("4086658a-cbbb-11cf-b604-00c04fd8d565")]
    interface IProvideTaskPage {
        /// <summary>
        /// phPage receives a native property page handle, the kind that PropSheetHeader.phpage
        /// refers to.
        /// </summary>
        void GetPage([In] Int32 tpType, [In] bool fPersistChanges, out IntPtr phPage);
    }

    /// <summary>
    /// Fields must stay in this order to match the native property sheet header; CharSet.Auto
    /// decides how pszCaption is marshaled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    internal struct PropSheetHeader {
        /// <summary>
        /// Must hold this struct's marshaled size, for example
        /// Marshal.SizeOf(typeof(PropSheetHeader)).
        /// </summary>
        public uint dwSize;
        public uint dwFlags;

        public IntPtr hwndParent;
        public IntPtr hInstance;
        public IntPtr hIcon;
        public string pszCaption;
        public uint nPages;
        public uint nStartPage;
        public IntPtr phpage;
        public IntPtr pfnCallback;
        public IntPtr hbmWatermark;
        public IntPtr hplWatermark;
        public IntPtr hbmHeader;
    }
    /// <summary>
    /// Bits are combined with OR into dwFlags; for example PSH_PROPTITLE | PSH_NOAPPLYNOW gives
    /// 0x00000081.
    /// </summary>
    [Flags]
    enum PropSheetFlags : uint {
        PSH_DEFAULT = 0x00000000,
        PSH_PROPTITLE = 0x00000001,
        PSH_USEHICON = 0x00000002,
        PSH_USEICONID = 0x00000004,
        PSH_PROPSHEETPAGE = 0x00000008,
        PSH_WIZARDHASFINISH = 0x00000010,
        PSH_WIZARD = 0x00000020,
        PSH_USEPSTARTPAGE = 0x00000040,
        PSH_NOAPPLYNOW = 0x00000080,
        PSH_USECALLBACK = 0x00000100,
        PSH_HASHELP = 0x00000200,
        PSH_MODELESS = 0x00000400,

        PSH_RTLREADING = 0x00000800,
        PSH_WIZARDCONTEXTHELP = 0x00001000,
        PSH_WIZARD97 = 0x01000000,
        PSH_WATERMARK = 0x00008000,
        PSH_USEHBMWATERMARK = 0x00010000,
        PSH_USEHPLWATERMARK = 0x00020000,
        PSH_STRETCHWATERMARK = 0x00040000,

        PSH_HEADER = 0x00080000,
        PSH_USEHBMHEADER = 0x00100000,
        PSH_USEPAGELANG = 0x00200000,

    }

    /// <summary>
    /// Every member sits at offset 0, so the four structs share storage: writing one overwrites the
    /// others, and only the one matching the trigger's kind should be read.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    internal struct TriggerTypeData {
        [FieldOffset(0)]
        public Daily daily;
        [FieldOffset(0)]
        public Weekly weekly;
        [FieldOffset(0)]
        public MonthlyDate monthlyDate;
        [FieldOffset(0)]
        public MonthlyDOW monthlyDOW;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Daily {
        public UInt16 DaysInterval;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Weekly {
        public UInt16 WeeksInterval;
        public UInt16 DaysOfTheWeek;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct MonthlyDOW {
        public UInt16 WhichWeek;
        public UInt16 DaysOfTheWeek;
        public UInt16 Months;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct MonthlyDate {
        public UInt32 Days;
        public UInt16 Months;
    }
}
