/*
 * Holds the parts of an RSA private key as BigNumber values and converts them between byte
 * layouts. DecodeFromOffset reads a PRIVATEKEYBLOB-style buffer with a little-endian header and
 * parts stored least significant byte first. ExportFullBlob writes all eight parts after a 3-byte
 * header, and ParseBlobFields reads that layout back. ExportPublicBlob writes only the modulus and
 * public exponent. The writers and ParseBlobFields rely on KeyBlob.WritePart and ReadPart
 * advancing a shared offset, so the order of those calls fixes the layout.
 */
using System;
using System.Security.Cryptography;

namespace App
{
    /// <summary>
    /// Contains various encapsulated parameters of an RSA private key
    /// </summary>
    internal class RsaPrivateKeyBlob : KeyBlob
    {
        /// <summary>
        /// The six components besides modulus and public exponent, which live in KeyBlob; readonly,
        /// so they are set only by the constructor.
        /// </summary>
        private readonly BigNumber m_pPrime1;
        private readonly BigNumber m_pPrime2;
        private readonly BigNumber m_pExponent1;
        private readonly BigNumber m_pExponent2;
        private readonly BigNumber m_pCoefficient;
        private readonly BigNumber m_pPrivateExponent;

        /// <summary>
        /// Modulus and public exponent go to KeyBlob with true as the first argument; the other six
        /// are stored as given, with no null or consistency checks.
        /// </summary>
        internal RsaPrivateKeyBlob(BigNumber pModulus, BigNumber pPrime1, BigNumber pPublicExponent, BigNumber pPrime2, BigNumber pExponent1, BigNumber pExponent2, BigNumber pCoefficient, BigNumber pPrivateExponent) : base(true, pModulus, pPublicExponent)
        {
            m_pPrime1 = pPrime1;
            m_pPrime2 = pPrime2;
            m_pExponent1 = pExponent1;
            m_pExponent2 = pExponent2;
            m_pCoefficient = pCoefficient;
            m_pPrivateExponent = pPrivateExponent;
        }

        /// <summary>
        /// Serialize this instance to a blob
        /// </summary>
        /// <returns></returns>
        internal byte[] ExportFullBlob()
        {
            // Every part is converted first so the total buffer size is known before anything is
            // written.
            var pModulus = Modulus.ToByteArray();
            var pPublicExponent = PublicExponent.ToByteArray();
            var pPrime1 = m_pPrime1.ToByteArray();
            var pPrime2 = m_pPrime2.ToByteArray();
            var pExponent1 = m_pExponent1.ToByteArray();
            var pExponent2 = m_pExponent2.ToByteArray();
            var pCoefficient = m_pCoefficient.ToByteArray();
            var pPrivateExponent = m_pPrivateExponent.ToByteArray();

            // 19 is the 3-byte header plus 16 bytes, two per part, beyond the part bytes
            // themselves.
            var pSresult = new byte[19 + pModulus.Length + pPublicExponent.Length + pPrime1.Length + pPrime2.Length + pExponent1.Length + pExponent2.Length + pCoefficient.Length + pPrivateExponent.Length];
            // Byte 0 is 1 here and 0 in ExportPublicBlob; bytes 1 and 2 hold a 16-bit value from
            // BitConverter, so their byte order follows the machine's.
            pSresult[0] = 1;
            BitConverter.GetBytes((short)m_pExponent1.Version).CopyTo(pSresult, 1);

            var offset = 3;
            offset = KeyBlob.WritePart(pModulus, pSresult, offset);
            offset = KeyBlob.WritePart(pPublicExponent, pSresult, offset);
            offset = KeyBlob.WritePart(pPrime1, pSresult, offset);
            offset = KeyBlob.WritePart(pPrime2, pSresult, offset);
            offset = KeyBlob.WritePart(pExponent1, pSresult, offset);
            offset = KeyBlob.WritePart(pExponent2, pSresult, offset);
            offset = KeyBlob.WritePart(pCoefficient, pSresult, offset);
            offset = KeyBlob.WritePart(pPrivateExponent, pSresult, offset);

            return pSresult;
        }

        /// <summary>
        /// Serialize the public part of this instance to a blob
        /// </summary>
        /// <returns></returns>
        internal byte[] ExportPublicBlob()
        {
            var pModulus = Modulus.ToByteArray();
            var pPublicExponent = PublicExponent.ToByteArray();

            // 7 is the same 3-byte header plus two bytes for each of the two parts.
            var pSresult = new byte[pModulus.Length + pPublicExponent.Length + 7];
            pSresult[0] = 0;
            BitConverter.GetBytes((short)m_pExponent1.Version).CopyTo(pSresult, 1);

            var offset = 3;
            offset = KeyBlob.WritePart(pModulus, pSresult, offset);
            offset = KeyBlob.WritePart(pPublicExponent, pSresult, offset);

            return pSresult;
        }

