using System.Security.Cryptography;
using System.Text;

/// <summary>
/// MD5 helper of the debug upload (MS_Upload_Debug signs its request with it).
/// </summary>
public class MS_Md5
{
    /// <summary>
    /// The 32-character lower-case hex MD5 of the string's UTF-8 bytes.
    /// </summary>
    public static string UserMd5_32(string str)
    {
        MD5 md5 = MD5.Create();
        byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            sb.Append(hash[i].ToString("x2"));
        }
        return sb.ToString();
    }
}
