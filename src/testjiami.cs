/*
 * Turns a Base64 DES ciphertext back into a UTF-16 string.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.IO;
using System.Text;

public class testjiami : MonoBehaviour
{
    /// <summary>
    /// Its UTF-16 bytes act as the DES key and as the IV.
    /// </summary>
    private static string encryptKey = "KEY0";

    public static string Decrypt(string str)
    {
        // Instance encryption object
        DESCryptoServiceProvider cryptoObject = new DESCryptoServiceProvider();

        // Convert key byte array
        byte[] byteKey = Encoding.Unicode.GetBytes(encryptKey);

        // Convert Base64 input string to byte array
        byte[] inputByteArray = System.Convert.FromBase64String(str);

        MemoryStream ms = new MemoryStream();

        // In write mode, plaintext from the decryptor goes into ms as ciphertext is written.
        CryptoStream cs = new CryptoStream(ms, cryptoObject.CreateDecryptor(byteKey, byteKey), CryptoStreamMode.Write);

        cs.Write(inputByteArray, 0, inputByteArray.Length);
        // Decrypts the last block and removes padding; without it, ms would lack the final bytes.
        cs.FlushFinalBlock();
        return Encoding.Unicode.GetString(ms.ToArray());
    }
}
