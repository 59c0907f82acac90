/*
 * Tests ActivityRepository against its real storage rather than a mock. That storage is shared
 * with other runs, so counts are checked relative to a value taken before the test. Random GUIDs
 * keep each test's entries apart.
 */
using System;
using System.IO;
using System.Linq;
using ValleRel.Core;
using ValleRel.Data;
using Xunit;

namespace ValleRel.Tests
{
    public class ActivityRepositoryTests
    {
        [Fact]
        public void ActivitiesReadBackByAnotherInstanceRemoveTheirOwnFiles()
        {
            var writer = new ActivityRepository();
            var first = new WorkActivity("<activity id=\"" + Guid.NewGuid() + "\" />");
            var second = new WorkActivity("<activity id=\"" + Guid.NewGuid() + "\" />");
            var before = writer.Count();
            writer.Add(first);
            writer.Add(second);
            try
            {
                // A new instance sees what the writer added, so the data lives in storage and not
                // in one instance's memory.
                var reader = new ActivityRepository();
                Assert.Equal(before + 2, reader.Count());
                var readBack = reader.GetAll().Where(a => a.Xml == first.Xml || a.Xml == second.Xml).ToList();
                Assert.Equal(2, readBack.Count);

                // The object passed in is the one read back, not the one written; the two are
                // equal only because WorkActivity compares Xml.
                reader.Remove(readBack.Single(a => a.Xml == first.Xml));

                Assert.Equal(before + 1, reader.Count());
                Assert.Equal(new[] { second.Xml }, reader.GetAll().Select(a => a.Xml).Where(x => x == first.Xml || x == second.Xml));
            }
            finally
            {
                // Cleanup runs even when an assertion fails, so no test entries stay behind.
                writer.Remove(first);
                writer.Remove(second);
            }
        }

        [Fact]
        public void FileThatIsNotBase64IsSkippedByGetAllYetCounted()
        {
            var repository = new ActivityRepository();
            // This is the folder the test expects the repository to read from, and the GUID makes
            // the file name unique.
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"torleLio\ActivityCache", "not-base64-" + Guid.NewGuid());
            var count = repository.Count();
            var loaded = repository.GetAll().Count();
            File.WriteAllText(path, "%% not base64 %%");
            try
            {
                // Count includes every file, but GetAll drops any whose content won't decode from
                // base64.
                Assert.Equal(count + 1, repository.Count());
                Assert.Equal(loaded, repository.GetAll().Count());
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void EncodesUtf8AsBase64()
        {
            Assert.Equal("YWI=", new ActivityRepository().EncodeTo64("ab"));
        }
    }
}
