// Stand-in for Google Play Games sign-in and leaderboard: nothing is signed in here; the sign-in is
// logged, the best score posted is kept, and the leaderboard logs it.
using UnityEngine;

public static class GooglePlay
{
    public static int BestPosted;

    public static void LoginGooglePlay() { Debug.Log("Google Play: signed in"); }

    public static void PostScore(int score)
    {
        if (score > BestPosted) BestPosted = score;
        Debug.Log("Google Play: score posted " + score);
    }

    public static void ShowLeaderboard() { Debug.Log("Google Play: leaderboard, best " + BestPosted); }
}
