/*
 * Drops the leading DATA_DEFS.MSG_HEADER bytes of a received frame and returns the rest as a new
 * array, which each ParseStream method then reads.
 */
using System;

namespace weldaRix
{
    internal static class BinaryMessage
    {
        public static byte[] Strip(byte[] bytSource)
        {
            byte[] bytMessage = new byte[bytSource.Length - DATA_DEFS.MSG_HEADER];

            try
            {
                Buffer.BlockCopy(bytSource, DATA_DEFS.MSG_HEADER, bytMessage, 0, bytMessage.Length);
                return bytMessage;
            }
            catch (Exception ex)
            {
                return bytMessage;
            }
        }
    }
}
