/*
 * Pins down the expected behaviour of the shared helpers: the code each file extension gets, and
 * the bracketed message for unknown ones. It also covers stopping rules for reading a string from
 * a byte list, in-place range overwriting, and counting values up to the last non-"NULL" entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xunit;

namespace XV2_Serializer.Tests
{
    public class CommonOperationsTests
    {
        [Theory]
        [InlineData("vfx/aura.b.emo", "0")]
        [InlineData("a.emm", "1")]
        [InlineData("a.emb", "2")]
        [InlineData("a.ema", "3")]
        [InlineData("a.emp", "4")]
        [InlineData("a.etr", "5")]
        [InlineData("a.ecf", "7")]
        public void GetEepkFileTypeNumber_GivesCodeOfExtension(string name, string code)
        {
            Assert.Equal(code, CommonOperations.GetEepkFileTypeNumber(name));
        }

        [Theory]
        [InlineData("a.txt", "(.txt)")]
        [InlineData("noext", "()")]
        public void GetEepkFileTypeNumber_UnknownExtension_ThrowsNamingIt(string name, string bracketed)
        {
            // Assert.Throws matches the exact type Exception and not a subclass, so a more
            // specific exception type would fail this test; a name with no dot is expected to give
            // empty brackets.
            Exception e = Assert.Throws<Exception>(() => CommonOperations.GetEepkFileTypeNumber(name));
            Assert.Contains(bracketed, e.Message);
        }

        [Fact]
        public void GetString_StopsAtNullFromIndex()
        {
            List<byte> bytes = new List<byte>(Encoding.ASCII.GetBytes("xxHELLO\0WORLD"));
            // The padding leaves more than 50 bytes after index 2, so the result can only stop at
            // the null byte at index 7.
            bytes.AddRange(new byte[60]);
            Assert.Equal("HELLO", CommonOperations.GetString(bytes, 2));
        }

        [Fact]
        public void GetString_FewerThan50Left_ReadsToEnd()
        {
            List<byte> bytes = new List<byte>(Encoding.ASCII.GetBytes("xxWORLD"));
            // Only five bytes follow index 2, so the read must end at the list's end without a
            // null and without going out of range.
            Assert.Equal("WORLD", CommonOperations.GetString(bytes, 2));
        }

        [Fact]
        public void GetString_NoNull_GivesAtMost50()
        {
            List<byte> bytes = new List<byte>(Encoding.ASCII.GetBytes(new string('A', 70)));
            // With 70 bytes and no null, the read is expected to stop after 50 characters.
            Assert.Equal(new string('A', 50), CommonOperations.GetString(bytes, 0));
        }

        [Fact]
        public void ReplaceRange_OverwritesOnlyTheRange()
        {
            List<byte> list = new List<byte> { 1, 2, 3, 4, 5 };
            List<byte> result = CommonOperations.ReplaceRange(list, new byte[] { 8, 9 }, 1);
            // Same checks that the list passed in is changed and returned, not a copy.
            Assert.Same(list, result);
            Assert.Equal(new byte[] { 1, 8, 9, 4, 5 }, result.ToArray());
        }

        [Fact]
        public void ReplaceRange_DataAsLongAsList_Throws()
        {
            List<byte> list = new List<byte> { 1, 2, 3 };
            // Three bytes written at index 0 of a three-item list are expected to throw, so the
            // data may not reach the list's end.
            Assert.Throws<InvalidOperationException>(() => CommonOperations.ReplaceRange(list, new byte[] { 7, 8, 9 }, 0));
        }

        [Theory]
        [InlineData(new string[] { "a", "NULL", "b", "NULL", "NULL" }, 3)]
        [InlineData(new string[] { "NULL", "NULL" }, 0)]
        public void GetTotalNonNullValues_LeavesOffTrailingNulls(string[] values, int count)
        {
            // In the first case the last non-"NULL" entry is at index 2, so the count is 3 and
            // includes the "NULL" at index 1.
            Assert.Equal(count, CommonOperations.GetTotalNonNullValues(new List<string>(values)));
        }
    }
}
