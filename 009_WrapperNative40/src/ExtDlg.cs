/*
 * Exposes two cdecl exports: ShowMessageDlg takes an ANSI caption, an ANSI message and a parent
 * window handle and returns a pointer, and HideMessageDlg accepts a pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace ZenroTo.Wrapper.Native
{
    public class ExtDlg
    {
        [DllImport("ExtDlg10.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ShowMessageDlg([MarshalAs(UnmanagedType.LPStr)] string pszCaption,
                                                   [MarshalAs(UnmanagedType.LPStr)] string pszMessage,
                                                   IntPtr hWndParent);

        [DllImport("ExtDlg10.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void HideMessageDlg(IntPtr pDlg);
    }
}
