/*
 * Declares the P/Invoke entry points of the native FunctionSwitch library, which the runtime
 * resolves by that name on the first call.
 */
using System;
using System.Runtime.InteropServices;

namespace Resolver
{
    // The extern C interface of the native FunctionSwitch feature module
    internal static class FunctionSwitchModule
    {
        #region Native functions

        private const String Library = "FunctionSwitch";

        [DllImport(Library)]
        public static extern void Feature_Init();

        [DllImport(Library)]
        public static extern void Feature_DeInit();

        [DllImport(Library)]
        public static extern void Feature_AddDevice(IntPtr pDevice);

        [DllImport(Library)]
        public static extern void Feature_RemoveDevice(IntPtr pDevice);

        [DllImport(Library)]
        public static extern int Feature_GetModulePid();

        /// <summary>
        /// The result and both flags are marshalled as one byte each, not as the default four-byte
        /// BOOL, to match a one-byte C bool.
        /// </summary>
        [DllImport(Library)]
        [return: MarshalAs(UnmanagedType.U1)]
        public static extern Boolean FunctionSwitch_SetFunctionStates(IntPtr pDevice, [MarshalAs(UnmanagedType.U1)] Boolean fnKeyState, [MarshalAs(UnmanagedType.U1)] Boolean mediaKeyState);

        #endregion
    }
}
