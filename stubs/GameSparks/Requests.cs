// Stand-in for the GameSparks SDK's standard requests (GameSparks.Api.Requests): each fills its
// request data and wraps the reply in its typed response; sending is GSTypedRequest.Send.
using GameSparks.Api.Responses;
using GameSparks.Core;

namespace GameSparks.Api.Requests
{
    public class AccountDetailsRequest : GSTypedRequest<AccountDetailsRequest, AccountDetailsResponse>
    {
        public AccountDetailsRequest() : base("AccountDetailsRequest") { }
        protected override GSTypedResponse BuildResponse(GSObject response) => new AccountDetailsResponse(response);
    }

    public class LogEventRequest : GSTypedRequest<LogEventRequest, LogEventResponse>
    {
        public LogEventRequest() : base("LogEventRequest") { }
        protected override GSTypedResponse BuildResponse(GSObject response) => new LogEventResponse(response);
        public LogEventRequest SetEventKey(string eventKey) { request.AddString("eventKey", eventKey); return this; }
        public LogEventRequest SetEventAttribute(string key, string value) { request.AddString(key, value); return this; }
        public LogEventRequest SetEventAttribute(string key, long value) { request.AddNumber(key, value); return this; }
    }

    public class LogChallengeEventRequest : GSTypedRequest<LogChallengeEventRequest, LogChallengeEventResponse>
    {
        public LogChallengeEventRequest() : base("LogChallengeEventRequest") { }
        protected override GSTypedResponse BuildResponse(GSObject response) => new LogChallengeEventResponse(response);
        public LogChallengeEventRequest SetEventKey(string eventKey) { request.AddString("eventKey", eventKey); return this; }
        public LogChallengeEventRequest SetChallengeInstanceId(string id) { request.AddString("challengeInstanceId", id); return this; }
        public LogChallengeEventRequest SetEventAttribute(string key, string value) { request.AddString(key, value); return this; }
        public LogChallengeEventRequest SetEventAttribute(string key, long value) { request.AddNumber(key, value); return this; }
    }

    /// <summary>
    /// The SDK's leaderboard request has more setters, such as offset, friend ids and challenge
    /// instance; this stub sets only the entry count and the short code.
    /// </summary>
    public class LeaderboardDataRequest : GSTypedRequest<LeaderboardDataRequest, LeaderboardDataResponse>
    {
        public LeaderboardDataRequest() : base("LeaderboardDataRequest") { }
        protected override GSTypedResponse BuildResponse(GSObject response) => new LeaderboardDataResponse(response);
        public LeaderboardDataRequest SetEntryCount(long entryCount) { request.AddNumber("entryCount", entryCount); return this; }
        public LeaderboardDataRequest SetLeaderboardShortCode(string shortCode) { request.AddString("leaderboardShortCode", shortCode); return this; }
    }

    public class AroundMeLeaderboardRequest : GSTypedRequest<AroundMeLeaderboardRequest, AroundMeLeaderboardResponse>
    {
        public AroundMeLeaderboardRequest() : base("AroundMeLeaderboardRequest") { }
        protected override GSTypedResponse BuildResponse(GSObject response) => new AroundMeLeaderboardResponse(response);
        public AroundMeLeaderboardRequest SetEntryCount(long entryCount) { request.AddNumber("entryCount", entryCount); return this; }
        public AroundMeLeaderboardRequest SetLeaderboardShortCode(string shortCode) { request.AddString("leaderboardShortCode", shortCode); return this; }
    }

    public class ListGameFriendsRequest : GSTypedRequest<ListGameFriendsRequest, ListGameFriendsResponse>
    {
        public ListGameFriendsRequest() : base("ListGameFriendsRequest") { }
        protected override GSTypedResponse BuildResponse(GSObject response) => new ListGameFriendsResponse(response);
    }

    public class RegistrationRequest : GSTypedRequest<RegistrationRequest, RegistrationResponse>
    {
        public RegistrationRequest() : base("RegistrationRequest") { }
        protected override GSTypedResponse BuildResponse(GSObject response) => new RegistrationResponse(response);
        public RegistrationRequest SetDisplayName(string displayName) { request.AddString("displayName", displayName); return this; }
        public RegistrationRequest SetPassword(string password) { request.AddString("password", password); return this; }
        public RegistrationRequest SetUserName(string userName) { request.AddString("userName", userName); return this; }
    }

    public class AuthenticationRequest : GSTypedRequest<AuthenticationRequest, AuthenticationResponse>
    {
        public AuthenticationRequest() : base("AuthenticationRequest") { }
        protected override GSTypedResponse BuildResponse(GSObject response) => new AuthenticationResponse(response);
        public AuthenticationRequest SetPassword(string password) { request.AddString("password", password); return this; }
        public AuthenticationRequest SetUserName(string userName) { request.AddString("userName", userName); return this; }
    }

    /// <summary>
    /// The SDK's Facebook request also takes a code, an error-on-switch flag and a
    /// sync-display-name flag; this stub sets only the token and the two flags shown.
    /// </summary>
    public class FacebookConnectRequest : GSTypedRequest<FacebookConnectRequest, FacebookConnectResponse>
    {
        public FacebookConnectRequest() : base("FacebookConnectRequest") { }
        protected override GSTypedResponse BuildResponse(GSObject response) => new FacebookConnectResponse(response);
        public FacebookConnectRequest SetAccessToken(string accessToken) { request.AddString("accessToken", accessToken); return this; }
        public FacebookConnectRequest SetDoNotLinkToCurrentPlayer(bool value) { request.AddBoolean("doNotLinkToCurrentPlayer", value); return this; }
        public FacebookConnectRequest SetSwitchIfPossible(bool value) { request.AddBoolean("switchIfPossible", value); return this; }
    }

    public class SendTeamChatMessageRequest : GSTypedRequest<SendTeamChatMessageRequest, SendTeamChatMessageResponse>
    {
        public SendTeamChatMessageRequest() : base("SendTeamChatMessageRequest") { }
        protected override GSTypedResponse BuildResponse(GSObject response) => new SendTeamChatMessageResponse(response);
        public SendTeamChatMessageRequest SetMessage(string message) { request.AddString("message", message); return this; }
        public SendTeamChatMessageRequest SetTeamId(string teamId) { request.AddString("teamId", teamId); return this; }
        public SendTeamChatMessageRequest SetTeamType(string teamType) { request.AddString("teamType", teamType); return this; }
    }

    public class MatchDetailsRequest : GSTypedRequest<MatchDetailsRequest, MatchDetailsResponse>
    {
        public MatchDetailsRequest() : base("MatchDetailsRequest") { }
        protected override GSTypedResponse BuildResponse(GSObject response) => new MatchDetailsResponse(response);
        public MatchDetailsRequest SetMatchId(string matchId) { request.AddString("matchId", matchId); return this; }
    }

    public class MatchmakingRequest : GSTypedRequest<MatchmakingRequest, MatchmakingResponse>
    {
        public MatchmakingRequest() : base("MatchmakingRequest") { }
        protected override GSTypedResponse BuildResponse(GSObject response) => new MatchmakingResponse(response);
        public MatchmakingRequest SetMatchShortCode(string shortCode) { request.AddString("matchShortCode", shortCode); return this; }
        public MatchmakingRequest SetSkill(long skill) { request.AddNumber("skill", skill); return this; }
    }
}
