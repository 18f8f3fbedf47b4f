/*
 * xUnit tests that pin down the behaviour of FileOperation and Formatting. Each test runs on a
 * fresh instance with its own uniquely named folder under the system temp path, and Dispose
 * deletes that folder recursively afterwards. Paths are built from FileOperation.PathSeparator,
 * and a lone separator serves as root, so the expected strings match whichever separator the
 * platform uses.
 */
using System;
using System.Globalization;
using System.IO;
using Xunit;

namespace LandaRel.Tests
{
    public class LandaRelTests : IDisposable
    {
        private static readonly string Sep = FileOperation.PathSeparator.ToString();
        /// <summary>
        /// Named with a hyphen-free GUID so parallel tests never share a folder; it is not created
        /// here, and each test that needs it creates it.
        /// </summary>
        private readonly string tempDir = Path.Combine(Path.GetTempPath(), "LandaRelTests" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Path-only tests never create the folder, so deletion is guarded.
            if (Directory.Exists(tempDir))
            {
                Directory.Delete(tempDir, true);
            }
        }

        [Fact]
        public void KeyModeIsHeldPerObject()
        {
            var first = new Configuration();
            var second = new Configuration();
            // Changing one instance must leave another at the default DEF_MAC_BASED_KEY, proving
            // the mode is not static.
            first.DEF_KEY_MODE = Configuration.DEF_INTERNET_BASED_KEY;

            Assert.Equal(Configuration.DEF_INTERNET_BASED_KEY, first.DEF_KEY_MODE);
            Assert.Equal(Configuration.DEF_MAC_BASED_KEY, second.DEF_KEY_MODE);
        }

        [Fact]
        public void InstallPathAndCreateIfMissing()
        {
            Assert.True(Directory.Exists(FileOperation.GetInstallPath()));

            string nested = tempDir + Sep + "a" + Sep + "b";
            FileOperation.CreateIfMissing(nested);
            File.WriteAllText(nested + Sep + "kept.txt", "x");
            // A second call on an existing folder must keep its contents.
            FileOperation.CreateIfMissing(nested);

            Assert.True(File.Exists(nested + Sep + "kept.txt"));
        }

        [Fact]
        public void CountsFilesByMaskInFolderOrTree()
        {
            Directory.CreateDirectory(tempDir + Sep + "sub");
            File.WriteAllText(tempDir + Sep + "a.txt", "");
            File.WriteAllText(tempDir + Sep + "b.log", "");
            File.WriteAllText(tempDir + Sep + "sub" + Sep + "c.txt", "");

            // Non-recursive finds only a.txt; recursive also finds sub/c.txt; b.log never matches.
            // The "?" mask matches one character, so a.txt and c.txt count.
            Assert.Equal(1, FileOperation.GetFileCntInCurDir(tempDir, "*.txt", false));
            Assert.Equal(2, FileOperation.GetFileCntInCurDir(tempDir, "*.txt", true));
            Assert.Equal(2, FileOperation.GetFileCntInAllDir(tempDir, "?.txt"));
        }

        [Fact]
        public void ReadsBytesAtOffsetWithZeroTail()
        {
            Directory.CreateDirectory(tempDir);
            string file = tempDir + Sep + "data.bin";
            File.WriteAllBytes(file, new byte[] { 1, 2, 3, 4, 5 });

            Assert.Equal(new byte[] { 2, 3, 4 }, FileOperation.GetByteFromFile(file, 1, 3));
            // Offset 3, length 4 on a five-byte file returns 4 and 5, then zero-fills the missing
            // tail.
            Assert.Equal(new byte[] { 4, 5, 0, 0 }, FileOperation.GetByteFromFile(file, 3, 4));
            // A missing file yields a zero array of the requested length instead of throwing.
            Assert.Equal(new byte[3], FileOperation.GetByteFromFile(tempDir + Sep + "missing.bin", 0, 3));
        }

        [Fact]
        public void WritesStringsAndBytesToStream()
        {
            Directory.CreateDirectory(tempDir);
            string file = tempDir + Sep + "out.bin";
            using (var fs = new FileStream(file, FileMode.Create))
            {
                FileOperation.FileWriteString(fs, "Ab");
                FileOperation.FileWriteASCIIString(fs, "\u00e9!");
                FileOperation.FileWriteUTF8String(fs, "\u00e9");
                FileOperation.FileWriteByteArray(fs, new byte[] { 9, 8, 7 }, 2);
            }

            // FileWriteString writes two bytes per char, low byte first (65,0,98,0); the ASCII
            // writer turns é into '?'; UTF-8 writes é as C3 A9; the byte writer emits only the
            // first 2 of 3 bytes.
            byte[] expected = { 65, 0, 98, 0, (byte)'?', (byte)'!', 0xC3, 0xA9, 9, 8 };
            Assert.Equal(expected, File.ReadAllBytes(file));
        }

        [Fact]
        public void WritesAndReadsWholeFileText()
        {
            Directory.CreateDirectory(tempDir);
            string file = tempDir + Sep + "text.txt";

            // WriteToFile returns 0 on success and 2 when the target folder is missing.
            Assert.Equal(0, FileOperation.WriteToFile(file, "line one\nline two"));
            Assert.Equal("line one\nline two", FileOperation.ReadFile2String(file));
            Assert.Equal(2, FileOperation.WriteToFile(tempDir + Sep + "missing" + Sep + "text.txt", "x"));
        }

