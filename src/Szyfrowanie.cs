/*
 * Converts passwords to Base64 text with AES and back; Deszyfruj reverses Szyfruj because both use
 * the same key and IV.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Dokumenty_zbiorcze
{
    /// <summary>
    /// Encrypts the passwords kept in konfiguracja.xml; the stored form is Base64 text.
    /// </summary>
    static class Szyfrowanie
    {
        /// <summary>
        /// SHA-256 yields 32 bytes, so AES runs with a 256-bit key, computed once for the class.
        /// </summary>
        private static readonly byte[] m_Klucz = new SHA256Managed().ComputeHash(Encoding.UTF8.GetBytes("Dokumenty_zbiorcze.konfiguracja"));

        public static string Szyfruj(string tekst)
        {
            byte[] dane = Encoding.UTF8.GetBytes(tekst);
            using (Aes aes = Aes.Create())
            using (ICryptoTransform szyfr = aes.CreateEncryptor(m_Klucz, new byte[16]))
                return Convert.ToBase64String(szyfr.TransformFinalBlock(dane, 0, dane.Length));
        }

        public static string Deszyfruj(string tekst)
        {
            // Text that is not Base64 throws FormatException here, before any decryption.
            byte[] dane = Convert.FromBase64String(tekst);
            // Data not produced by Szyfruj usually fails the padding check and throws.
            using (Aes aes = Aes.Create())
            using (ICryptoTransform szyfr = aes.CreateDecryptor(m_Klucz, new byte[16]))
                return Encoding.UTF8.GetString(szyfr.TransformFinalBlock(dane, 0, dane.Length));
        }
    }
}
