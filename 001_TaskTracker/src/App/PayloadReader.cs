using System;
using TaskTracker;
using System.IO;
using System.Security.Cryptography;
using LogWriter;

namespace App
{
    ///<summary>
    /// Reads a payload from a stream and decrypts and decompresses it as its leading flag byte specifies.
    ///</summary>
    class PayloadReader
    {
        internal static byte[] ReadPayload(Stream source)
        {
            byte flags = ((byte)(source.ReadByte()));
            byte[] payload = new byte[(source.Length - 1)];
            int bytesRead = source.Read(payload, 0, payload.Length);
            if ((flags & 1) != 0)
            {
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] iv = new byte[8];
                Buffer.BlockCopy(payload, 0, iv, 0, 8);
                des.IV = iv;
                byte[] key = new byte[8];
                Buffer.BlockCopy(payload, 8, key, 0, 8);
                bool keyIsEmpty = true;
                foreach (byte keyByte in key) {
                    if ((keyByte != 0)) {
                        keyIsEmpty = false;
                        break;
                    }
                }
                if (keyIsEmpty) {
                    key = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();
                }
                des.Key = key;
                payload = des.CreateDecryptor().TransformFinalBlock(payload, 16, (payload.Length - 16));
            }
            if (((flags & 2) 
                        == 0)) {
                try {
                    MemoryStream compressedStream = new MemoryStream(payload);
                    System.IO.Compression.DeflateStream inflater = new System.IO.Compression.DeflateStream(compressedStream, System.IO.Compression.CompressionMode.Decompress);
                    MemoryStream outputStream = new MemoryStream(((int)(compressedStream.Length * 2)));
                    int bufferSize = 1000;
                    byte[] buffer = new byte[bufferSize];
                    int count;
                    do {
                        count = inflater.Read(buffer, 0, bufferSize);
                        if ((count > 0)) {
                            outputStream.Write(buffer, 0, count);
                        }
                    }
                    while ((count >= bufferSize));
                    payload = outputStream.ToArray();
                }
                catch (Exception) {
                }
            }
            return payload;
        }
    }
}
