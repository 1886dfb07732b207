/*
 * Builds an around-me leaderboard request for the LMP leaderboard. The constructor fixes the short
 * code. Each setter writes one field into the shared request object and returns the same instance
 * so calls can be chained. BuildResponse wraps the raw reply in the matching typed response.
 */
using GameSparks.Core;
using GameSparks.Api.Responses;
using System.Collections.Generic;

namespace GameSparks.Api.Requests
{
	public class AroundMeLeaderboardRequest_LMP : GSTypedRequest<AroundMeLeaderboardRequest_LMP, AroundMeLeaderboardResponse_LMP>
	{
		public AroundMeLeaderboardRequest_LMP() : base("AroundMeLeaderboardRequest")
		{
			// The short code is set once at construction, and no setter in this class changes it.
			request.AddString("leaderboardShortCode", "LMP");
		}

		protected override GSTypedResponse BuildResponse(GSObject response)
		{
			// Wraps the raw reply so callers receive the LMP-specific response type instead of a
			// generic object.
			return new AroundMeLeaderboardResponse_LMP(response);
		}
				
		public AroundMeLeaderboardRequest_LMP SetEntryCount( long entryCount )
		{
			request.AddNumber("entryCount", entryCount);
			return this;
		}
				
		public AroundMeLeaderboardRequest_LMP SetFriendIds( List<string> friendIds )
		{
			request.AddStringList("friendIds", friendIds);
			return this;
		}
				
		public AroundMeLeaderboardRequest_LMP SetIncludeFirst( long includeFirst )
		{
			request.AddNumber("includeFirst", includeFirst);
			return this;
		}
				
		public AroundMeLeaderboardRequest_LMP SetIncludeLast( long includeLast )
		{
			request.AddNumber("includeLast", includeLast);
			return this;
		}
				
		public AroundMeLeaderboardRequest_LMP SetSocial( bool social )
		{
			request.AddBoolean("social", social);
			return this;
		}
				
		public AroundMeLeaderboardRequest_LMP SetTeamIds( List<string> teamIds )
		{
			request.AddStringList("teamIds", teamIds);
			return this;
		}
				
		public AroundMeLeaderboardRequest_LMP SetTeamTypes( List<string> teamTypes )
		{
			request.AddStringList("teamTypes", teamTypes);
			return this;
		}
	}
}
