namespace GarteRia.Drm.Pub {
	/// <summary>
	/// The description of WSDCF extractor (WSD extraction and protocol backup function extension) component.
	/// </summary>
	/// <remarks>
	/// For the detail of WSD, Please refer to WSD specification (GarteRiaing Distribution Content Management). 
	/// </remarks>
    public class WsdcfPackage {
        /// <summary>
        /// Callers reach this only through the shared Extractor instance below, since the
        /// implementing class is internal.
        /// </summary>
        public interface WsdcfExtractor {
            /// <summary>
            /// Expand the WSD, getting metadata.
            /// </summary>
            /// <param name="bytes">The array of byte that shows the WSD.</param>
            /// <param name="length">transfer of Bytes.</param>
            /// <returns>A handle of WsdEnvelope object</returns>
            WsdEnvelope GetEnvelope(byte[] bytes, int length);

            /// <summary>
            /// parse the WSD, return metadata.
            /// </summary>
            /// <param name="bytes">The array of byte that shows the WSD.</param>
            /// <param name="length">transfer of Bytes.</param>
            /// <returns>metadata</returns>
            WsdMetadata GetMetadata(byte[] bytes, int length);

            /// <summary>
            /// return metadata.
            /// </summary>
            /// <param name="envelope">envelope</param>
            /// <returns>metadata</returns>
            WsdMetadata ComposeMetadata(WsdEnvelope envelope);
        }
		/// <summary>
		/// One instance serves every caller; the implementation keeps no state of its own, so
		/// sharing it adds no coupling between calls.
		/// </summary>
		public static readonly WsdcfExtractor Extractor = new WsdcfExtractorImp();
	}
}
