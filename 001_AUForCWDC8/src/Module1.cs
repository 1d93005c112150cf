using System;
using System.Runtime.InteropServices;

namespace AUForCWDC8
{
    /// <summary>
    /// Module handle returned by LoadLibrary.
    /// </summary>
    public struct HINSTANCE__
    {
        public int unused;
    }

    internal static class Module1
    {
        // "kernel32", not "kernel32.dll": Mono maps the latter to its own internals.
        [DllImport("kernel32", CharSet = CharSet.Ansi, BestFitMapping = false)]
        internal static extern unsafe HINSTANCE__* LoadLibrary(string lpLibFileName);

        [DllImport("kernel32", CharSet = CharSet.Ansi, BestFitMapping = false, ExactSpelling = true)]
        internal static extern unsafe IntPtr GetProcAddress(HINSTANCE__* hModule, string lpProcName);

        [DllImport("kernel32")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern unsafe bool FreeLibrary(HINSTANCE__* hLibModule);
    }
}
