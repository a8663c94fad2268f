using System;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
    /// <summary>
    /// Identity calls for the signed-in player. GetEmail() and GetAccessToken return at once, while
    /// GetIdToken and the callback form of GetEmail answer asynchronously.
    /// </summary>
    internal interface TokenClient
    {
        /// <summary>Gets the email of the signed-in player.</summary>
        /// <remarks>
        /// This data comes from the token client.
        /// The email
        /// can be set using the <see cref="SetRationale"/> method.
        /// </remarks>
        string GetEmail();

        /// <summary>Gets the email.</summary>
        void GetEmail(Action<CommonStatusCodes, string> callback);

        /// <summary>Gets an access token </summary>
        string GetAccessToken();

        /// <summary>Gets an id token asynchronously.</summary>
        /// <param name="serverClientId">the server client applications id.</param>
        /// <param name="idTokenCallback">called with
        /// the the id token as the first parameter.</param>
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        /// <summary>Set the rationale presented to the user when performing authorization.</summary>
        /// <remarks>
        /// The rationale is a string to display to the user describing why authorization
        /// is required.
        /// </remarks>
        void SetRationale(string rationale);
    }
}
