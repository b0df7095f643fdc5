// Stand-in for the program's hidden texts: the real table is not part of this source, so each
// number comes back as its own invariant text and nothing is decoded.
using System.Globalization;

public static class StringResources
{
    public static string DecodeString(int number)
    {
        return number.ToString(CultureInfo.InvariantCulture);
    }
}
