/*
 * Checks reply parsers and helper rules in isolation, with no link. Frame wraps raw data bytes in
 * a reply frame, and BE gives big-endian floats. The parsers get whole and truncated buffers, and
 * the tests assert how many values each reports and that it stops at the end of the buffer,
 * leaving later fields at their defaults. Further tests cover version comparison with A_Minus_B,
 * choosing a local address, and window titles that carry the unit name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using weldaRix;
using Xunit;

namespace MultiScanView.Tests
{
    public class WeldaRixRulesTests
    {
        /// <summary>A reply frame: SOH, length, status 0, the data, checksum byte.</summary>
        private static byte[] Frame(params byte[][] data)
        {
            byte[] body = data.SelectMany(d => d).ToArray();
            // The length field counts the whole frame: the data plus 5 bytes of SOH, two length
            // bytes, status and checksum. For example, 3 data bytes give 8. The checksum byte is
            // left at 0.
            int intLen = body.Length + 5;
            return new byte[] { 1, (byte)(intLen >> 8), (byte)intLen, 0 }.Concat(body).Concat(new byte[1]).ToArray();
        }

        private static byte[] BE(float f) { return BitConverter.GetBytes(f).Reverse().ToArray(); }
        private static byte[] B(params byte[] b) { return b; }

        [Fact]
        public void WordAndByteParsesAndStopsOnAShortBuffer()
        {
            WordAndByte wab = new WordAndByte();
            // An 8-byte frame: the word 0x1234 from bytes 4-5 and the byte 0x56, two values
            // parsed.
            Assert.Equal(2, wab.ParseStream(Frame(B(0x12, 0x34, 0x56)), 8));
            Assert.Equal(0x1234, wab.Wordx1);
            Assert.Equal(0x56, wab.Bytex1);

            WordAndByte shortWab = new WordAndByte();
            // A 6-byte buffer holds only the word, so parsing returns 1.
            Assert.Equal(1, shortWab.ParseStream(B(1, 0, 8, 0, 0x00, 0x07), 8));
            Assert.Equal(7, shortWab.Wordx1);
        }

        [Fact]
        public void FourFloatsTwoWordsParsesBothLengthsAndStopsOnAShortBuffer()
        {
            FourFloatsTwoWords f24 = new FourFloatsTwoWords();
            // Length 24: four floats, then a two-byte Word1 and a single byte giving Word2 = 9,
            // six values in all.
            Assert.Equal(6, f24.ParseStream(Frame(BE(5.3f), BE(7.1f), BE(4f), BE(-1f), B(0x01, 0x02, 0x09)), 24));
            Assert.Equal(new[] { 5.3f, 7.1f, 4f, -1f }, f24.Floatx4);
            Assert.Equal(0x0102, f24.Word1);
            Assert.Equal(9, f24.Word2);

            FourFloatsTwoWords f25 = new FourFloatsTwoWords();
            // Length 25: the last two bytes form Word2, 0x0304.
            f25.ParseStream(Frame(BE(1f), BE(2f), BE(3f), BE(4f), B(0, 1, 0x03, 0x04)), 25);
            Assert.Equal(0x0304, f25.Word2);

            FourFloatsTwoWords shortF = new FourFloatsTwoWords();
            // Only two floats are present: it returns 2, and the other two stay 0.
            Assert.Equal(2, shortF.ParseStream(Frame(BE(1f), BE(2f)), 24));
            Assert.Equal(new[] { 1f, 2f, 0f, 0f }, shortF.Floatx4);
        }

        [Fact]
        public void CalStructParsesTheCalibrationRecordAndStopsOnAShortBuffer()
        {
            // 8 text bytes plus 33 zeros make the 41-byte text field.
            byte[] text = Encoding.UTF8.GetBytes("Paper 80").Concat(new byte[33]).ToArray();
            // Floats 0.5, 1, ..., 15.5 (i/2 for i = 1..31), so each value shows its position.
            byte[][] floats = Enumerable.Range(1, 31).Select(i => BE(i / 2f)).ToArray();
            byte[] frame = Frame(new[] { text }.Concat(floats).Concat(new[] { B(1) }).ToArray());
            // 4 header + 41 text + 124 float + 1 flag + 1 checksum bytes = 171.
            Assert.Equal(171, frame.Length);

            CalStruct cal = new CalStruct();
            // 33 values: the text, 31 floats and the flag.
            Assert.Equal(33, cal.ParseStream(frame, 171));
            Assert.Equal("Paper 80", cal.ProductText);
            Assert.Equal(0.5f, cal.Span[0]);
            // RangeLo[3] = 15 is the 30th float; Offset 15.5 is the 31st and last.
            Assert.Equal(15f, cal.RangeLo[3]);
            Assert.Equal(15.5f, cal.Offset);
            Assert.Equal(1, cal.EnableFlag);

            CalStruct shortCal = new CalStruct();
            // Header, text, one float and two stray bytes: two values, and Span[1] is untouched.
            Assert.Equal(2, shortCal.ParseStream(frame.Take(4 + 41 + 4 + 2).ToArray(), 171));
            Assert.Equal("Paper 80", shortCal.ProductText);
            Assert.Equal(0f, shortCal.Span[1]);
        }

        [Fact]
        public void A_Minus_BCountsLetterSuffixes()
        {
            // One letter step is worth 0.0001.
            Assert.Equal(0.0001, CommsCommonSettings.A_Minus_B("3.06b", "3.06a"), 6);
            Assert.True(CommsCommonSettings.A_Minus_B("3.06", "3.06a") < 0);
            // A leading "V" and trailing words do not stop 3.07 from ranking above 3.06 with any
            // letter.
            Assert.True(CommsCommonSettings.A_Minus_B("V3.07 beta", "3.06z") > 0);
            Assert.Equal(0, CommsCommonSettings.A_Minus_B("3.03", "3.03"));
        }

        [Fact]
        public void A_Minus_BComparesEachDottedPartAsAWholeNumber()
        {
            // 10 is greater than 9 as whole numbers, unlike 0.10 and 0.9 as decimals.
            Assert.True(CommsCommonSettings.A_Minus_B("3.10", "3.9") > 0);
            // An extra dotted part ranks higher.
            Assert.True(CommsCommonSettings.A_Minus_B("3.06.1", "3.06") > 0);
        }

        [Fact]
        public void RetrieveIPfromListKeepsALocalAddressElseTakesTheFirst()
        {
            List<string> local = CommFun.LocalIPAddresses();
            Assert.NotEmpty(local);
            // A local address comes back unchanged; text that is not one, including empty text,
            // gives the first local address.
            Assert.Equal(local.Last(), CommFun.RetrieveIPfromList(local.Last()));
            Assert.Equal(local[0], CommFun.RetrieveIPfromList("not an address"));
            Assert.Equal(local[0], CommFun.RetrieveIPfromList(""));
        }

        [Fact]
        public void TraceAndPeekerWindowsOpen()
        {
            CommsCommonSettings.ActiveIndex = 0;
            using (frmDebug debug = new frmDebug("Unit 1"))
            using (frmPeeker peeker = new frmPeeker(new List<CommsAsyncClass> { new CommsAsyncClass(ConnectorType.Ethernet) }, "Unit 1"))
            {
                // Both titles end with the unit name.
                Assert.Equal("Comms trace Unit 1", debug.Text);
                Assert.Equal("Peeker Unit 1", peeker.Text);
                Assert.Equal("Pause", CommFun.Translate("Pause"));
            }
        }
    }
}
