/*
 * Checks WsdcfPackage.Extractor against small UTF-8 inputs built in memory, each a header of
 * "name: value" lines, a blank line, then a body. Each test opens bytes with GetEnvelope or
 * GetMetadata and asserts on entry values, body length or the resulting metadata.
 */
namespace GarteRia.Drm.Pub.Tests {
    using System.Text;
    using Xunit;

    /// <summary>
    /// The five jobs of WsdcfPackage.Extractor, run through the stand-in stubs/wsdenvlp.c.
    /// </summary>
    public class ExtractorTests {
        private static readonly WsdcfPackage.WsdcfExtractor Extractor = WsdcfPackage.Extractor;

        /// <summary>
        /// Each header passed in already ends with "\n", so the added newline leaves a blank line
        /// before the body; "split: 1\n" with "bodytail" gives 9 + 1 + 8 = 18 bytes.
        /// </summary>
        private static byte[] Wsd(string header, string body) {
            return Encoding.UTF8.GetBytes(header + "\n" + body);
        }

        [Fact]
        public void GetEnvelopeOpensAWsd() {
            var bytes = Wsd("contentName: x\n", "body");
            Assert.NotNull(Extractor.GetEnvelope(bytes, bytes.Length));
        }

        [Fact]
        public void NotAWsdGivesNullThroughEveryJob() {
            // Same header and body with no blank line between them, which GetEnvelope rejects, and
            // GetMetadata returns null for it too.
            var bytes = Encoding.UTF8.GetBytes("contentName: x\nbody");
            Assert.Null(Extractor.GetEnvelope(bytes, bytes.Length));
            Assert.Null(Extractor.GetMetadata(bytes, bytes.Length));
            Assert.Null(Extractor.ComposeMetadata(null));
            var wsd = Wsd("contentName: x\n", "body");
            // A length one byte past the array also yields null rather than an envelope.
            Assert.Null(Extractor.GetEnvelope(wsd, wsd.Length + 1));
        }

        [Fact]
        public void GetValueReadsItsOwnEntryOrNull() {
            // The non-ASCII name checks that values come back as decoded UTF-8, while iconUri,
            // absent from the header, reads as null.
            var bytes = Wsd("contentName: 夜想曲\ncontentVendor: vendor\n", "");
            var envelope = Extractor.GetEnvelope(bytes, bytes.Length);
            Assert.Equal("夜想曲", envelope.GetValue((int)WsdEnvelopeEntry.contentName));
            Assert.Equal("vendor", envelope.GetValue((int)WsdEnvelopeEntry.contentVendor));
            Assert.Null(envelope.GetValue((int)WsdEnvelopeEntry.iconUri));
        }

        [Fact]
        public void BodyLengthCountsOnlyTheFirstLengthBytes() {
            // The 8-byte body follows 10 header bytes, so passing the length minus 4 leaves a body
            // of 4: only bytes within the given length count.
            var bytes = Wsd("split: 1\n", "bodytail");
            Assert.Equal(4, Extractor.GetEnvelope(bytes, bytes.Length - 4).BodyLength);
            Assert.Equal(8, Extractor.GetEnvelope(bytes, bytes.Length).BodyLength);
        }

        [Fact]
        public void GetMetadataFillsEachFieldFromItsOwnEntry() {
            // All eleven standard entries with distinct values, so a value landing in the wrong
            // property fails an assertion.
            var bytes = Wsd(
                "packageUrn: urn:p\ncontentUri: cid:c\ncontentType: audio/x\ncontentName: 夜想曲\n" +
                "contentDescription: d\ncontentVendor: v\nrightsIssuer: http://r\niconUri: http://i\n" +
                "linkUri: http://l\nbitRate: 128\nsplit: 2\n", "body");
            var metadata = Extractor.GetMetadata(bytes, bytes.Length);
            Assert.Equal("urn:p", metadata.PackageUrn);
            Assert.Equal("cid:c", metadata.ContentUri);
            Assert.Equal("audio/x", metadata.ContentType);
            Assert.Equal("夜想曲", metadata.ContentName);
            Assert.Equal("d", metadata.ContentDescription);
            Assert.Equal("v", metadata.ContentVendor);
            Assert.Equal("http://r", metadata.RightsIssuer);
            Assert.Equal("http://i", metadata.IconUri);
            Assert.Equal("http://l", metadata.LinkUri);
            Assert.Equal("128", metadata.BitRate);
            Assert.Equal("2", metadata.Split);
        }

        [Fact]
        public void ComposeMetadataGivesTheEnvelopesFields() {
            // packageUrn is left out to show that missing entries stay null.
            var bytes = Wsd("contentType: audio/x\nbitRate: 64\n", "");
            var metadata = Extractor.ComposeMetadata(Extractor.GetEnvelope(bytes, bytes.Length));
            Assert.Equal("audio/x", metadata.ContentType);
            Assert.Equal("64", metadata.BitRate);
            Assert.Null(metadata.PackageUrn);
        }
    }
}
