namespace GarteRia.Drm.Pub {
    /// <summary>
    /// Metadata of a WSD, one property for each standard WsdEnvelopeEntry.
    /// </summary>
    /// <remarks>
    /// WsdcfPackage.Extractor fills it through ComposeMetadata or GetMetadata.
    /// </remarks>
    public class WsdMetadata {
        /// <summary>packageUrn (11)</summary>
        public string PackageUrn { get; set; }
        /// <summary>contentUri (12)</summary>
        public string ContentUri { get; set; }
        /// <summary>contentType (13)</summary>
        public string ContentType { get; set; }
        /// <summary>contentName (14)</summary>
        public string ContentName { get; set; }
        /// <summary>contentDescription (15)</summary>
        public string ContentDescription { get; set; }
        /// <summary>contentVendor (16)</summary>
        public string ContentVendor { get; set; }
        /// <summary>rightsIssuer (17)</summary>
        public string RightsIssuer { get; set; }
        /// <summary>iconUri (18)</summary>
        public string IconUri { get; set; }
        /// <summary>linkUri (19)</summary>
        public string LinkUri { get; set; }
        /// <summary>bitRate (20)</summary>
        public string BitRate { get; set; }
        /// <summary>split (21)</summary>
        public string Split { get; set; }
    }
}
