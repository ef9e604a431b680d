/*
 * Saved-game client contract: a file is opened by name, with conflicts settled either by a fixed
 * strategy or through a callback that receives both versions and a resolver. Reading, committing
 * and deleting take metadata as obtained from opening, listing or the selection UI. Every member
 * except Delete reports its result through a callback carrying a status.
 */
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi.SavedGame
{
    /// <summary>
    /// Conflict handler: receives the resolver plus the two competing versions, each as metadata
    /// and its bytes.
    /// </summary>
    public delegate void ConflictCallback(
        IConflictResolver resolver,
        ISavedGameMetadata original,
        byte[] originalData,
        ISavedGameMetadata unmerged,
        byte[] unmergedData);

    /// <summary>
    /// Fixed rules for settling a conflict without a callback, passed to
    /// OpenWithAutomaticConflictResolution.
    /// </summary>
    public enum ConflictResolutionStrategy
    {
        UseLongestPlaytime = 0,
        UseOriginal = 1,
        UseUnmerged = 2
    }

    /// <summary>
    /// Passed to a ConflictCallback; ChooseMetadata takes the metadata the caller settles on.
    /// </summary>
    public interface IConflictResolver
    {
        void ChooseMetadata(ISavedGameMetadata chosenMetadata);
    }

    public interface ISavedGameClient
    {
        void OpenWithAutomaticConflictResolution(
            string filename,
            DataSource source,
            ConflictResolutionStrategy resolutionStrategy,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void OpenWithManualConflictResolution(
            string filename,
            DataSource source,
            bool prefetchDataOnConflict,
            ConflictCallback conflictCallback,
            Action<SavedGameRequestStatus, ISavedGameMetadata>
                completedCallback);

        void ReadBinaryData(
            ISavedGameMetadata metadata,
            Action<SavedGameRequestStatus, byte[]> completedCallback);

        /// <summary>
        /// maxDisplayedSavedGames is unsigned, so a negative limit cannot be passed.
        /// </summary>
        void ShowSelectSavedGameUI(string uiTitle,
            uint maxDisplayedSavedGames,
            bool showCreateSaveUI,
            bool showDeleteSaveUI,
            Action<SelectUIStatus, ISavedGameMetadata> callback);

        /// <summary>
        /// Writes new bytes together with a metadata update and reports the resulting metadata.
        /// </summary>
        void CommitUpdate(ISavedGameMetadata metadata,
            SavedGameMetadataUpdate updateForMetadata,
            byte[] updatedBinaryData,
            Action<SavedGameRequestStatus, ISavedGameMetadata> callback);

        void FetchAllSavedGames(DataSource source,
            Action<SavedGameRequestStatus, List<ISavedGameMetadata>> callback);

        /// <summary>
        /// Unlike the other members, deletion takes no callback, so its outcome is not reported to
        /// the caller.
        /// </summary>
        void Delete(ISavedGameMetadata metadata);
    }
}