        [Fact]
        public void InspectsPaths()
        {
            string root = Sep;
            string path = root + "a" + Sep + "b";

            // The separator-rooted path with two names gives 2, a trailing separator raises it to
            // 3, and null gives 0.
            Assert.Equal(2, FileOperation.GetPathLevel(path));
            Assert.Equal(3, FileOperation.GetPathLevel(path + Sep));
            Assert.Equal(0, FileOperation.GetPathLevel(null));

            // Leading and trailing separators produce no empty entries, so root and the empty
            // string both yield an empty array.
            Assert.Equal(new[] { "a", "b" }, FileOperation.GetDirectoriesArray(path + Sep));
            Assert.Equal(new[] { "a", "b" }, FileOperation.GetDirectoriesArray("a" + Sep + "b"));
            Assert.Empty(FileOperation.GetDirectoriesArray(root));
            Assert.Empty(FileOperation.GetDirectoriesArray(""));

            Assert.Equal(root, FileOperation.GetPathRoot(path));
            Assert.Null(FileOperation.GetPathRoot(null));

            Assert.True(FileOperation.IsPathRooted(path));
            Assert.False(FileOperation.IsPathRooted("a" + Sep + "b"));
            Assert.False(FileOperation.IsPathRooted(null));
            Assert.False(FileOperation.IsPathRooted(""));

            Assert.True(FileOperation.IsRoot(root));
            Assert.False(FileOperation.IsRoot(path));
            Assert.False(FileOperation.IsRoot(""));

            Assert.True(FileOperation.IsDirectoryPath("a" + Sep));
            Assert.False(FileOperation.IsDirectoryPath("a"));
            Assert.False(FileOperation.IsDirectoryPath(null));
        }

        [Fact]
        public void BuildsAndNavigatesPaths()
        {
            string root = Sep;
            string parent = root + "a" + Sep;

            // The result carries a trailing separator whether or not the input has one; root and
            // null have no parent and give null.
            Assert.Equal(parent, FileOperation.GetParentDirectory(parent + "b" + Sep));
            Assert.Equal(parent, FileOperation.GetParentDirectory(parent + "b"));
            Assert.Null(FileOperation.GetParentDirectory(root));
            Assert.Null(FileOperation.GetParentDirectory(null));

            // Keeps everything through the last separator, so a directory path returns itself and
            // a bare name gives null.
            Assert.Equal(parent, FileOperation.GetDirectoryName(parent + "b"));
            Assert.Equal(parent, FileOperation.GetDirectoryName(parent));
            Assert.Null(FileOperation.GetDirectoryName("a"));
            Assert.Null(FileOperation.GetDirectoryName(""));

            // Null and empty parts are skipped; an empty or null array gives null.
            Assert.Equal("a" + Sep + "b", FileOperation.Combine(new[] { "a", null, "", "b" }));
            Assert.Null(FileOperation.Combine(new string[0]));
            Assert.Null(FileOperation.Combine(null));
            // A UNC-style first part is kept as written, with the separator appended.
            Assert.Equal(@"\\srv\share" + Sep + "a", FileOperation.Combine(new[] { @"\\srv\share", "a" }));

            Assert.Equal("a" + Sep, FileOperation.ToDirectoryPath("a"));
            Assert.Equal("a" + Sep, FileOperation.ToDirectoryPath("a" + Sep));

            // A relative path is expected under the root of the working directory, not under the
            // working directory itself.
            string workingRoot = Path.GetPathRoot(Directory.GetCurrentDirectory());
            Assert.Equal(workingRoot + "a" + Sep + "b", FileOperation.GetFullPath("a" + Sep + "b"));
            Assert.Equal(parent + "b", FileOperation.GetFullPath(parent + "b"));
            Assert.Null(FileOperation.GetFullPath(null));
        }

        [Fact]
        public void FormatsHumanReadableSizes()
        {
            // Invariant culture fixes '.' as the decimal mark in the expected strings.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            var formatting = new Formatting();

            // 4300/1024 = 4.199…, shown as 4.2KiB by default and 4.199KiB with three digits.
            // Decimal units divide by 1000: 1234 gives 1.2kB with one digit. A negative value and
            // values under 1000 stay in plain bytes.
            Assert.Equal("4.2KiB", formatting.FormatSizeBinary(4300));
            Assert.Equal("4.199KiB", formatting.FormatSizeBinary(4300, 3));
            Assert.Equal("1.43GB", formatting.FormatSizeDecimal(1430000000));
            Assert.Equal("1.2kB", formatting.FormatSizeDecimal(1234, 1));
            Assert.Equal("-5000B", formatting.FormatSizeBinary(-5000));
            Assert.Equal("512B", formatting.FormatSizeDecimal(512));
        }

        [Fact]
        public void ConvertsBytesStringsAndInts()
        {
            Assert.Equal("Hi", Formatting.GetASCIIString(new byte[] { 72, 105 }));
            Assert.Equal("\u00e9", Formatting.GetUTF8String(new byte[] { 0xC3, 0xA9 }));

            // Two bytes per char, low byte first; GetString drops a trailing odd byte, so
            // [65,0,66] gives "A".
            Assert.Equal(new byte[] { 65, 0, 98, 0 }, Formatting.GetBytes("Ab"));
            Assert.Equal("Ab", Formatting.GetString(Formatting.GetBytes("Ab")));
            Assert.Equal("A", Formatting.GetString(new byte[] { 65, 0, 66 }));

            // The round trip preserves a negative value; only the first four bytes are read, low
            // byte first, so {1,0,0,0,255} gives 1.
            Assert.Equal(-123456, Formatting.ByteArrayToInt(Formatting.IntToByteArray(-123456)));
            byte[] withExtra = { 1, 0, 0, 0, 255 };
            Assert.Equal(1, Formatting.ByteArrayToInt(withExtra));
        }
    }
}
