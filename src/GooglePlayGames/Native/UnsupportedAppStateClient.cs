namespace GooglePlayGames.Native
{

    using System;
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.OurUtils;

    /// <summary>
    /// Unsupported app state client which throws <c>NotImplementedException</c> for all methods.
    /// Also returns a message indicating why.
    /// </summary>
    internal class UnsupportedAppStateClient : AppStateClient
    {
        private readonly string mMessage;

        internal UnsupportedAppStateClient(string message)
        {
            // Kept so every call can report why app state is unavailable.
            mMessage = Misc.CheckNotNull(message);
        }

        /// <summary>
        /// Every method throws, so the listener is never called.
        /// </summary>
        public void LoadState(int slot, OnStateLoadedListener listener)
        {
            throw new NotImplementedException(mMessage);
        }

        public void UpdateState(int slot, byte[] data, OnStateLoadedListener listener)
        {
            throw new NotImplementedException(mMessage);
        }
    }
}
