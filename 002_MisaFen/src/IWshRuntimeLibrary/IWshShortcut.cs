/*
 * Declares a late-bound (IDispatch) COM view of a Windows Script Host shortcut, so managed code
 * can set its description, icon, target, window style and working directory and then write it with
 * Save.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// TypeIdentifier plus the Guid make this local definition match the COM interface by identity
    /// (type equivalence), so no separate interop assembly is needed.
    /// </summary>
    [TypeIdentifier, Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    [DefaultMember("FullName")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport]
    public interface IWshShortcut
    {
        /// <summary>
        /// Each getter and setter pair shares one DispId, so both resolve to the same dispatch
        /// member; strings are passed as BSTRs.
        /// </summary>
        string Description { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x3e9)] get; [DispId(0x3e9)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
        string IconLocation { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x3eb)] get; [DispId(0x3eb)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
        string TargetPath { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x3ed)] get; [DispId(0x3ed)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
        int WindowStyle { [DispId(0x3ee)] get; [DispId(0x3ee)] [param: In] set; }
        string WorkingDirectory { [return: MarshalAs(UnmanagedType.BStr)] [DispId(0x3ef)] get; [DispId(0x3ef)] [param: In][param: MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Property changes stay in memory until Save writes the shortcut.
        /// </summary>
        [DispId(0x7d1)]
        void Save();
    }
}
