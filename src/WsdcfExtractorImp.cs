/*
 * Turns raw WSD bytes into a WsdMetadata by opening a native envelope and reading its standard
 * entries one by one. GetMetadata chains GetEnvelope and ComposeMetadata, so a failed open yields
 * a null envelope, which comes back as null metadata.
 */
namespace GarteRia.Drm.Pub {
	using System;

	/// <summary>
	/// The WsdcfExtractor management class.
	/// </summary>
    /// <remarks>
    /// WsdcfPackage.Extractor has a instantaniation of thie class for 
    /// users</remarks>
    internal class WsdcfExtractorImp : WsdcfPackage.WsdcfExtractor {
        /// <summary>
        /// Yields null instead of throwing when length exceeds the array or the native open fails.
        /// </summary>
        public WsdEnvelope GetEnvelope(byte[] bytes, int length) {
            return WsdEnvelopeImp.Create(bytes, length);
        }

        public WsdMetadata GetMetadata(byte[] bytes, int length) {
            // The envelope is not handed back, so its native handle is closed only when its
            // finalizer runs.
            return ComposeMetadata(GetEnvelope(bytes, length));
        }

        public WsdMetadata ComposeMetadata(WsdEnvelope envelope) {
            if (envelope == null) {
                return null;
            } else {
                // Passes each enum member's int value straight to the native lookup; for example,
                // contentName sends 14.
                Func<WsdEnvelopeEntry, string> gv =
                    e => envelope.GetValue((int)e);
                // Makes eleven native reads, from packageUrn to split; _begin and _end are never
                // read.
                return new WsdMetadata {
                    PackageUrn = gv(WsdEnvelopeEntry.packageUrn),
                     ContentUri = gv(WsdEnvelopeEntry.contentUri),
                     ContentType = gv(WsdEnvelopeEntry.contentType),
                     ContentName = gv(WsdEnvelopeEntry.contentName),
                     ContentDescription =
                        gv(WsdEnvelopeEntry.contentDescription),
                     ContentVendor = gv(WsdEnvelopeEntry.contentVendor),
                     RightsIssuer = gv(WsdEnvelopeEntry.rightsIssuer),
                     IconUri = gv(WsdEnvelopeEntry.iconUri),
                     LinkUri = gv(WsdEnvelopeEntry.linkUri),
                     BitRate = gv(WsdEnvelopeEntry.bitRate),
                     Split = gv(WsdEnvelopeEntry.split),
                 };
            }
        }
    }
}
