/*
 * Decodes four big-endian floats followed by two words, accepting two msgLength variants, and
 * records each value in Ascii. Both variants strip the header and read the same 16 float bytes and
 * Word1. They differ only in how Word2 is read.
 */
using System;
using System.IO;

namespace weldaRix
{
    public class FourFloatsTwoWords
    {
        public AsciiString Ascii = new AsciiString();
        public float[] Floatx4 = new float[4];
        public UInt16 Word1;
        public UInt16 Word2;

        /// <summary>
        /// Returns Ascii.Count, which grows by 6 after either complete parse. Other lengths leave
        /// the fields untouched, and a short payload returns the count reached before
        /// EndOfStreamException.
        /// </summary>
        public int ParseStream(byte[] rxByteArray, int msgLength)
        {
            try
            {
                switch (msgLength)
                {
                    // Reads 4×4 + 2 + 2 = 20 payload bytes.
                    case 25:
                        byte[] bytMessage = BinaryMessage.Strip(rxByteArray);

                        using (Stream stmMemory = new MemoryStream(bytMessage))
                        {
                            using (BinaryReader binRdr = new BinaryReader(stmMemory))
                            {
                                for (int i = 0; i < Floatx4.Length; i++)
                                {
                                    Floatx4[i] = binRdr.ReadSingleBE();
                                    Ascii.Append(Floatx4[i]);
                                }
                                
                                Word1 = binRdr.ReadUInt16BE();
                                Ascii.Append(Word1);
                                
                                Word2 = binRdr.ReadUInt16BE();
                                Ascii.Append(Word2);
                            }
                        }
                        break;
                    case 24:
                        // bytMessage is declared in the case 25 section, but its scope is the
                        // whole switch block, so this section assigns it without redeclaring it.
                        bytMessage = BinaryMessage.Strip(rxByteArray);

                        using (Stream stmMemory = new MemoryStream(bytMessage))
                        {
                            using (BinaryReader binRdr = new BinaryReader(stmMemory))
                            {
                                for (int i = 0; i < Floatx4.Length; i++)
                                {
                                    Floatx4[i] = binRdr.ReadSingleBE();
                                    Ascii.Append(Floatx4[i]);
                                }

                                Word1 = binRdr.ReadUInt16BE();
                                Ascii.Append(Word1);

                                // In the 24-length variant Word2 is a single byte widened to
                                // UInt16, so it ranges from 0 to 255 and the payload needs only 19
                                // bytes.
                                Word2 = binRdr.ReadByte();
                                Ascii.Append(Word2);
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
                return Ascii.Count;
            }
        }
    }
}
