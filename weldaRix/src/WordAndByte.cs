/*
 * Decodes one big-endian UInt16 and one byte when msgLength is 8, after stripping the header, and
 * records both values in Ascii.
 */
using System;
using System.IO;

namespace weldaRix
{
    public class WordAndByte
    {
        public AsciiString Ascii = new AsciiString();
        public UInt16 Wordx1;
        public byte Bytex1;

        /// <summary>
        /// Returns Ascii.Count. It grows by 2 after a full parse and by 1 if only the word could be
        /// read, and stays as it was for any other msgLength.
        /// </summary>
        public int ParseStream(byte[] rxByteArray, int msgLength)
        {
            try
            {
                switch (msgLength)
                {
                    case 8:
                        byte[] bytMessage = BinaryMessage.Strip(rxByteArray);

                        using (Stream stmMemory = new MemoryStream(bytMessage))
                        {
                            using (BinaryReader binRdr = new BinaryReader(stmMemory))
                            {
                                // The payload must hold at least these 3 bytes; any extra trailing
                                // bytes are ignored.
                                Wordx1 = binRdr.ReadUInt16BE();
                                Ascii.Append(Wordx1);
                                
                                Bytex1 = binRdr.ReadByte();
                                Ascii.Append(Bytex1);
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
