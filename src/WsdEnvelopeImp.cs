namespace GarteRia.Drm.Pub {
	using System;

    /// <summary>
    /// The description of wsd envelope component.
    /// </summary>
    /// <remarks>
    /// The component has a layered structure to make a separation of 
    /// technological elements.
    /// </remarks>
    /// <seealso cref="GarteRia.Drm.Pub.WsdEnvelopeImp" />
    internal class WsdEnvelopeImp : WsdEnvelope {
        /// <summary>
        /// Native handle from Open; never zero, since Create rejects a zero handle before
        /// construction.
        /// </summary>
        private readonly IntPtr Handle;

		/// <summary>
		/// Open the WSD.
		/// </summary>
		/// <remarks>Returns null instead of throwing an exception.</remarks>
        /// <param name="bytes">Data to be loaded.</param>
		/// <param name="length">Byte length of data.</param>
		/// <returns>The WsdEnvelope refernce.</returns>
		public static WsdEnvelopeImp Create(byte[] bytes, int length) {
            // A length past the end of the array would make the native call read beyond it.
            if (length > (bytes?.Length ?? 0)) {
                return null;
            }
            var handle = BuddyInterop.Open(bytes, length);
            // A zero handle means the open failed, so no wrapper is made and the finalizer never
            // closes a zero handle.
            return (handle == IntPtr.Zero) ? null : new WsdEnvelopeImp(handle);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GarteRia.Drm.Pub.WsdEnvelopeImp"/> class.
		/// </summary>
		/// <param name="handle">handle of buddy library.</param>
		private WsdEnvelopeImp(IntPtr handle) {
			// This object owns the handle from here on; only the finalizer releases it.
			Handle = handle;
		}

		/// <summary>
		/// Finalizes an instance of the <see cref="WsdEnvelopeImp"/> class.
		/// </summary>
		~WsdEnvelopeImp() {
			// The handle is closed only on finalization, so native memory lives until the garbage
			// collector runs.
			BuddyInterop.Close(Handle);
		}

		/// <summary>
        /// Gets the value of indivisual data
		/// </summary>
		/// <param name="entry">Offset of indibisual data</param>
		/// <returns>Indivitual data</returns>
		public string GetValue(int entry) {
			var value = BuddyInterop.GetValue(Handle, entry);
			// Keeps this object, and so its handle, from being finalized while the native call runs.
			GC.KeepAlive(this);
			return value;
		}

        /// <summary>
        /// Gets the length of body data
        /// </summary>
        public long BodyLength {
            get {
                // long.Parse throws on a null or non-numeric string, unlike Create, which signals
                // failure with null.
                return long.Parse(
                    GetValue((int)BuddyInterop.Entry.bodyLength));
            }
        }
	}
}
