/*
 * Extension methods that let a BinaryReader read fixed-length text and big-endian numbers,
 * throwing when the stream has too few bytes.
 */
using System;
using System.IO;
using System.Text;

namespace weldaRix
{
    public static class Helpers
    {
        /// <summary>
        /// Reverses the array in place and returns the same instance, so the caller's array is
        /// reordered as well.
        /// </summary>
        public static byte[] Reverse(this byte[] b)
        {
            Array.Reverse(b);
            return b;
        }

        public static string ReadString(this BinaryReader binRdr, int intLength)
        {
            byte[] bytData = ReadBytesRequired(binRdr, intLength);

            return Encoding.UTF8.GetString(bytData).TrimEnd('\0');
        }

        public static float ReadSingleBE(this BinaryReader binRdr)
        {
            // BitConverter reads in host order, so reversing the big-endian bytes suits
            // little-endian hosts. For example, 3F 80 00 00 becomes 00 00 80 3F and yields 1.0f.
            return BitConverter.ToSingle(ReadBytesRequired(binRdr, 4).Reverse(), 0);
        }

        public static ushort ReadUInt16BE(this BinaryReader binRdr)
        {
            return BitConverter.ToUInt16(ReadBytesRequired(binRdr, 2).Reverse(), 0);
        }

        public static short ReadInt16BE(this BinaryReader binRdr)
        {
            return BitConverter.ToInt16(ReadBytesRequired(binRdr, 2).Reverse(), 0);
        }

        public static uint ReadUInt32BE(this BinaryReader binRdr)
        {
            return BitConverter.ToUInt32(ReadBytesRequired(binRdr, 4).Reverse(), 0);
        }

        public static int ReadInt32BE(this BinaryReader binRdr)
        {
            return BitConverter.ToInt32(ReadBytesRequired(binRdr, 4).Reverse(), 0);
        }

        public static byte[] ReadBytesRequired(this BinaryReader binRdr, int byteCount)
        {
            byte[] result = binRdr.ReadBytes(byteCount);

            // BinaryReader.ReadBytes returns a shorter array at end of stream instead of throwing.
            // This check turns that into an exception, which the ParseStream catch blocks handle.
            if (result.Length != byteCount)
                throw new EndOfStreamException(string.Format("{0} bytes required from stream, but only {1} returned.", byteCount, result.Length));

            return result;
        }
    }
}
