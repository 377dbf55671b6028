// Stand-in for the maker's licence library (namespace BRIVIMEX.ES.SWAT.License), which is not
// rebuilt here. It always refuses: Cipher returns no licence data, TrialLicense accepts no line.
// Hash is a real one-way hash of its input as text, with no key.
using System.Security.Cryptography;
using System.Text;

namespace BRIVIMEX.ES.SWAT.License
{
    /// <summary>Kinds of function a licence can allow.</summary>
    public enum FuncType
    {
        LicenseCounter,
    }

    /// <summary>One-way hash of a text, as upper-case hexadecimal (64 file-name-safe characters).</summary>
    public static class Hash
    {
        public static string GenerateString(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                StringBuilder sb = new StringBuilder();
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? string.Empty)))
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }
    }

    /// <summary>Decrypts a licence file. The stand-in has no key, so it returns no licence data.</summary>
    public class Cipher
    {
        public string Decrypt(byte[] data)
        {
            return string.Empty;
        }
    }

    /// <summary>Judges the two lines of a trial licence. The stand-in accepts none.</summary>
    public class TrialLicense
    {
        public bool IsFrmLicensed(string line)
        {
            return false;
        }

        public bool IsToLicensed(string line)
        {
            return false;
        }
    }
}
