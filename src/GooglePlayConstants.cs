/// <summary>
/// Achievement ids reported through Social.ReportProgress.
/// </summary>
public static class GooglePlayConstants
{
    /// <summary>
    /// PlayGamesPlatform.ReportProgress prints each id as it stands with its progress and accepts
    /// any string, so a mistyped id here raises no error.
    /// </summary>
    public const string ACHIEVEMENT_STUDENT_PILOT = "achievement_student_pilot";
    public const string ACHIEVEMENT_COMRADE = "achievement_comrade";
    public const string ACHIEVEMENT_CAPTAIN = "achievement_captain";
    public const string ACHIEVEMENT_BATTLE_ACE = "achievement_battle_ace";
    public const string ACHIEVEMENT_BULLET_HELL_SURVIVOR = "achievement_bullet_hell_survivor";
    public const string ACHIEVEMENT_BORN_SURVIVOR = "achievement_born_survivor";
}
