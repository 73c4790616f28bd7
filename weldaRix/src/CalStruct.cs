/*
 * Decodes one 171-length record into public fields and mirrors each decoded value into Ascii.
 * ParseStream strips the header with BinaryMessage.Strip, then reads the fields in a fixed order
 * through the big-endian helpers in Helpers. That read order is the wire layout, so reordering the
 * loops or fields changes what every later value means. The returned count reports how many values
 * were decoded.
 */
using System;
using System.IO;

namespace weldaRix
{
    public class CalStruct
    {
        /// <summary>
        /// Gets one entry per decoded value. ParseStream never clears it, so parsing twice on the
        /// same instance appends to the earlier text and count.
        /// </summary>
        public AsciiString Ascii = new AsciiString();

        public string ProductText;
        public float[] Span = new float[3];
        public float[] Zero = new float[3];
        public float[] AlarmHi = new float[4];
        public float[] AlarmLo = new float[4];
        public float[] AlertHi = new float[4];
        public float[] AlertLo = new float[4];
        public float[] RangeHi = new float[4];
        public float[] RangeLo = new float[4];
        public float Offset;
        public byte EnableFlag;

        /// <summary>
        /// Returns Ascii.Count. A complete parse adds 33 entries (text, 30 floats, Offset,
        /// EnableFlag). A short stream adds fewer, and a msgLength other than 171 leaves the count
        /// unchanged.
        /// </summary>
        public int ParseStream(byte[] rxByteArray, int msgLength)
        {
            try
            {
                switch (msgLength)
                {
                    // msgLength selects the layout, but Strip sizes the payload from
                    // rxByteArray.Length. The array itself must therefore hold at least the 166
                    // bytes read below: 41 + 30×4 + 4 + 1.
                    case 171:
                        byte[] bytMessage = BinaryMessage.Strip(rxByteArray);

                        using (Stream stmMemory = new MemoryStream(bytMessage))
                        {
                            using (BinaryReader binRdr = new BinaryReader(stmMemory))
                            {
                                // Consumes exactly 41 bytes as UTF-8 and drops trailing NULs, so a
                                // shorter zero-padded name comes back without its padding.
                                ProductText  = binRdr.ReadString(41);
                                Ascii.Append(ProductText);
                                for (int i = 0; i < Span.Length; i++)
                                {
                                    Span[i] = binRdr.ReadSingleBE();
                                    Ascii.Append(Span[i]);
                                }
                                for (int i = 0; i < Zero.Length; i++)
                                {
                                    Zero[i] = binRdr.ReadSingleBE();
                                    Ascii.Append(Zero[i]);
                                }
                                for (int i = 0; i < AlarmHi.Length; i++)
                                {
                                    AlarmHi[i] = binRdr.ReadSingleBE();
                                    Ascii.Append(AlarmHi[i]);
                                }
                                for (int i = 0; i < AlarmLo.Length; i++)
                                {
                                    AlarmLo[i] = binRdr.ReadSingleBE();
                                    Ascii.Append(AlarmLo[i]);
                                }
                                for (int i = 0; i < AlertHi.Length; i++)
                                {
                                    AlertHi[i] = binRdr.ReadSingleBE();
                                    Ascii.Append(AlertHi[i]);
                                }
                                for (int i = 0; i < AlertLo.Length; i++)
                                {
                                    AlertLo[i] = binRdr.ReadSingleBE();
                                    Ascii.Append(AlertLo[i]);
                                }
                                for (int i = 0; i < RangeHi.Length; i++)
                                {
                                    RangeHi[i] = binRdr.ReadSingleBE();
                                    Ascii.Append(RangeHi[i]);
                                }
                                for (int i = 0; i < RangeLo.Length; i++)
                                {
                                    RangeLo[i] = binRdr.ReadSingleBE();
                                    Ascii.Append(RangeLo[i]);
                                }
                                Offset = binRdr.ReadSingleBE();
                                Ascii.Append(Offset);
                                EnableFlag = binRdr.ReadByte();
                                Ascii.Append(EnableFlag);
                            }
                        }
                        break;
                    default:
                        //nothing to do
                        break;
                }

                return Ascii.Count;
            }
            catch (Exception ex)
            {
                // A short payload makes ReadBytesRequired throw EndOfStreamException. Fields read
                // so far keep their new values and later ones keep old values. The count shows how
                // far parsing got, for example 7 if the data ended right after the Zero values.
                return Ascii.Count;
            }
        }
    }
}
