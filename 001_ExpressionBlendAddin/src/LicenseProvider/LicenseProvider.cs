/*
 * Derives a product key deterministically from a registration name and product code, and validates
 * a key by regenerating it and comparing. BitStreamReader supplies the hash bits most significant
 * first.
 */
using System.Security.Cryptography;
using System.Text;

namespace LicenseProvider
{
  // Decodes a bit stream
  class BitStreamReader
  {
    private byte[] data = null;
    int position = 0;
    int currentBits = 0;
    int currentBitsCount = 0;

    public BitStreamReader(byte[] data)
    {
      this.data = data;
    }

    /// <summary>
    /// Returns the next count bits as an integer, most significant first, moving across byte
    /// boundaries as needed; reading past the array end throws. Example: from byte 0xB4, reading 3
    /// bits gives binary 101 = 5.
    /// </summary>
    public int ReadBits(int count)
    {
      int result = 0;

      while (count != 0)
      {
        if (currentBitsCount == 0)
        {
          currentBits = data[position++];
          currentBitsCount = 8;
        }

        // The mask picks the highest bit not yet consumed: 0x80 with 8 bits left, 0x01 with 1
        // left.
        int mask = 0x80 >> (8 - currentBitsCount);
        int bit = (currentBits & mask) >> (currentBitsCount - 1);
        result = (result << 1) | bit;

        count--;
        currentBitsCount--;
      }

      return result;
    }
  }

  class LicenseProvider
  {
    private const int LicenseKeyLength = 29;
    private static readonly string LicenseKeyAlphabet = "2345689ABCDEFGHKLMNPRSTXYZ";

    public static string GenerateLicenseKey(string registrationName, string productCode)
    {
      string srcString = registrationName + productCode;

      // Calculate SHA1 hash
      byte[] buffer = Encoding.UTF8.GetBytes(srcString);

      SHA1 sha1 = new SHA1CryptoServiceProvider();
      byte[] hash = sha1.ComputeHash(buffer);

      // Read 5-bit chunks from the hash, and convert them to valid key alphabet chars
      string licenseKey = "";
      BitStreamReader reader = new BitStreamReader(hash);
      // 25 characters are produced, so 125 of the hash's 160 bits are read. Values 0–31 taken
      // modulo the 26-letter alphabet fold 26–31 onto its first six letters.
      for (int i = 0; i < LicenseKeyLength - 4; i++)
      {
        int index = reader.ReadBits(5) % LicenseKeyAlphabet.Length;
        char c = LicenseKeyAlphabet[index];
        licenseKey += c;

        // Insert dash after ever 5th char, unless the last one
        if ((i + 1) % 5 == 0 && i != LicenseKeyLength - 5)
        {
          licenseKey += "-";
        }
      }

      // Return license key
      return licenseKey;
    }

    public static bool IsValidLicenseKey(string licenseKey, string registrationName, string productCode)
    {
      string generatedKey = GenerateLicenseKey(registrationName, productCode);
      // The comparison is exact and case-sensitive, so a key must match its dashes and letter
      // case.
      return licenseKey == generatedKey;
    }
  }
}
