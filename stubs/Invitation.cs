// Stand-in for the Google Play Games plugin's multiplayer invitation, which
// InvitationReceivedDelegate.cs names and the game never makes.
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}
