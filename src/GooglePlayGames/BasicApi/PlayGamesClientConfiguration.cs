/*
 * Declares the delegate that receives an incoming invitation together with a flag saying whether
 * to accept it automatically.
 */
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.OurUtils;

namespace GooglePlayGames.BasicApi
{
    public delegate void InvitationReceivedDelegate(Invitation invitation,
        bool shouldAutoAccept);
}
