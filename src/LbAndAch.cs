/*
 * Holds string constants for five achievement identifiers and one leaderboard identifier, kept in
 * a static class so other code can refer to them by name.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public static class LbAndAch {

    public const string achievement_du = "ACHIEVEMENT_DU_ID";
    public const string achievement_tri = "ACHIEVEMENT_TRI_ID";
    public const string achievement_unu = "ACHIEVEMENT_UNU_ID";
    public const string achievement_kvar = "ACHIEVEMENT_KVAR_ID";
    public const string achievement_kvin = "ACHIEVEMENT_KVIN_ID";

 

    public const string leaderboard_top_players = "LEADERBOARD_TOP_PLAYERS_ID";
}