        /// <summary>
        /// Read an instance back from a blob written by <see cref="ExportFullBlob"/>
        /// </summary>
        internal static RsaPrivateKeyBlob ParseBlobFields(byte[] InputKey)
        {
            // Skips the 3-byte header; its marker and version bytes are not checked here.
            var offset = 3;
            var pPart1 = KeyBlob.ReadPart(InputKey, ref offset);
            var pPart2 = KeyBlob.ReadPart(InputKey, ref offset);
            var pPart3 = KeyBlob.ReadPart(InputKey, ref offset);
            var pPart4 = KeyBlob.ReadPart(InputKey, ref offset);
            var pPart5 = KeyBlob.ReadPart(InputKey, ref offset);
            var pPart6 = KeyBlob.ReadPart(InputKey, ref offset);
            var pPart7 = KeyBlob.ReadPart(InputKey, ref offset);
            var pPart8 = KeyBlob.ReadPart(InputKey, ref offset);

            return new RsaPrivateKeyBlob(new BigNumber(1, pPart1), new BigNumber(1, pPart2), new BigNumber(1, pPart3), new BigNumber(1, pPart4), new BigNumber(1, pPart5), new BigNumber(1, pPart6), new BigNumber(1, pPart7), new BigNumber(1, pPart8));
        }

        /// <summary>
        /// Little-endian: the byte at offset is least significant, so bytes 00 04 00 00 give 1024.
        /// </summary>
        private static int ReadInt32(byte[] Data, int offset)
        {
            return Data[offset + 3] << 24 | Data[offset + 2] << 16 | Data[offset + 1] << 8 | Data[offset];
        }

        /// <summary>
        /// Unsigned variant, so the four-byte magic value compares without a sign bit getting in
        /// the way.
        /// </summary>
        private static uint ReadUInt32(byte[] Data, int offset)
        {
            return (uint)Data[offset + 3] << 24 | (uint)Data[offset + 2] << 16 | (uint)Data[offset + 1] << 8 | Data[offset];
        }

        /// <summary>
        /// Copies length bytes from position and reverses them so the value is most significant
        /// first, then advances position past them; a range beyond Data throws.
        /// </summary>
        private static byte[] ReadReversed(byte[] Data, ref int position, int length)
        {
            var pPart = new byte[length];
            Buffer.BlockCopy(Data, position, pPart, 0, length);
            Array.Reverse(pPart);
            position += length;
            return pPart;
        }

        /// <summary>
        /// Read a private key blob (PRIVATEKEYBLOB, "RSA2") starting at the given offset
        /// </summary>
        internal static RsaPrivateKeyBlob DecodeFromOffset(byte[] InputKey, int offset)
        {
            if (InputKey == null)
                throw new ArgumentNullException(StringTable.Get(95030));

            // Only the first header byte is guaranteed here; shorter input fails on indexing below
            // and is wrapped by the catch.
            if (offset >= InputKey.Length)
                throw new ArgumentException(StringTable.Get(95039));

            try
            {
                // Checks the first four header bytes and the four-byte magic at offset+8; bytes 4
                // to 7 are not read.
                if (InputKey[offset] != 7 || InputKey[offset + 1] != 2 || InputKey[offset + 2] != 0 || InputKey[offset + 3] != 0 || ReadUInt32(InputKey, offset + 8) != 0x32415352u)
                    throw new CryptographicException(StringTable.Get(95076));

                var bitLength = ReadInt32(InputKey, offset + 12);

                // The public exponent is a fixed 4 bytes, reversed like the other parts.
                var pPublicExponent = new byte[4];
                Buffer.BlockCopy(InputKey, offset + 16, pPublicExponent, 0, 4);
                Array.Reverse(pPublicExponent);

                var position = offset + 20;
                // Example: bitLength 1024 gives byteLength 128 and halfLength 64, so the parts
                // take 128 + 5×64 + 128 = 576 bytes after offset+20; remainders are dropped by the
                // shifts.
                var byteLength = bitLength >> 3;
                var halfLength = byteLength >> 1;

                var pModulus = ReadReversed(InputKey, ref position, byteLength);
                var pPrime1 = ReadReversed(InputKey, ref position, halfLength);
                var pPrime2 = ReadReversed(InputKey, ref position, halfLength);
                var pExponent1 = ReadReversed(InputKey, ref position, halfLength);
                var pExponent2 = ReadReversed(InputKey, ref position, halfLength);
                var pCoefficient = ReadReversed(InputKey, ref position, halfLength);

                // Unlike the parts above, this one is copied only if fully present; otherwise the
                // array is left as allocated and no error is raised.
                var pPrivateExponent = new byte[byteLength];
                if (position + byteLength <= InputKey.Length)
                {
                    Buffer.BlockCopy(InputKey, position, pPrivateExponent, 0, byteLength);
                    Array.Reverse(pPrivateExponent);
                }

                return new RsaPrivateKeyBlob(new BigNumber(1, pModulus), new BigNumber(1, pPublicExponent), new BigNumber(1, pPrivateExponent), new BigNumber(1, pPrime1), new BigNumber(1, pPrime2), new BigNumber(1, pExponent1), new BigNumber(1, pExponent2), new BigNumber(1, pCoefficient));
            }
            catch (Exception ex)
            {
                // Every failure in the block, including the header check's own exception, is
                // rethrown as a new CryptographicException with the original as inner exception.
                throw new CryptographicException(StringTable.Get(95115), ex);
            }
        }

        /// <summary>
        /// These getters return the instances the constructor received, not copies.
        /// </summary>
        internal BigNumber Prime1
        {
            get { return m_pPrime1; }
        }

        internal BigNumber Prime2
        {
            get { return m_pPrime2; }
        }

        internal BigNumber Exponent1
        {
            get { return m_pExponent1; }
        }

        internal BigNumber Exponent2
        {
            get { return m_pExponent2; }
        }

        internal BigNumber Coefficient
        {
            get { return m_pCoefficient; }
        }

        internal BigNumber PrivateExponent
        {
            get { return m_pPrivateExponent; }
        }
    }
}
