namespace GarteRia.Drm.Pub {
    /// <summary>
    /// Indivitual data scope.
    /// </summary>
    /// <remarks>
    /// The definition value of scope has the following two effects.
    /// - if scop value is negative then extention value, otherwise standard value.
    /// - the argument of Buddy.GetValue() transfers directly.
    /// </remarks>
	public enum WsdEnvelopeEntry {
		/// <summary>
		/// Markers bounding the standard range: real entries lie strictly between 10 and 22.
		/// </summary>
		_begin = 10,
		/// <summary>
		/// These numbers are passed unchanged to the native GetValue, so renumbering changes which
		/// field is read.
		/// </summary>
		packageUrn = 11,
		contentUri = 12,
		contentType = 13,
		contentName = 14,
		contentDescription = 15,
		contentVendor = 16,
		rightsIssuer = 17,
		iconUri = 18,
		linkUri = 19,
		bitRate = 20,
		split = 21,
		/// <summary>
		/// One past split (21); a new standard entry would take 22 and move this marker up.
		/// </summary>
		_end = 22
	}

    /// <summary>
    /// Class of WsdEnvelope.
    /// </summary>
    public interface WsdEnvelope {
        /// <summary>
        /// Gets the value of indibisual data
        /// </summary>
        /// <param name="entry">Offset of indibisual data</param>
        /// <returns>Indivitual data</returns>
        string GetValue(int entry);

        /// <summary>
        /// Gets the length of body data
        /// </summary>
        long BodyLength { get; }
    }
}
