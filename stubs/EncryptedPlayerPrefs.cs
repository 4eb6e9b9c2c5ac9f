// Replacement for the outside EncryptedPlayerPrefs script, which can't be had here: own code over
// PlayerPrefs. Each value is stored AES-GCM encrypted under a key that is an HMAC-SHA256 of the plain
// key, both from .NET's library; a missing or altered entry reads as 0, as PlayerPrefs answers.
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
    private const int delkaNonce = 12, delkaTagu = 16;
    private static readonly byte[] tajemstvi = SHA256.HashData(Encoding.UTF8.GetBytes("EncryptedPlayerPrefs"));

    public static int GetInt(string key) =>
        int.TryParse(Nacti(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int hodnota) ? hodnota : 0;

    public static float GetFloat(string key) =>
        float.TryParse(Nacti(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float hodnota) ? hodnota : 0;

    public static void SetInt(string key, int value)
    {
        byte[] text = Encoding.UTF8.GetBytes(value.ToString(CultureInfo.InvariantCulture));
        byte[] zaznam = new byte[delkaNonce + delkaTagu + text.Length];
        Span<byte> nonce = zaznam.AsSpan(0, delkaNonce);
        RandomNumberGenerator.Fill(nonce);
        using (var aes = new AesGcm(tajemstvi, delkaTagu))
        {
            // The plain key is bound to the value, so an entry moved under another key fails too.
            aes.Encrypt(nonce, text, zaznam.AsSpan(delkaNonce + delkaTagu), zaznam.AsSpan(delkaNonce, delkaTagu), Encoding.UTF8.GetBytes(key));
        }
        PlayerPrefs.SetString(SkrytyKlic(key), Convert.ToBase64String(zaznam));
    }

    private static string SkrytyKlic(string key) => Convert.ToHexString(HMACSHA256.HashData(tajemstvi, Encoding.UTF8.GetBytes(key)));

    private static string Nacti(string key)
    {
        try
        {
            byte[] zaznam = Convert.FromBase64String(PlayerPrefs.GetString(SkrytyKlic(key)));
            if (zaznam.Length < delkaNonce + delkaTagu) return null;
            byte[] text = new byte[zaznam.Length - delkaNonce - delkaTagu];
            using (var aes = new AesGcm(tajemstvi, delkaTagu))
            {
                aes.Decrypt(zaznam.AsSpan(0, delkaNonce), zaznam.AsSpan(delkaNonce + delkaTagu), zaznam.AsSpan(delkaNonce, delkaTagu), text, Encoding.UTF8.GetBytes(key));
            }
            return Encoding.UTF8.GetString(text);
        }
        catch (Exception e) when (e is FormatException || e is CryptographicException)
        {
            return null;
        }
    }
}
