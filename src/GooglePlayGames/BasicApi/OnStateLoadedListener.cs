namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Listener for the results of loading and saving a state slot.
    /// </summary>
    public interface OnStateLoadedListener
    {
        /// <summary>
        /// Called once a state was loaded.
        /// </summary>
        /// <param name="success">successful or not.</param>
        /// <param name="slot">Slot.</param>
        /// <param name="data">Data.</param>
        void OnStateLoaded(bool success, int slot, byte[] data);

        /// <summary>
        /// Called when the local data conflicts with the server data.
        /// </summary>
        /// <param name="slot">The slot being saved or loaded.</param>
        /// <param name="localData">is the data that the game attempted to save.</param>
        /// <param name="serverData">is the data that was most recently submitted to the cloud backend / or local cache.</param>
        byte[] OnStateConflict(int slot, byte[] localData, byte[] serverData);

        /// <summary>
        /// Called once a state was saved.
        /// </summary>
        /// <param name="success">Success or failure</param>
        /// <param name="slot">Slot.</param>
        void OnStateSaved(bool success, int slot);
    }
}
