namespace App
{
    ///<summary>
    /// Carries whether a cipher works in the encrypting or the decrypting direction.
    ///</summary>
    class DirectionSelector : CipherDirection
    {
        private readonly bool isEncrypt;

        internal DirectionSelector(bool isEncrypt)
        {
            this.isEncrypt = isEncrypt;
        }

        ///<summary>
        /// Gets whether the direction is encrypting.
        ///</summary>
        internal bool IsEncrypt
        {
            get
            {
                return this.isEncrypt;
            }
        }
    }
}
