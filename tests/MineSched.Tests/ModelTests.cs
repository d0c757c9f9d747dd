using System;
using System.IO;
using MineSched.Model;
using MineSched.Model.GeoData;
using Xunit;

namespace MineSched.Tests
{
    public class ModelTests
    {
        [Fact]
        public void FileStateSeesAModelFileChangedUnderTheSameWriteTime()
        {
            var folder = Path.Combine(Path.GetTempPath(), "ModelTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var path = Path.Combine(folder, "seams.csv");
                var written = new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                File.WriteAllText(path, "seam,top\nA,10\n");
                File.SetLastWriteTimeUtc(path, written);
                var before = FileState.Get(folder, new FileReference("seams.csv"));

                Assert.Equal(before, FileState.Get(folder, new FileReference("seams.csv")));

                // Same length and write time, other contents: only the checksum tells them apart.
                File.WriteAllText(path, "seam,top\nA,11\n");
                File.SetLastWriteTimeUtc(path, written);
                var after = FileState.Get(folder, new FileReference("seams.csv"));
                Assert.Equal(before.WriteTimeStamp.ModifiedUtc, after.WriteTimeStamp.ModifiedUtc);
                Assert.NotEqual(before, after);

                var missing = FileState.Get(folder, new FileReference("none.csv"));
                Assert.Equal(DateTime.FromFileTimeUtc(0), missing.WriteTimeStamp.ModifiedUtc);
                Assert.Equal(0u, missing.WriteTimeStamp.ModificationCheckSum);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
