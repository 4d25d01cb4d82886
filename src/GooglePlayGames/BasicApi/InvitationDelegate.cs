using System;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Delegate function that is called when an invitation is received.
    /// </summary>
    /// <param name="invitation">The invitation.</param>
    /// <param name="shouldAutoAccept">If set to <c>true</c> the callback
    /// should auto accept this invite.</param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, 
                                                    bool shouldAutoAccept);
}
