// Stand-in for the sign-in plugin's own object; the sign-in service itself is not rebuilt. It shares the
// GPGSocial stand-in's state.
using System;
using UnityEngine.SocialPlatforms;

public class NerdGPG
{
    static readonly NerdGPG instance = new NerdGPG();

    public static NerdGPG Instance()
    {
        return instance;
    }

    public void showLeaderBoards(string board)
    {
        long best;
        Console.WriteLine("leaderboard " + board + ": " + (GPGSocial.bestScores.TryGetValue(board, out best) ? best.ToString() : "no scores"));
    }

    public void signOut()
    {
        GPGSocial.signedIn = false;
    }
}
