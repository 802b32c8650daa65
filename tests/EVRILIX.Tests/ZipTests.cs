/*
 * Checks two parts of the zip library: DeflaterPending returns its bytes in the order they were
 * written, and ZipException and TarException are caught as SharpZipBaseException with their
 * message kept.
 */
using EVRILIX.Zip.Tar;
using EVRILIX.Zip.Zip;
using EVRILIX.Zip.Zip.Compression;
using ICSharpCode.SharpZipLib;
using Xunit;

namespace EVRILIX.Tests
{
    public class ZipTests
    {
        [Fact]
        public void DeflaterPendingHandsBackWhatIsWrittenInOrder()
        {
            var pending = new DeflaterPending();
            pending.WriteByte(0x41);
            // WriteShort stores the low byte first, so 0x4342 comes out as 0x42 and then 0x43.
            pending.WriteShort(0x4342);
            // Only two bytes are copied, starting at index 1, so this adds 2 and 3.
            pending.WriteBlock(new byte[] { 1, 2, 3 }, 1, 2);

            var output = new byte[10];
            int count = pending.Flush(output, 0, output.Length);

            // One, two and two bytes make 5, and the rest of the buffer stays zero.
            Assert.Equal(5, count);
            Assert.Equal(new byte[] { 0x41, 0x42, 0x43, 2, 3, 0, 0, 0, 0, 0 }, output);
            Assert.True(pending.IsFlushed);
        }

        [Fact]
        public void ZipAndTarExceptionsCarryTheirMessageAsSharpZipBaseException()
        {
            var zip = Assert.ThrowsAny<SharpZipBaseException>((System.Action)(() => { throw new ZipException("bad zip"); }));
            var tar = Assert.ThrowsAny<SharpZipBaseException>((System.Action)(() => { throw new TarException("bad tar"); }));
            Assert.Equal("bad zip", zip.Message);
            Assert.Equal("bad tar", tar.Message);
        }
    }
}
