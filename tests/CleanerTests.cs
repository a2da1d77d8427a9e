/*
 * xUnit tests that point GlobalPath.TempPath at a fresh temporary folder for each test, run a scan
 * the way the home page starts one, and check the counts, sizes and file list the scan leaves in
 * GlobalPath's static state. Each test instance makes its own folder and deletes it, with its
 * contents, on disposal.
 */
using BrisaVio.Classes;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace BrisaVio.Tests
{
    public class CleanerTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        public CleanerTests()
        {
            Directory.CreateDirectory(_folder);
            // GlobalPath is static, so this setting outlives the test until the next test's
            // constructor replaces it.
            GlobalPath.TempPath = _folder;
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        private static void Scan()
        {
            // As HomePageViewModel's Start runs it.
            var cleaner = new Cleaner();
            // Reset comes before Setup, so each scan starts from cleared totals and an empty list.
            cleaner.Reset();
            cleaner.Setup();
        }

        [Fact]
        public void Scan_counts_every_file_but_lists_only_those_not_held_open_and_a_rescan_does_not_add_up()
        {
            var sub = Directory.CreateDirectory(Path.Combine(_folder, "sub")).FullName;
            var top = Path.Combine(_folder, "top.tmp");
            var nested = Path.Combine(sub, "nested.tmp");
            var held = Path.Combine(sub, "held.tmp");
            File.WriteAllBytes(top, new byte[100]);
            File.WriteAllBytes(nested, new byte[20]);
            File.WriteAllBytes(held, new byte[3]);

            // FileShare.None keeps held.tmp locked through both scans, so it counts toward
            // TotalFile and TotalSize (100 + 20 + 3 = 123) but not toward TotalSizeNotUse (120) or
            // the listed files.
            using (new FileStream(held, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                // A second scan must replace the first one's totals, not add to them.
                for (var run = 0; run < 2; run++)
                {
                    Scan();

                    Assert.Equal(3, GlobalPath.TotalFile);
                    Assert.Equal(123, GlobalPath.TotalSize);
                    Assert.Equal(120, GlobalPath.TotalSizeNotUse);
                    Assert.Equal(new[] { nested, top }, GlobalPath.FuckingFileList.Select(f => f.PathFile).OrderBy(p => p));
                }
            }
        }

        [Fact]
        public void Scan_of_an_empty_folder_leaves_nothing_to_clean()
        {
            // A stale entry is seeded so the test shows that a scan empties the list even when it
            // finds no files.
            GlobalPath.FuckingFileList.Add(new BrisaVio.DataModel.FuckingFileModel { PathFile = "left from a last scan" });

            Scan();

            Assert.Empty(GlobalPath.FuckingFileList);
            Assert.Equal(0, GlobalPath.TotalFile);
        }
    }
}
