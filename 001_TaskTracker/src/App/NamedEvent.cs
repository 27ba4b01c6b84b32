using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace App
{
    ///<summary>
    /// Represents a waitable semaphore encapsulated by a waithandle.
    ///</summary>
    class NamedEvent : WaitHandle {

        ///<summary>
        /// Creates an unnamed semaphore with the specified initial and maximum count.
        ///</summary>
        ///<param name="initialCount"> 
        /// Specifies the initial number of requests for the semaphore that can be 
        /// satisfied concurrently. 
        ///</param>
        ///<param name="maximumCount"> 
        /// Specifies the maximum number of requests for the semaphore that can be 
        /// satisfied concurrently.
        ///</param>
        internal NamedEvent(int initialCount, int maximumCount) : 
                this(initialCount, maximumCount, null)
        {
        }

        ///<summary>
        /// Creates a semaphore with the specified initial count, maximum count and name.
        ///</summary>
        ///<param name="initialCount"> 
        /// Specifies the initial number of requests for the semaphore that can be 
        /// satisfied concurrently. 
        ///</param>
        ///<param name="maximumCount"> 
        /// Specifies the maximum number of requests for the semaphore that can be 
        /// satisfied concurrently.
        ///</param>
        ///<param name="name"> 
        /// Specifies the name of the semaphore, or null for an unnamed semaphore.
        ///</param>
        internal NamedEvent(int initialCount, int maximumCount, string name) {
            IntPtr handle = NativeMethods.CreateSemaphore(IntPtr.Zero, initialCount, maximumCount, name);
            base.Handle = handle;
        }

        ///<summary>
        /// Creates a semaphore with the specified initial count, maximum count and name, and
        /// reports whether a new semaphore was created.
        ///</summary>
        ///<param name="initialCount"> 
        /// Specifies the initial number of requests for the semaphore that can be 
        /// satisfied concurrently.
        ///</param>
        ///<param name="maximumCount">
        /// Specifies the maximum number of requests for the semaphore that can be
        /// satisfied concurrently.
        ///</param>
        ///<param name="name">
        /// Specifies the name of the semaphore, or null for an unnamed semaphore.
        ///</param>
        ///<param name="createdNew">
        /// Receives whether the system created the named semaphore or opened an existing one. 
        ///</param>
        internal NamedEvent(int initialCount, int maximumCount, string name, out bool createdNew) {
            IntPtr handle = NativeMethods.CreateSemaphore(IntPtr.Zero, initialCount, maximumCount, name);
            int lastError = Marshal.GetLastWin32Error();
            createdNew = (lastError != 183);
            base.Handle = handle;
        }

        ///<summary>
        /// Releases one count on the semaphore and returns the semaphore's previous count.
        ///</summary>
        ///<returns> Returns the previous count. </returns>
        internal int Release() {
            return this.Release(1);
        }

        ///<summary>
        /// Releases the specified number of counts on the semaphore and returns the 
        /// semaphore's previous count.
        ///</summary>
        ///<param name="releaseCount"> Specifies the number of counts to release. </param>
        ///<returns> Returns the previous count. </returns>
        internal int Release(int releaseCount) {
            int previousCount;
            if (!NativeMethods.ReleaseSemaphore(base.Handle, releaseCount, out previousCount)) {
                throw new Exception();
            }
            return previousCount;
        }
    }
}
