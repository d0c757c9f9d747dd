/*
 * Checks two things with fixed data. First, text and bytes written to an in-memory archive read
 * back through the reader interface, and a name that was never written reads as absent and empty.
 * Second, product details are read from the attributes of the assembly built for the product.
 */
using System.Reflection;
using MineSched.Reflection;
using MineSched.Util.IO;
using Xunit;

namespace MineSched.Tests
{
    public class ArchiveAndProductInfoTests
    {
        [Fact]
        public void EntriesWrittenToMemoryArchiveReadBack()
        {
            var writer = new MemoryArchiveWriter();
            writer.WriteFile("scenario.xml", "<scenario version=\"1\"/>");
            writer.WriteFile("data.bin", new byte[] { 1, 2, 3 });

            using (IArchiveReader reader = new MemoryArchiveReader("test.zip", writer.Files))
            {
                Assert.Equal("<scenario version=\"1\"/>", reader.ReadText("scenario.xml"));
                Assert.Equal(new byte[] { 1, 2, 3 }, reader.ReadBytes("data.bin"));
                Assert.False(reader.FileExists("missing.xml"));
                // A missing entry gives an empty array, not an exception or null, since
                // Assert.Empty fails on null, so callers can read without checking FileExists
                // first.
                Assert.Empty(reader.ReadBytes("missing.xml"));
            }
        }

        [Fact]
        public void ProductInfoComesFromTheBuiltAssembly()
        {
            // Reads the attributes of the assembly holding MemoryArchiveReader, so every
            // expectation below follows that assembly's build settings and changes when they do.
            var info = new ProductInfo(typeof(MemoryArchiveReader).Assembly);

            Assert.Equal("MineSched", info.ProductName);
            Assert.Equal(ProductInfo.ReleaseTypes.General, info.ReleaseType);
            // File version 9.0.2514.0: the short form skips the build part.
            Assert.Equal("9.0.0", info.ShortVersionNumber);
            // The third part of the file version is reported on its own as the build number.
            Assert.Equal(2514, info.BuildVersion);
        }
    }
}
