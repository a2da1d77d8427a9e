/*
 * xUnit tests of FileUtil's delete, move and size-text helpers. Each test gets a fresh temporary
 * folder holding a file with the text "source" and an empty destination subfolder, all removed on
 * disposal.
 */
using BrisaVio.Classes;
using System;
using System.Globalization;
using System.IO;
using Xunit;

namespace BrisaVio.Tests
{
    public class FileUtilTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly string _destination;
        private readonly string _file;

        public FileUtilTests()
        {
            _destination = Directory.CreateDirectory(Path.Combine(_folder, "destination")).FullName;
            _file = Path.Combine(_folder, "file.tmp");
            File.WriteAllText(_file, "source");
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void Delete_removes_the_file()
        {
            FileUtil.DeleteFile(_file);

            Assert.False(File.Exists(_file));
        }

        [Fact]
        public void Move_puts_the_file_into_the_folder_under_its_name()
        {
            FileUtil.MoveFile(_destination, _file);

            Assert.False(File.Exists(_file));
            Assert.Equal("source", File.ReadAllText(Path.Combine(_destination, "file.tmp")));
        }

        [Fact]
        public void Move_onto_a_name_already_there_throws_and_leaves_both_files()
        {
            var existing = Path.Combine(_destination, "file.tmp");
            File.WriteAllText(existing, "existing");

            // MoveFile takes the destination folder first and the file second; a clash with an
            // existing name must throw an IOException and change neither file.
            Assert.ThrowsAny<IOException>(() => FileUtil.MoveFile(_destination, _file));

            Assert.Equal("source", File.ReadAllText(_file));
            Assert.Equal("existing", File.ReadAllText(existing));
        }

        [Fact]
        public void Size_text_takes_the_largest_unit_and_rounds()
        {
            // Sets the decimal separator to a point, since under cultures that use a comma the
            // expected strings would not match.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            Assert.Equal("0 B", FileUtil.GetFormattedFileSize(0, 2));
            Assert.Equal("1023 B", FileUtil.GetFormattedFileSize(1023, 2));
            // 1536 / 1024 = 1.5, so the value is shown in KB, while 1023 stays below 1024 and
            // remains in bytes.
            Assert.Equal("1.5 KB", FileUtil.GetFormattedFileSize(1536, 2));
            Assert.Equal("5 MB", FileUtil.GetFormattedFileSize(5 * 1024 * 1024, 2));
            // 1234567 / 1024 / 1024 ≈ 1.1774, which rounds to 1.18 at two places; whole results
            // such as 5 MB show no decimals.
            Assert.Equal("1.18 MB", FileUtil.GetFormattedFileSize(1234567, 2));
            Assert.Equal("2 GB", FileUtil.GetFormattedFileSize(2.0 * 1024 * 1024 * 1024, 2));
            // 1024^5 bytes still reads 1024 TB, so TB is the largest unit used.
            Assert.Equal("1024 TB", FileUtil.GetFormattedFileSize(Math.Pow(1024, 5), 2));
        }
    }
}
