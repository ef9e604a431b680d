/*
 * Internal contract: load or overwrite the state in a numbered slot, both reporting to an
 * OnStateLoadedListener.
 */
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.Native {
    internal interface AppStateClient {
        void LoadState (int slot, OnStateLoadedListener listener) ;
        void UpdateState (int slot, byte[] data, OnStateLoadedListener listener) ;
    }
} // namespace GooglePlayGames.Native
