// Stand-in for the maker's NGValidator assembly, which is not here. It gives an XML file an
// inline hash: AddSelfHash appends the SHA-256 of the file's bytes as a last XML comment, and
// CheckValidity recomputes it over the bytes before that comment.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NGValidator
{
    public static class Validator
    {
        private const string HashStart = "<!--SHA256:";
        private const string HashEnd = "-->";

        /// <summary>
        /// Appends a new line and the hash comment to the saved file.
        /// </summary>
        public static void AddSelfHash(string filePath)
        {
            File.AppendAllText(filePath, "\n", Encoding.ASCII);
            byte[] content = File.ReadAllBytes(filePath);
            File.AppendAllText(filePath, HashStart + Hash(content, content.Length) + HashEnd, Encoding.ASCII);
        }

        /// <summary>
        /// True only when the file ends with a hash comment that matches the bytes before it.
        /// </summary>
        public static bool CheckValidity(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }
            byte[] content = File.ReadAllBytes(filePath);
            // Latin-1 maps each byte to one character, so positions in the text are byte offsets.
            string text = Encoding.GetEncoding(28591).GetString(content);
            int start = text.LastIndexOf(HashStart, StringComparison.Ordinal);
            if (start < 0 || !text.EndsWith(HashEnd, StringComparison.Ordinal))
            {
                return false;
            }
            string hash = text.Substring(start + HashStart.Length, text.Length - start - HashStart.Length - HashEnd.Length);
            return hash == Hash(content, start);
        }

        private static string Hash(byte[] content, int length)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(content, 0, length)).Replace("-", "");
            }
        }
    }
}
