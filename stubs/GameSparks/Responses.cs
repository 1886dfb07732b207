// Stand-in for the GameSparks SDK's standard responses (GameSparks.Api.Responses): typed getters
// over the reply's GSData, with the field names the backend stand-in writes.
using System.Collections.Generic;
using GameSparks.Core;

namespace GameSparks.Api.Responses
{
    /// <summary>
    /// This stub gives only these three getters, while the SDK's AccountDetailsResponse also offers
    /// currencies, location and virtual goods.
    /// </summary>
    public class AccountDetailsResponse : GSTypedResponse
    {
        public AccountDetailsResponse(GSData data) : base(data) { }
        public string UserId => response.GetString("userId");
        public string DisplayName => response.GetString("displayName");
        public GSData ExternalIds => response.GetObject("externalIds");
    }

    /// <summary>
    /// This stub leaves out AuthToken and NewPlayer, which the SDK's AuthenticationResponse also
    /// offers.
    /// </summary>
    public class AuthenticationResponse : GSTypedResponse
    {
        public AuthenticationResponse(GSData data) : base(data) { }
        public string UserId => response.GetString("userId");
        public string DisplayName => response.GetString("displayName");
    }

    public class RegistrationResponse : AuthenticationResponse { public RegistrationResponse(GSData data) : base(data) { } }
    public class FacebookConnectResponse : AuthenticationResponse { public FacebookConnectResponse(GSData data) : base(data) { } }
    public class LogEventResponse : GSTypedResponse { public LogEventResponse(GSData data) : base(data) { } }
    public class SendTeamChatMessageResponse : GSTypedResponse { public SendTeamChatMessageResponse(GSData data) : base(data) { } }
    public class MatchmakingResponse : GSTypedResponse { public MatchmakingResponse(GSData data) : base(data) { } }

    public class LogChallengeEventResponse : GSTypedResponse
    {
        public LogChallengeEventResponse(GSData data) : base(data) { }
    }

    public class LeaderboardDataResponse : GSTypedResponse
    {
        public LeaderboardDataResponse(GSData data) : base(data) { }
        public GSEnumerable<_LeaderboardData> Data => new GSEnumerable<_LeaderboardData>(response.GetObjectList("data"), d => new _LeaderboardData(d));

        public class _LeaderboardData : GSTypedResponse
        {
            public _LeaderboardData(GSData data) : base(data) { }
            public long? Rank => response.GetNumber("rank");
            public string UserName => response.GetString("userName");
            public string UserId => response.GetString("userId");
            public IDictionary<string, object> JSONData => response.BaseData;
            public GSData ExternalIds => response.GetObject("externalIds");
        }
    }

    public class AroundMeLeaderboardResponse : LeaderboardDataResponse { public AroundMeLeaderboardResponse(GSData data) : base(data) { } }

    public class ListGameFriendsResponse : GSTypedResponse
    {
        public ListGameFriendsResponse(GSData data) : base(data) { }
        public GSEnumerable<_Player> Friends => new GSEnumerable<_Player>(response.GetObjectList("friends"), d => new _Player(d));

        public class _Player : GSTypedResponse
        {
            public _Player(GSData data) : base(data) { }
            public string DisplayName => response.GetString("displayName");
            public GSData ExternalIds => response.GetObject("externalIds");
            public bool? Online => response.GetBoolean("online");
        }
    }

    public class MatchDetailsResponse : GSTypedResponse
    {
        public MatchDetailsResponse(GSData data) : base(data) { }
        public GSData MatchData => response.GetObject("matchData");
        public GSEnumerable<_Player> Opponents => new GSEnumerable<_Player>(response.GetObjectList("opponents"), d => new _Player(d));

        public class _Player : GSTypedResponse
        {
            public _Player(GSData data) : base(data) { }
            public string Id => response.GetString("id");
            public string DisplayName => response.GetString("displayName");
            public GSData ExternalIds => response.GetObject("externalIds");
        }
    }
}
