using App;
using System.Security.Cryptography;

namespace App
{
    ///<summary>
    /// Represents a source of random bytes that also carries a number and a size.
    ///</summary>
    class SeededRandomSource : RandomBufferSource
    {
        private readonly BigNumber owner;
        private readonly int size;
        
        ///<summary>
        /// Creates a new instance of the SeededRandomSource class with the specified values.
        ///</summary>
        ///<param name="owner"> Specifies the number this source carries. </param>
        ///<param name="random"> 
        /// Specifies the RNGCryptoServiceProvider to use to obtain random bytes.
        ///</param>
        ///<param name="byteCount"> Specifies the number of random bytes. </param>
        ///<param name="size"> Specifies the size this source carries. </param>
        internal SeededRandomSource(BigNumber owner, RNGCryptoServiceProvider random, int byteCount, int size) : 
                base(random, byteCount)
        {
            this.owner = owner;
            this.size = size;
        }

        ///<summary>
        /// Gets the number this source carries.
        ///</summary>
        internal BigNumber Owner
        {
            get
            {
                return this.owner;
            }
        }

        ///<summary>
        /// Gets the size this source carries.
        ///</summary>
        internal int Size
        {
            get
            {
                return this.size;
            }
        }
    }
}
