// Stand-in for the converter's hidden string table. The program hides its strings behind numbers;
// this stand-in decodes none of them and gives every number the same placeholder: its digits.
internal static class StringTable
{
    public static string GetString(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}
