namespace TwitterPost
{
    /// <summary>
    /// Class to store request token response
    /// </summary>
    public class RequestTokenResponse
    {
        /// <summary>
        /// Token pair from the request-token step. Both stay null until assigned.
        /// </summary>
        public string Token { get; set; }
        public string TokenSecret { get; set; }
    }

    /// <summary>
    /// Class to store access token response
    /// </summary>
    public class AccessTokenResponse
    {
        /// <summary>
        /// Token pair from the access-token step, kept with the account fields returned alongside.
        /// </summary>
        public string Token { get; set; }
        public string TokenSecret { get; set; }
        public string UserId { get; set; }
        public string ScreenName { get; set; }
    }
}
