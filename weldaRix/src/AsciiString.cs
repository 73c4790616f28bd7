/*
 * Collects values into a bracketed, space-separated line and counts them. After appending 1 and 2,
 * Value() returns "[ 1 2 ]" followed by a newline.
 */
using System;
using System.Linq;
using System.Text;

namespace weldaRix
{
    public class AsciiString
    {
        public int Count = 0;
        StringBuilder sbAscII = new StringBuilder("[");

        public void Append(Object objValue)
        {
            sbAscII.Append(" " + objValue.ToString());
            Count++;
        }

        public string Value()
        {
            if (sbAscII != null)
                return sbAscII.ToString() + " ]" + Environment.NewLine;
            else
                return string.Empty;
        }
    }
}
