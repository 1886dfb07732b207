/*
 * Leaderboard row for LMP that adds a nullable Point value, read from the entry data.
 */
using GameSparks.Core;

namespace GameSparks.Api.Responses
{
	public class _LeaderboardEntry_LMP : LeaderboardDataResponse._LeaderboardData{
		public _LeaderboardEntry_LMP(GSData data) : base(data){}
		public long? Point{
			get{return response.GetNumber("Point");}
		}
	}
}
