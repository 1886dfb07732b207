using GameSparks.Core;

namespace GameSparks.Api.Responses
{
	/// <summary>
	/// Reply to AroundMeLeaderboardRequest_LMP: the entries of the LMP leaderboard around the
	/// player, read from the "data" list as _LeaderboardEntry_LMP (which adds the Point column).
	/// </summary>
	public class AroundMeLeaderboardResponse_LMP : GSTypedResponse
	{
		public AroundMeLeaderboardResponse_LMP(GSData data) : base(data){}
		public GSEnumerable<_LeaderboardEntry_LMP> Data_LMP{
			get{return new GSEnumerable<_LeaderboardEntry_LMP>(response.GetObjectList("data"), (data) => {return new _LeaderboardEntry_LMP(data);});}
		}
	}
}
