namespace GarteRia.Drm.Pub {
    using System;
    using System.Runtime.InteropServices;

	/// <summary>
	/// Buddy technical specific library interop class to use at all over this wrapper libarry
	/// </summary>
	internal class BuddyInterop {
        /// <summary>
        /// Every import below binds to this native module by name, so it must be resolvable on the
        /// process's DLL search path at first call.
        /// </summary>
        const string ModuleName = "wsdenvlp.dll";

        /// <summary>
        /// get value entry
        /// </summary>
        internal enum Entry {
            /// <summary>
            /// Negative, so it sits outside the public WsdEnvelopeEntry range; the value is passed
            /// straight to the native GetValue.
            /// </summary>
            bodyLength = -30
        }

		/// <summary>
		/// Open WSD and expand information.
		/// </summary>
		/// <remarks>
		/// In case open is failed, return 0.
		/// </remarks>
        /// <param name="data">data of WSD.</param>
        /// <param name="size">length of data.</param>
		/// <returns>handle of WSD. (0=error)</returns>
		[DllImport(ModuleName, EntryPoint = "WsdEnvelope_Open")] internal static extern IntPtr Open(
            byte[] data,
            int size);

		/// <summary>
		/// Close expanded WSD. 
		/// </summary>
		/// <param name="handle">A handle obtained from the Open().</param>
		[DllImport(ModuleName, EntryPoint = "WsdEnvelope_Close")] internal static extern void Close(
            IntPtr handle);

		/// <summary>
		/// Gets WSD metadata.(for BStr)
		/// </summary>
		/// <param name="handle">A handle obtained from the Open().</param>
		/// <param name="entry">The entry to get.</param>
		/// <returns>The reference of char(VT_BSTR)[metadata].</returns>
		[DllImport(ModuleName, EntryPoint = "WsdEnvelope_GetValue")] [return: MarshalAs(UnmanagedType.BStr)]internal static extern string GetValue(
            IntPtr handle,
            int entry);
	}
}
