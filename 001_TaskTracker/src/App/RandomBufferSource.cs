/*
 * Pairs a cryptographic random number generator with a positive count, both checked once in the
 * constructor and then exposed read-only as Generator and ByteCount.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Cryptography;
using DataAccess;
using App;
using LogWriter;

namespace App
{
    /// <summary>
    /// Holds a random number generator and the number of bytes to take from it
    /// </summary>
    internal class RandomBufferSource
    {

        private RNGCryptoServiceProvider _rng;
        private int _lpkKeyIndex;
        internal RandomBufferSource(RNGCryptoServiceProvider rng, int LpkKeyIndex)
        {
            // A null generator is rejected here, at construction, rather than when Generator is
            // first used.
            if (rng == null)
                throw new ArgumentNullException(Dll.TEST1);

            // Zero or negative counts are rejected, so ByteCount is at least 1.
            if (LpkKeyIndex < 1)
                throw new ArgumentException(Dll.TEST2, Dll.TEST3);

            _rng = rng;
            _lpkKeyIndex = LpkKeyIndex;
        }
        internal RNGCryptoServiceProvider Generator
        {
            get { return _rng; }
        }

        /// <summary>
        /// Returns the value passed in as LpkKeyIndex.
        /// </summary>
        internal int ByteCount
        {
            get { return _lpkKeyIndex; }
        }

    }

}
