/*
 * Static front end over native browser state held in Module1. Init runs the native setup and then
 * records that it ran. Uninit calls the native teardown only if that record is set. The three
 * properties read and write Module1 fields directly, converting only between managed and native
 * types.
 */
using System;
using System.Runtime.InteropServices;

namespace NativeLibrary
{
    public partial class ComputerBrowser
    {
        private static Boolean _initialized = false;
        
        /// <summary>
        /// The flag is set only after the native call returns, so if the native init throws, the
        /// flag stays false and Uninit later skips the teardown.
        /// </summary>
        public static void Init()
        {
            Module1.InitComputerBrowser();
            _initialized = true;
        }

        public static void Uninit()
        {
            if (_initialized)
            {
                Module1.UninitComputerBrowser();
            }
        }

        public static IntPtr BrowserWindow
        {
            get
            {
                IntPtr returnedValue;
                unsafe
                {
                    // Wraps the raw native window pointer in an IntPtr; the setter stores the
                    // pointer back unchanged.
                    returnedValue = new IntPtr(Module1.hBrowserWindow);
                }
                return returnedValue;
            }
            set
            {
                unsafe
                {
                    Module1.hBrowserWindow = value.ToPointer();
                }
            }
        }

        public static Boolean IsBrowsingFinished
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Any nonzero native value reads as true; the setter writes exactly 1 or 0.
                return Module1.bIsBrowsingFinished != 0;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                Module1.bIsBrowsingFinished = value ? 1 : 0;
            }
        }

        public static uint AdSearchLevel
        {
            get { return Module1.AdSearchLevel; }
            set { Module1.AdSearchLevel = value; }
        }
    }
}
