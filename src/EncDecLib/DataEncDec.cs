/*
 * Encrypts text or bytes with DES and returns either raw bytes or Base64 text, and reverses both
 * paths. String payloads pass through Shift_JIS encoding, while byte payloads are written raw.
 * Overloads that omit the key or IV fall back to the arrays from the two private helpers. Every
 * call builds its own provider and streams, so calls share no state. Text from EncryptToString is
 * read back by DecryptToString or DecryptToString2 with the same key and IV, and
 * EncryptToString(byte[]) pairs with DecryptToBinary.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace EncDecLib
{
    public class DataEncDec
    {
        /// <summary>
        /// Both helpers build a new 8-byte array on each call, so a caller that changes the
        /// returned array does not affect later calls.
        /// </summary>
        private static byte[] GetDefaultDesIV() { return new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 }; }
        private static byte[] GetDefaultDesKey() { return new byte[] { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF }; }

        /// <summary>
        /// The key and IV must each be 8 bytes, the sizes DES uses, or CreateEncryptor throws.
        /// </summary>
        public static byte[] EncryptToBinary(string _source, byte[] deskey, byte[] desIV)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
            System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms,
                des.CreateEncryptor(deskey, desIV),
                System.Security.Cryptography.CryptoStreamMode.Write);
            System.IO.StreamWriter sw = new System.IO.StreamWriter(cs, System.Text.Encoding.GetEncoding("Shift_JIS"));

            sw.Write(_source);
            // Closing the writer also closes the CryptoStream, which writes the final padded
            // block; the provider's default PKCS7 padding turns 5 encoded bytes into one 8-byte
            // block and 8 bytes into two. ToArray is called after Close because a closed
            // MemoryStream still returns its contents.
            sw.Close();
            cs.Close();
            ms.Close();
            byte[] encrypted = ms.ToArray();
            return encrypted;
        }

        public static string DecryptToString(byte[] crypt, byte[] deskey, byte[] desIV)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream(crypt);
            System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
            System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms,
                des.CreateDecryptor(deskey, desIV),
                System.Security.Cryptography.CryptoStreamMode.Read);

            System.IO.StreamReader sr = new System.IO.StreamReader(cs, System.Text.Encoding.GetEncoding("Shift_JIS"));
            string buff;
            // Only the text up to the first line break is returned; DecryptToString2 reads the
            // whole plaintext.
            buff = sr.ReadLine();
            sr.Close();
            cs.Close();
            return buff;
        }


        public static string DecryptToString2(string _crypt)
        {
            return DecryptToString2(_crypt, GetDefaultDesKey(), GetDefaultDesIV());
        }


        public static string DecryptToString2(string _crypt, byte[] _deskey, byte[] _desIV)
        {
            //暗号化されたデータをBase64から戻す
            byte[] btDecoded = System.Convert.FromBase64String(_crypt);
            string buff = DecryptToString2(btDecoded, _deskey, _desIV);
            return buff;

        }

        public static string DecryptToString2(byte[] crypt, byte[] deskey, byte[] desIV)
        {
            System.IO.MemoryStream ms = new System.IO.MemoryStream(crypt);
            System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
            System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms,
                des.CreateDecryptor(deskey, desIV),
                System.Security.Cryptography.CryptoStreamMode.Read);

            System.IO.StreamReader sr = new System.IO.StreamReader(cs, System.Text.Encoding.GetEncoding("Shift_JIS"));
            // Reading to the end keeps multi-line plaintext intact, and the CryptoStream strips
            // the padding before the text is decoded.
            string buff = sr.ReadToEnd();
            sr.Close();
            cs.Close();
            return buff;
        }
        public static string EncryptToString(string _source, byte[] _deskey, byte[] _desIV)
        {

            byte[] encrypted = EncryptToBinary(_source, _deskey, _desIV);
            // Base64 turns the binary ciphertext into text, so one 8-byte block becomes 12
            // characters.
            string buff = System.Convert.ToBase64String(encrypted);
            return buff;
        }
        public static string EncryptToString(string _source, byte[] _deskey)
        {
            return EncryptToString(_source, _deskey, GetDefaultDesIV());
        }

        public static string EncryptToString(string _source)
        {
            // Blank or whitespace-only input returns "" instead of ciphertext, and a null source
            // throws at Trim. The overloads that take a key make no such check.
            if (_source.Trim() == "")
                return "";
            else
                return EncryptToString(_source, GetDefaultDesKey(), GetDefaultDesIV());
        }

        public static string EncryptToString(byte[] _source)
        {
            byte[] deskey = GetDefaultDesKey();
            byte[] desIV = GetDefaultDesIV();
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
            System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms,
                des.CreateEncryptor(deskey, desIV),
                System.Security.Cryptography.CryptoStreamMode.Write);
            System.IO.BinaryWriter sw = new BinaryWriter(cs);

            // BinaryWriter.Write(byte[]) writes the bytes with no length prefix, so the ciphertext
            // holds only the payload plus padding, which is the form DecryptToBinary reads back.
            sw.Write(_source);
            sw.Close();
            cs.Close();
            ms.Close();
            byte[] encrypted = ms.ToArray();

            string buff = System.Convert.ToBase64String(encrypted);
            return buff;
        }

        public static string DecryptToString(string _crypt, byte[] _deskey, byte[] _desIV)
        {
            //暗号化されたデータをBase64から戻す
            byte[] btDecoded = System.Convert.FromBase64String(_crypt);
            string buff = DecryptToString(btDecoded, _deskey, _desIV);
            return buff;
        }
        public static string DecryptToString(string _crypt, byte[] _deskey)
        {
            return DecryptToString(_crypt, _deskey, GetDefaultDesIV());
        }

        public static string DecryptToString(string _crypt)
        {
            return DecryptToString(_crypt, GetDefaultDesKey(), GetDefaultDesIV());
        }


        public static byte[] DecryptToBinary(string crypt)
        {
            byte[] deskey = GetDefaultDesKey();
            byte[] desIV = GetDefaultDesIV();

            byte[] byte_crypt = Convert.FromBase64String(crypt);
            System.IO.MemoryStream ms = new System.IO.MemoryStream(byte_crypt);
            System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
            System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms,
                des.CreateDecryptor(deskey, desIV),
                System.Security.Cryptography.CryptoStreamMode.Read);

            System.IO.BinaryReader sr = new BinaryReader(cs);
            // The buffer is sized from the Base64 text length, which is larger than the decoded
            // data. For example, 16 ciphertext bytes are 24 characters, so the buffer has room for
            // 24 bytes, and readSize then trims the result to what was decrypted.
            byte[] output = new byte[crypt.Length];
            int readSize = sr.Read(output, 0, output.Length);
            byte[] buff = new byte[readSize];
            for (int i = 0; i < readSize; i++)
                buff[i] = output[i];
            sr.Close();
            cs.Close();
            return buff;
        }
    }
}
