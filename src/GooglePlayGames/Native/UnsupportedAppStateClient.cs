/*
 * Stands in for the saved-state client where the platform lacks support: it is built with one
 * message, and every load or update request fails with a NotSupportedException that carries that
 * message.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.Native
{
    /// <summary>
    /// App state client used when calling app state related API
    /// on a non-supported platform. This client will throw 
    /// <see cref="NotSupportedException" /> for all operations.
    /// </summary>
    internal class UnsupportedAppStateClient : AppStateClient
    {
        /// <summary>
        /// Message provided when <see cref="NotSupportedException" /> is thrown.
        /// </summary>
        private readonly string mMessage;

        internal UnsupportedAppStateClient(string message)
        {
            // The message is fixed at construction and shared by every exception this instance
            // throws.
            mMessage = Misc.CheckNotNull(message);
        }

        /// <summary>
        /// Always throws <see cref="NotSupportedException" />
        /// </summary>
        public void LoadState(int slot, OnStateLoadedListener listener)
        {
            // The listener is never called, so callers learn of the failure only from the
            // exception.
            throw new NotSupportedException(mMessage);
        }

        /// <summary>
        /// Always throws <see cref="NotSupportedException" />
        /// </summary>
        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
        {
            throw new NotSupportedException(mMessage);
        }
    }
}
