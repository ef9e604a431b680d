/*
 * Callback type for reporting progress toward an id, answering success through an Action<bool>.
 */
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress,
        Action<bool> callback);
}
