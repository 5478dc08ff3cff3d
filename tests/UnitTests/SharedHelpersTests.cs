/*
 * Checks the static helpers of SharedHelpers against fixed inputs: Base64 round trips and ASCII
 * conversion, byte slicing and joining, fixed-width name fields, and bit and little-endian byte
 * access.
 */
using SharedHelpers;
using Xunit;

namespace UnitTests
{
    /// <summary>
    /// The helpers that carry MQTT payloads and cut frames apart.
    /// </summary>
    public class SharedHelpersTests
    {
        [Fact]
        public void Base64CarriesBinaryFramesAndRejectsBadText()
        {
            // The frame holds high, zero and 0xFF bytes, so the round trip must carry binary data
            // through unchanged.
            var frame = new byte[] { 0x80, 0x02, 0x00, 0x03, 0xFF, 0x00, 0x7F };
            Assert.Equal(frame, EncodingHelper.Base64Decode(EncodingHelper.Base64Encode(frame)));
            // Text that is not Base64, and the empty string, decode to null rather than throwing.
            Assert.Null(EncodingHelper.Base64Decode("not base64!"));
            Assert.Null(EncodingHelper.Base64Decode(""));
            // With true, the control byte 0x01 is dropped, so four bytes give three characters;
            // with false, it is kept.
            Assert.Equal("A B", EncodingHelper.FromBytesToAscii(new byte[] { 0x41, 0x01, 0x20, 0x42 }, true));
            Assert.Equal("A\u0001B", EncodingHelper.FromBytesToAscii(new byte[] { 0x41, 0x01, 0x42 }, false));
        }

        [Fact]
        public void SlicingCopiesTheRightBytesAndGuardsTheEnd()
        {
            var data = new byte[] { 1, 2, 3, 4, 5 };
            // GetSubArray takes a start and a length. A start equal to the array length gives an
            // empty array, while start 4 with length 2 runs past the fifth byte and throws.
            Assert.Equal(new byte[] { 2, 3 }, ArrayHelper.GetSubArray(data, 1, 2));
            Assert.Equal(new byte[] { 4, 5 }, ArrayHelper.GetSubArrayToEnd(data, 3));
            Assert.Empty(ArrayHelper.GetSubArrayToEnd(data, 5));
            Assert.Throws<System.ArgumentException>(() => ArrayHelper.GetSubArray(data, 4, 2));
            // The null part is skipped when the arrays are joined.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6 }, ArrayHelper.Concat(new byte[] { 1, 2 }, null, new byte[] { 3, 4, 5, 6 }));
            Assert.True(ArrayHelper.StartsWithData(data, new byte[] { 1, 2 }));
            // A prefix longer than the data never matches.
            Assert.False(ArrayHelper.StartsWithData(data, new byte[] { 1, 2, 3, 4, 5, 6 }));
        }

        [Fact]
        public void NamesArePaddedToTheirFieldAndTrimmedBack()
        {
            var bytes = ArrayHelper.GetBytesFromName("Living room", 8);
            // The name is cut to the field width, so eleven characters become eight bytes.
            Assert.Equal("Living r", System.Text.Encoding.ASCII.GetString(bytes));
            // A short name is padded to four bytes, and the padding is removed again on read.
            Assert.Equal("AB", ArrayHelper.GetNameFromBytes(ArrayHelper.GetBytesFromName("AB", 4), 4));
        }

        [Fact]
        public void BitsAreReadAndWrittenInPlace()
        {
            byte value = 0;
            BitHelper.SetBitToOne(3, ref value);
            BitHelper.SetBitAccordingBool(0, ref value, true);
            Assert.Equal(0x09, value);
            BitHelper.SetBitToZero(3, ref value);
            Assert.True(BitHelper.IsBitSetToTrue(0, value));
            Assert.False(BitHelper.IsBitSetToTrue(3, value));
            // Both bit positions are inclusive: 0xB4 >> 2 is 0x2D, and its low three bits (bits 2
            // to 4) give 5.
            Assert.Equal(5, BitHelper.GetDataOnBits(2, 4, 0xB4));
            byte field = 0xFF;
            BitHelper.SetDataOnBitsAccordingValue(ref field, 2, 4, 0x02);
            // Writing 0x02 into bits 2 to 4 of 0xFF first clears them (0xE3) and then ORs 0x08,
            // giving 0xEB.
            Assert.Equal(0xEB, field);
            // Bytes come out least significant first, cut to the count asked for, and
            // GetUintFromBytes reads them back in the same order.
            Assert.Equal(new byte[] { 0x04, 0x03 }, BitHelper.GetBytesFromUint(0x01020304, 2));
            Assert.Equal(0x0304u, BitHelper.GetUintFromBytes(new byte[] { 0x04, 0x03 }));
        }
    }
}
