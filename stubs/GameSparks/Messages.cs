// Stand-in for the GameSparks SDK's pushed messages (GameSparks.Api.Messages): the connection
// (GS) builds one from each pushed line and calls the class's static Listener on the main loop.
using System;
using GameSparks.Core;

namespace GameSparks.Api.Messages
{
    public class ScriptMessage : GSTypedResponse
    {
        public static Action<ScriptMessage> Listener;
        public ScriptMessage(GSData data) : base(data) { }
        public GSData Data => response.GetObject("data");
        public string ExtCode => response.GetString("extCode");
        public string MessageId => response.GetString("messageId");
        public bool? Notification => response.GetBoolean("notification");
        public string SubTitle => response.GetString("subTitle");
        public string Summary => response.GetString("summary");
        public string Title => response.GetString("title");
    }

    public class TeamChatMessage : GSTypedResponse
    {
        public static Action<TeamChatMessage> Listener;
        public TeamChatMessage(GSData data) : base(data) { }
        public string Message => response.GetString("message");
        public string FromId => response.GetString("fromId");
        public string Who => response.GetString("who");
    }

    public class MatchFoundMessage : GSTypedResponse
    {
        public static Action<MatchFoundMessage> Listener;
        public MatchFoundMessage(GSData data) : base(data) { }
        public string MatchId => response.GetString("matchId");
        public GSEnumerable<_Participant> Participants => new GSEnumerable<_Participant>(response.GetObjectList("participants"), d => new _Participant(d));

        public class _Participant : GSTypedResponse
        {
            public _Participant(GSData data) : base(data) { }
            /// <summary>
            /// Only Id is read here, while the SDK's participant also gives DisplayName and PeerId.
            /// </summary>
            public string Id => response.GetString("id");
        }
    }
}
