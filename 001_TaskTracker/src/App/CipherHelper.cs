using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace App
{
    ///<summary>
    /// Encrypts and decrypts data block by block with a cipher engine.
    ///</summary>
    class CipherHelper
    {
        private CipherEngine engine;

        ///<summary>
        /// Gets the name of the algorithm.
        ///</summary>
        internal string AlgorithmName
        {
            get
            {
                return "MD5";
            }
        }

        ///<summary>
        /// Initializes this instance.
        ///</summary>
        ///<param name="forEncryption"> 
        /// Specifies whether to initialize to encrypt (true) or to decrypt (false). 
        ///</param>
        ///<param name="parameters"> 
        /// Specifies the key parameters to use when initializing the engine.
        ///</param>
        internal void Initialize(bool forEncryption, CipherDirection parameters) {
            if (this.engine == null) {
                this.engine = new CipherEngine();
            }
            this.engine.Initialize(forEncryption, parameters);
        }

        ///<summary>
        /// Gets the size (in bytes) of the blocks of data that are processed.
        ///</summary>
        internal int GetBlockSize() {
            return this.engine.GetBlockSize();
        }

        ///<summary>
        /// Gets the size reported by the engine for each block.
        ///</summary>
        internal int GetTagSize() {
            return this.engine.GetTagSize();
        }

        ///<summary>
        /// Gets the result of transforming the specified data.
        ///</summary>
        ///<param name="data"> Specifies the data to transform. </param>
        ///<param name="offset"> Specifies the index in the data to start at. </param>
        ///<param name="length"> Specifies the number of bytes to transform. </param>
        ///<returns> Returns the transformed data. </returns>
        internal byte[] Transform(byte[] data, int offset, int length) {
            if (this.engine == null) {
                throw new InvalidOperationException("The encrypter has not been initialized.");
            }
            return this.engine.FinishOutput(this.engine.Transform(this.engine.PrepareInput(data, offset, length)));
        }

        ///<summary>
        /// Gets a new sequence created from the specified number of random bytes.
        ///</summary>
        ///<param name="size"> Specifies the number of random bytes to use. </param>
        ///<returns> Returns the newly generated sequence. </returns>
        internal static CipherSequence CreateGenerator(int size) {
            CipherInitializer initializer = new CipherInitializer();
            initializer.Initialize(new RandomBufferSource(new RNGCryptoServiceProvider(), size));
            CipherSequence sequence = initializer.GenerateSequence();
            return sequence;
        }

        ///<summary>
        /// Encrypts the specified data using the specified key.
        ///</summary>
        ///<param name="data"> Specifies the data to encrypt. </param>
        ///<param name="key"> Specifies the key to use when encrypting the data. </param>
        ///<returns> Returns the encrypted data. </returns>
        internal static byte[] EncryptBlocks(byte[] data, byte[] key) {
            CipherHelper cipher = new CipherHelper();
            int keyType = (int)key[0];
            CipherDirection parameters;
            if ((keyType == 0)) {
                parameters = KeyBlob.ParseBlobFields(key);
            }
            else {
                parameters = RsaPrivateKeyBlob.ParseBlobFields(key);
            }
            cipher.Initialize(true, parameters);
            int blockSize = cipher.GetBlockSize();
            ArrayList output = new ArrayList();
            for (int offset = 0; (offset < data.Length); offset = (offset + blockSize)) {
                int count = Math.Min(blockSize, (data.Length - offset));
                output.AddRange(cipher.Transform(data, offset, count));
            }
            return ((byte[])(output.ToArray(typeof(byte))));
        }
        ///<summary>
        /// Decrypts the specified data using the specified key.
        ///</summary>
        ///<param name="data"> Specifies the data to decrypt. </param>
        ///<param name="key"> Specifies the key to use when decrypting the data. </param>
        ///<returns> Returns the decrypted data. </returns>
        internal static byte[] DecryptBlocks(byte[] data, byte[] key) {
            CipherHelper cipher = new CipherHelper();
            int keyType = (int)key[0];
            CipherDirection parameters;
            if ((keyType == 0)) {
                parameters = KeyBlob.ParseBlobFields(key);
            }
            else {
                parameters = RsaPrivateKeyBlob.ParseBlobFields(key);
            }
            cipher.Initialize(false, parameters);
            int blockSize = cipher.GetBlockSize();
            ArrayList output = new ArrayList();
            for (int offset = 0; (offset < data.Length); offset = (offset + blockSize)) {
                int count = Math.Min(blockSize, (data.Length - offset));
                output.AddRange(cipher.Transform(data, offset, count));
            }
            return ((byte[])(output.ToArray(typeof(byte))));
        }
    }
}
