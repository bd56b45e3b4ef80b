/*
 * Scrambles text by XORing its code page 1251 bytes with the device's unique identifier written
 * twice, then decodes the bytes back with that code page, so the key differs per device.
 */
using UnityEngine;

namespace Assets.Scripts.DataModule
{
    public static class Saver
    {
        public static string CodeTextAlgoritm(string message)
        {
            string uniqID = SystemInfo.deviceUniqueIdentifier;
            byte[] MessageByte = System.Text.Encoding.GetEncoding(1251).GetBytes(message);
            byte[] UniqIDByte = System.Text.Encoding.GetEncoding(1251).GetBytes(uniqID + uniqID);
            // Key bytes are walked from the end backward, and k wraps to the last index once it
            // reaches 0.
            int k = UniqIDByte.Length - 1;
            for (int i = 0; i < MessageByte.Length; i++)
            {
                MessageByte[i] = System.Convert.ToByte(MessageByte[i]
                    ^ UniqIDByte[k--]);
                if (k == 0)
                { k = UniqIDByte.Length - 1; }
            }
            return System.Text.Encoding.GetEncoding(1251).GetString(MessageByte);
        }
    }
}
