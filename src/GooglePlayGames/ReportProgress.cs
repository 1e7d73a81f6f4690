namespace GooglePlayGames
{
    using System;

    /**
     * Callback to report progress/success for achievement
     * increment/unlock.
     *
     * @param id Achievement Id
     * @param progress If increment successful, new progress
     * @param callback receives whether the increment/unlock operation was successful.
     */
    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);
}
