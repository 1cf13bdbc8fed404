namespace GarteRia.Drm.Pub.Example {
    using System;
    using System.IO;

    /// <summary>
    /// Prints the metadata and body length of the WSD file named on the command line.
    /// </summary>
    internal static class Program {
        private static int Main(string[] args) {
            var bytes = File.ReadAllBytes(args[0]);
            var envelope = WsdcfPackage.Extractor.GetEnvelope(bytes, bytes.Length);
            if (envelope == null) {
                Console.Error.WriteLine($"{args[0]} is not a WSD");
                return 1;
            }
            var metadata = WsdcfPackage.Extractor.ComposeMetadata(envelope);
            foreach (var property in typeof(WsdMetadata).GetProperties()) {
                Console.WriteLine($"{property.Name}: {property.GetValue(metadata)}");
            }
            Console.WriteLine($"BodyLength: {envelope.BodyLength}");
            return 0;
        }
    }
}
