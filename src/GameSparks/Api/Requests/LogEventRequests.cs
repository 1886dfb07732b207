/*
 * Builds typed GameSparks log-event requests, one class per backend event key, each in a plain
 * form sent as LogEventRequest and a challenge form sent as LogChallengeEventRequest. A
 * constructor passes the request type to the base class and writes the fixed eventKey into the
 * inherited request data. The setters then add one attribute each and return the same instance, so
 * calls can be chained before sending. Only attributes whose setter is called are written, so
 * skipped attributes are absent from what the backend receives. When the reply arrives,
 * BuildResponse wraps it in the response type that matches the request form.
 */
namespace GameSparks.Api.Requests{
	using System;
	using GameSparks.Core;
	using GameSparks.Api.Requests;
	using GameSparks.Api.Responses;

	/// <summary>
	/// Plain NID event. Its four attributes can be set in any subset and any order, because each
	/// setter only adds its own key. For example, new LogEventRequest_NID().Set_PID(7).Set_STATE(2)
	/// sends eventKey NID, PID 7 and STATE 2, with no NID or NMSG key at all.
	/// </summary>
	public class LogEventRequest_NID : GSTypedRequest<LogEventRequest_NID,LogEventResponse>
	{
		public LogEventRequest_NID() : 
				base("LogEventRequest")
		{
			// The backend matches eventKey against its configured events, so this string must
			// equal the event's key there. Changing it sends the request to a different event or
			// to none.
			request.AddString("eventKey", "NID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			// Wraps the raw reply in the LogEventResponse type declared by the generic base, so
			// callbacks get a typed response. Every plain class in the file does the same, and
			// every challenge class uses LogChallengeEventResponse instead.
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// Numeric attributes go through AddNumber with a long, so values outside the int range are
		/// passed unchanged. String attributes such as NMSG use AddString.
		/// </summary>
		public LogEventRequest_NID Set_PID( long value )
		{
			request.AddNumber("PID", value);
			// Returning the same instance is what allows chaining. Every setter in the file ends
			// this way, so the order of calls only decides the order in which keys are added.
			return this;
		}
			
		public LogEventRequest_NID Set_NID( long value )
		{
			request.AddNumber("NID", value);
			return this;
		}
			
		public LogEventRequest_NID Set_STATE( long value )
		{
			request.AddNumber("STATE", value);
			return this;
		}
			
		/// <summary>
		/// NMSG is the only string attribute of this event. Its value is handed to AddString as
		/// given, with no check in this class for null or empty text.
		/// </summary>
		public LogEventRequest_NID Set_NMSG( string value )
		{
			request.AddString("NMSG", value);
			return this;
		}
			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// 	"NID" : Number
	/// 	
	/// 	"PID" : Number
	/// 	
	/// 	"STATE" : Number
	/// 	
	/// 	"NMSG" : String
	/// 	
	/// </summary>	
	public class LogChallengeEventRequest_NID : GSTypedRequest<LogChallengeEventRequest_NID,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of the NID event. It has the same eventKey and attributes as the plain
		/// class, but is sent as LogChallengeEventRequest and answered with
		/// LogChallengeEventResponse.
		/// </summary>
		public LogChallengeEventRequest_NID() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "NID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		/// <summary>
		/// Nothing in this class requires this call. A caller that skips it sends the request with
		/// no challengeInstanceId key, and the constructor does not supply a default.
		/// </summary>
		public LogChallengeEventRequest_NID SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			
		/// <summary>
		/// These setters mirror the plain class key for key. A change to an attribute name or type
		/// must be made in both classes, or the two forms will send different data for the same
		/// event.
		/// </summary>
		public LogChallengeEventRequest_NID Set_PID( long value )
		{
			request.AddNumber("PID", value);
			return this;
		}
			
		public LogChallengeEventRequest_NID Set_NID( long value )
		{
			request.AddNumber("NID", value);
			return this;
		}
			
		public LogChallengeEventRequest_NID Set_STATE( long value )
		{
			request.AddNumber("STATE", value);
			return this;
		}
			
		public LogChallengeEventRequest_NID Set_NMSG( string value )
		{
			request.AddString("NMSG", value);
			return this;
		}
			}
		
	/// <summary>
	/// Plain payBGID event with a single numeric ID. payCardID and paySoundID below have the same
	/// shape and differ only in their eventKey.
	/// </summary>
	public class LogEventRequest_payBGID : GSTypedRequest<LogEventRequest_payBGID,LogEventResponse>
	{
		public LogEventRequest_payBGID() : 
				base("LogEventRequest")
		{
			// The eventKey is the only thing that tells this request apart from payCardID and
			// paySoundID. A wrong string here sends the same ID to another event without any error
			// on the client side.
			request.AddString("eventKey", "payBGID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// ID is added as a number. The class keeps no copy of it outside the request data.
		/// </summary>
		public LogEventRequest_payBGID Set_ID( long value )
		{
			request.AddNumber("ID", value);
			return this;
		}
			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// 	"ID" : Number
	/// 	
	/// </summary>	
	public class LogChallengeEventRequest_payBGID : GSTypedRequest<LogChallengeEventRequest_payBGID,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of payBGID. It adds SetChallengeInstanceId to the single ID setter and
		/// keeps the same eventKey.
		/// </summary>
		public LogChallengeEventRequest_payBGID() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "payBGID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_payBGID SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			
		/// <summary>
		/// This setter sends the same key and type as the plain form, so both forms stay
		/// interchangeable apart from the challenge id.
		/// </summary>
		public LogChallengeEventRequest_payBGID Set_ID( long value )
		{
			request.AddNumber("ID", value);
			return this;
		}
			}
		
	/// <summary>
	/// Plain payCardID event, built exactly like payBGID except for the eventKey string.
	/// </summary>
	public class LogEventRequest_payCardID : GSTypedRequest<LogEventRequest_payCardID,LogEventResponse>
	{
		public LogEventRequest_payCardID() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "payCardID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// ID uses the same key name as in the payBGID and paySoundID events. Only the eventKey
		/// separates what each ID refers to.
		/// </summary>
		public LogEventRequest_payCardID Set_ID( long value )
		{
			request.AddNumber("ID", value);
			return this;
		}
			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// 	"ID" : Number
	/// 	
	/// </summary>	
	public class LogChallengeEventRequest_payCardID : GSTypedRequest<LogChallengeEventRequest_payCardID,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of payCardID, adding the challenge instance id to the ID attribute.
		/// </summary>
		public LogChallengeEventRequest_payCardID() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "payCardID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_payCardID SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			
		public LogChallengeEventRequest_payCardID Set_ID( long value )
		{
			request.AddNumber("ID", value);
			return this;
		}
			}
		
	/// <summary>
	/// Plain paySoundID event, the third of the same-shaped single-ID events.
	/// </summary>
	public class LogEventRequest_paySoundID : GSTypedRequest<LogEventRequest_paySoundID,LogEventResponse>
	{
		public LogEventRequest_paySoundID() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "paySoundID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// Numeric ID, added with AddNumber like the other pay events.
		/// </summary>
		public LogEventRequest_paySoundID Set_ID( long value )
		{
			request.AddNumber("ID", value);
			return this;
		}
			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// 	"ID" : Number
	/// 	
	/// </summary>	
	public class LogChallengeEventRequest_paySoundID : GSTypedRequest<LogChallengeEventRequest_paySoundID,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of paySoundID. It takes the same ID plus the challenge instance id.
		/// </summary>
		public LogChallengeEventRequest_paySoundID() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "paySoundID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_paySoundID SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			
		public LogChallengeEventRequest_paySoundID Set_ID( long value )
		{
			request.AddNumber("ID", value);
			return this;
		}
			}
		
	/// <summary>
	/// PlayersID carries no attributes beyond its eventKey, so an instance is complete as soon as
	/// the constructor returns. RPCH, RT, RSRS and SISR below follow the same pattern.
	/// </summary>
	public class LogEventRequest_PlayersID : GSTypedRequest<LogEventRequest_PlayersID,LogEventResponse>
	{
		public LogEventRequest_PlayersID() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "PlayersID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			// With no setters, this override and the constructor are the whole class. The reply
			// still comes back as a LogEventResponse.
			return new LogEventResponse(response);
		}

			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// </summary>	
	public class LogChallengeEventRequest_PlayersID : GSTypedRequest<LogChallengeEventRequest_PlayersID,LogChallengeEventResponse>
	{
		/// <summary>
		/// The challenge form adds only SetChallengeInstanceId to the bare eventKey.
		/// </summary>
		public LogChallengeEventRequest_PlayersID() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "PlayersID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_PlayersID SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			}
		
	/// <summary>
	/// RPCH sends nothing but its eventKey, so any data the backend needs for it must come from the
	/// backend's own state, not from this request.
	/// </summary>
	public class LogEventRequest_RPCH : GSTypedRequest<LogEventRequest_RPCH,LogEventResponse>
	{
		public LogEventRequest_RPCH() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "RPCH");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// </summary>	
	public class LogChallengeEventRequest_RPCH : GSTypedRequest<LogChallengeEventRequest_RPCH,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of RPCH. The challenge instance id is its only settable attribute.
		/// </summary>
		public LogChallengeEventRequest_RPCH() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "RPCH");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_RPCH SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			}
		
	/// <summary>
	/// RT has no attributes. Building the instance and sending it is all a caller does.
	/// </summary>
	public class LogEventRequest_RT : GSTypedRequest<LogEventRequest_RT,LogEventResponse>
	{
		public LogEventRequest_RT() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "RT");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// </summary>	
	public class LogChallengeEventRequest_RT : GSTypedRequest<LogChallengeEventRequest_RT,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of RT, with only the challenge instance id to set.
		/// </summary>
		public LogChallengeEventRequest_RT() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "RT");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_RT SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			}
		
	/// <summary>
	/// RSRS is another eventKey-only request, identical in structure to PlayersID, RPCH and RT.
	/// </summary>
	public class LogEventRequest_RSRS : GSTypedRequest<LogEventRequest_RSRS,LogEventResponse>
	{
		public LogEventRequest_RSRS() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "RSRS");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// </summary>	
	public class LogChallengeEventRequest_RSRS : GSTypedRequest<LogChallengeEventRequest_RSRS,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of RSRS, with the challenge instance id as its only attribute.
		/// </summary>
		public LogChallengeEventRequest_RSRS() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "RSRS");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_RSRS SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			}
		
	/// <summary>
	/// savePlayerData has the widest attribute set in the file. Only the setters that are called
	/// reach the request, so a partial save such as Set_Win(10).Set_Loss(4) sends just those two
	/// keys with the eventKey.
	/// </summary>
	public class LogEventRequest_savePlayerData : GSTypedRequest<LogEventRequest_savePlayerData,LogEventResponse>
	{
		public LogEventRequest_savePlayerData() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "savePlayerData");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		public LogEventRequest_savePlayerData Set_EP( long value )
		{
			request.AddNumber("EP", value);
			return this;
		}
			
		/// <summary>
		/// Level is added as a string, while EP, Stars, Play, Win and Loss are numbers. Code
		/// reading it on the backend must therefore treat it as text.
		/// </summary>
		public LogEventRequest_savePlayerData Set_Level( string value )
		{
			request.AddString("Level", value);
			return this;
		}
			
		public LogEventRequest_savePlayerData Set_Stars( long value )
		{
			request.AddNumber("Stars", value);
			return this;
		}
			
		public LogEventRequest_savePlayerData Set_Play( long value )
		{
			request.AddNumber("Play", value);
			return this;
		}
			
		public LogEventRequest_savePlayerData Set_Win( long value )
		{
			request.AddNumber("Win", value);
			return this;
		}
			
		public LogEventRequest_savePlayerData Set_Loss( long value )
		{
			request.AddNumber("Loss", value);
			return this;
		}
			
		/// <summary>
		/// BGID, CardID and SoundID take a whole GSData object added with AddObject. The caller
		/// must build the nested data first, and it travels as one value under its key rather than
		/// as top-level fields.
		/// </summary>
		public LogEventRequest_savePlayerData Set_BGID( GSData value )
		{
			request.AddObject("BGID", value);
			return this;
		}
			
		public LogEventRequest_savePlayerData Set_CardID( GSData value )
		{
			request.AddObject("CardID", value);
			return this;
		}
			
		public LogEventRequest_savePlayerData Set_SoundID( GSData value )
		{
			request.AddObject("SoundID", value);
			return this;
		}
			
		/// <summary>
		/// CBGID, CCardID and CSoundID are single numbers. They share a suffix with the
		/// object-valued BGID, CardID and SoundID, but they are a different type.
		/// </summary>
		public LogEventRequest_savePlayerData Set_CBGID( long value )
		{
			request.AddNumber("CBGID", value);
			return this;
		}
			
		public LogEventRequest_savePlayerData Set_CCardID( long value )
		{
			request.AddNumber("CCardID", value);
			return this;
		}
			
		public LogEventRequest_savePlayerData Set_CSoundID( long value )
		{
			request.AddNumber("CSoundID", value);
			return this;
		}
			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// 	"EP" : Number
	/// 	
	/// 	"Level" : String
	/// 	
	/// 	"Stars" : Number
	/// 	
	/// 	"Play" : Number
	/// 	
	/// 	"Win" : Number
	/// 	
	/// 	"Loss" : Number
	/// 	
	/// 	"BGID" : Grouped
	/// 	
	/// 	"CardID" : Grouped
	/// 	
	/// 	"SoundID" : Grouped
	/// 	
	/// 	"CBGID" : Number
	/// 	
	/// 	"CCardID" : Number
	/// 	
	/// 	"CSoundID" : Number
	/// 	
	/// </summary>	
	public class LogChallengeEventRequest_savePlayerData : GSTypedRequest<LogChallengeEventRequest_savePlayerData,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of savePlayerData. It has the same twelve attributes plus the challenge
		/// instance id, sent as LogChallengeEventRequest.
		/// </summary>
		public LogChallengeEventRequest_savePlayerData() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "savePlayerData");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_savePlayerData SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			
		/// <summary>
		/// The setters here repeat the plain class one for one, including the string-typed Level.
		/// Any change to the saved fields has to be made in both classes.
		/// </summary>
		public LogChallengeEventRequest_savePlayerData Set_EP( long value )
		{
			request.AddNumber("EP", value);
			return this;
		}
			
		public LogChallengeEventRequest_savePlayerData Set_Level( string value )
		{
			request.AddString("Level", value);
			return this;
		}
			
		public LogChallengeEventRequest_savePlayerData Set_Stars( long value )
		{
			request.AddNumber("Stars", value);
			return this;
		}
			
		public LogChallengeEventRequest_savePlayerData Set_Play( long value )
		{
			request.AddNumber("Play", value);
			return this;
		}
			
		public LogChallengeEventRequest_savePlayerData Set_Win( long value )
		{
			request.AddNumber("Win", value);
			return this;
		}
			
		public LogChallengeEventRequest_savePlayerData Set_Loss( long value )
		{
			request.AddNumber("Loss", value);
			return this;
		}
			
		/// <summary>
		/// The object attributes are added the same way as in the plain form, so a GSData built for
		/// one form can be passed to the other.
		/// </summary>
		public LogChallengeEventRequest_savePlayerData Set_BGID( GSData value )
		{
			request.AddObject("BGID", value);
			return this;
		}
			
		public LogChallengeEventRequest_savePlayerData Set_CardID( GSData value )
		{
			request.AddObject("CardID", value);
			return this;
		}
			
		public LogChallengeEventRequest_savePlayerData Set_SoundID( GSData value )
		{
			request.AddObject("SoundID", value);
			return this;
		}
			
		public LogChallengeEventRequest_savePlayerData Set_CBGID( long value )
		{
			request.AddNumber("CBGID", value);
			return this;
		}
			
		public LogChallengeEventRequest_savePlayerData Set_CCardID( long value )
		{
			request.AddNumber("CCardID", value);
			return this;
		}
			
		public LogChallengeEventRequest_savePlayerData Set_CSoundID( long value )
		{
			request.AddNumber("CSoundID", value);
			return this;
		}
			}
		
	/// <summary>
	/// SetBGID sends one numeric ID under a different eventKey from payBGID. The two requests have
	/// the same shape and are told apart only by that key.
	/// </summary>
	public class LogEventRequest_SetBGID : GSTypedRequest<LogEventRequest_SetBGID,LogEventResponse>
	{
		public LogEventRequest_SetBGID() : 
				base("LogEventRequest")
		{
			// SetBGID, SetCardID and SetSoundID differ only in this string, so a mistake here is
			// not caught by the type system.
			request.AddString("eventKey", "SetBGID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// Numeric ID, added as a number like every ID attribute in the file.
		/// </summary>
		public LogEventRequest_SetBGID Set_ID( long value )
		{
			request.AddNumber("ID", value);
			return this;
		}
			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// 	"ID" : Number
	/// 	
	/// </summary>	
	public class LogChallengeEventRequest_SetBGID : GSTypedRequest<LogChallengeEventRequest_SetBGID,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of SetBGID, adding the challenge instance id to the ID attribute.
		/// </summary>
		public LogChallengeEventRequest_SetBGID() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "SetBGID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_SetBGID SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			
		public LogChallengeEventRequest_SetBGID Set_ID( long value )
		{
			request.AddNumber("ID", value);
			return this;
		}
			}
		
	/// <summary>
	/// SetCardID has the same single-ID shape as SetBGID and differs only in its eventKey.
	/// </summary>
	public class LogEventRequest_SetCardID : GSTypedRequest<LogEventRequest_SetCardID,LogEventResponse>
	{
		public LogEventRequest_SetCardID() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "SetCardID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// ID is added as a number under the same key name used by the other single-ID events.
		/// </summary>
		public LogEventRequest_SetCardID Set_ID( long value )
		{
			request.AddNumber("ID", value);
			return this;
		}
			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// 	"ID" : Number
	/// 	
	/// </summary>	
	public class LogChallengeEventRequest_SetCardID : GSTypedRequest<LogChallengeEventRequest_SetCardID,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of SetCardID, with the challenge instance id and ID.
		/// </summary>
		public LogChallengeEventRequest_SetCardID() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "SetCardID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_SetCardID SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			
		public LogChallengeEventRequest_SetCardID Set_ID( long value )
		{
			request.AddNumber("ID", value);
			return this;
		}
			}
		
	/// <summary>
	/// SetSoundID is the last of the three same-shaped Set events.
	/// </summary>
	public class LogEventRequest_SetSoundID : GSTypedRequest<LogEventRequest_SetSoundID,LogEventResponse>
	{
		public LogEventRequest_SetSoundID() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "SetSoundID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// Numeric ID, handled exactly as in SetBGID and SetCardID.
		/// </summary>
		public LogEventRequest_SetSoundID Set_ID( long value )
		{
			request.AddNumber("ID", value);
			return this;
		}
			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// 	"ID" : Number
	/// 	
	/// </summary>	
	public class LogChallengeEventRequest_SetSoundID : GSTypedRequest<LogChallengeEventRequest_SetSoundID,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of SetSoundID, with the challenge instance id and ID.
		/// </summary>
		public LogChallengeEventRequest_SetSoundID() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "SetSoundID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_SetSoundID SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			
		public LogChallengeEventRequest_SetSoundID Set_ID( long value )
		{
			request.AddNumber("ID", value);
			return this;
		}
			}
		
	/// <summary>
	/// ShCAPID sends both of its attributes as strings.
	/// </summary>
	public class LogEventRequest_ShCAPID : GSTypedRequest<LogEventRequest_ShCAPID,LogEventResponse>
	{
		public LogEventRequest_ShCAPID() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "ShCAPID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// PID is a string here, while the NID event sends a key of the same name as a number.
		/// Backend code reading PID must expect a different type depending on the event.
		/// </summary>
		public LogEventRequest_ShCAPID Set_PID( string value )
		{
			request.AddString("PID", value);
			return this;
		}
			
		/// <summary>
		/// Card is passed as plain text, so its format is whatever the caller and the backend agree
		/// on; this class does not check it.
		/// </summary>
		public LogEventRequest_ShCAPID Set_Card( string value )
		{
			request.AddString("Card", value);
			return this;
		}
			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// 	"PID" : String
	/// 	
	/// 	"Card" : String
	/// 	
	/// </summary>	
	public class LogChallengeEventRequest_ShCAPID : GSTypedRequest<LogChallengeEventRequest_ShCAPID,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of ShCAPID. It keeps the string-typed PID and Card and adds the challenge
		/// instance id.
		/// </summary>
		public LogChallengeEventRequest_ShCAPID() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "ShCAPID");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_ShCAPID SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			
		public LogChallengeEventRequest_ShCAPID Set_PID( string value )
		{
			request.AddString("PID", value);
			return this;
		}
			
		public LogChallengeEventRequest_ShCAPID Set_Card( string value )
		{
			request.AddString("Card", value);
			return this;
		}
			}
		
	/// <summary>
	/// ShC carries all of its card data in the one string attribute below.
	/// </summary>
	public class LogEventRequest_ShC : GSTypedRequest<LogEventRequest_ShC,LogEventResponse>
	{
		public LogEventRequest_ShC() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "ShC");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// Any list of cards has to be packed into this single string by the caller and unpacked by
		/// the backend using the same format, because the class adds the text unchanged.
		/// </summary>
		public LogEventRequest_ShC Set_cards( string value )
		{
			request.AddString("cards", value);
			return this;
		}
			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// 	"cards" : String
	/// 	
	/// </summary>	
	public class LogChallengeEventRequest_ShC : GSTypedRequest<LogChallengeEventRequest_ShC,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of ShC, with the cards string and the challenge instance id.
		/// </summary>
		public LogChallengeEventRequest_ShC() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "ShC");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_ShC SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			
		public LogChallengeEventRequest_ShC Set_cards( string value )
		{
			request.AddString("cards", value);
			return this;
		}
			}
		
	/// <summary>
	/// ShH sends one string attribute, Hokm.
	/// </summary>
	public class LogEventRequest_ShH : GSTypedRequest<LogEventRequest_ShH,LogEventResponse>
	{
		public LogEventRequest_ShH() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "ShH");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// Hokm is added with AddString as given, so the allowed values are set by the caller and
		/// the backend, not by this class.
		/// </summary>
		public LogEventRequest_ShH Set_Hokm( string value )
		{
			request.AddString("Hokm", value);
			return this;
		}
			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// 	"Hokm" : String
	/// 	
	/// </summary>	
	public class LogChallengeEventRequest_ShH : GSTypedRequest<LogChallengeEventRequest_ShH,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of ShH, with the Hokm string plus the challenge instance id.
		/// </summary>
		public LogChallengeEventRequest_ShH() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "ShH");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_ShH SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			
		public LogChallengeEventRequest_ShH Set_Hokm( string value )
		{
			request.AddString("Hokm", value);
			return this;
		}
			}
		
	/// <summary>
	/// ST sends only STATE, using the same key and numeric type as the STATE attribute of the NID
	/// event.
	/// </summary>
	public class LogEventRequest_ST : GSTypedRequest<LogEventRequest_ST,LogEventResponse>
	{
		public LogEventRequest_ST() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "ST");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// The value goes in as a long. Any range the backend expects is not enforced here.
		/// </summary>
		public LogEventRequest_ST Set_STATE( long value )
		{
			request.AddNumber("STATE", value);
			return this;
		}
			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// 	"STATE" : Number
	/// 	
	/// </summary>	
	public class LogChallengeEventRequest_ST : GSTypedRequest<LogChallengeEventRequest_ST,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of ST, with STATE and the challenge instance id.
		/// </summary>
		public LogChallengeEventRequest_ST() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "ST");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_ST SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			
		public LogChallengeEventRequest_ST Set_STATE( long value )
		{
			request.AddNumber("STATE", value);
			return this;
		}
			}
		
	/// <summary>
	/// SISR carries no attributes and is complete once constructed, like PlayersID, RPCH, RT and
	/// RSRS.
	/// </summary>
	public class LogEventRequest_SISR : GSTypedRequest<LogEventRequest_SISR,LogEventResponse>
	{
		public LogEventRequest_SISR() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "SISR");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// </summary>	
	public class LogChallengeEventRequest_SISR : GSTypedRequest<LogChallengeEventRequest_SISR,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of SISR, whose only settable attribute is the challenge instance id.
		/// </summary>
		public LogChallengeEventRequest_SISR() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "SISR");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_SISR SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			}
		
	/// <summary>
	/// LBWP sends a single numeric Points value.
	/// </summary>
	public class LogEventRequest_LBWP : GSTypedRequest<LogEventRequest_LBWP,LogEventResponse>
	{
		public LogEventRequest_LBWP() : 
				base("LogEventRequest")
		{
			request.AddString("eventKey", "LBWP");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogEventResponse(response);
		}

		
		/// <summary>
		/// Points is added as a long with no sign or range check. A negative or zero value is sent
		/// as given, and what it means is left to the backend.
		/// </summary>
		public LogEventRequest_LBWP Set_Points( long value )
		{
			request.AddNumber("Points", value);
			return this;
		}
			}
		
	/// <summary>
	/// Parameters :
	/// 	
	/// 	"challengeInstanceId" : String
	///     
	/// 	"Points" : Number
	/// 	
	/// </summary>	
	public class LogChallengeEventRequest_LBWP : GSTypedRequest<LogChallengeEventRequest_LBWP,LogChallengeEventResponse>
	{
		/// <summary>
		/// Challenge form of LBWP, with Points and the challenge instance id.
		/// </summary>
		public LogChallengeEventRequest_LBWP() : 
				base("LogChallengeEventRequest")
		{
			request.AddString("eventKey", "LBWP");
		}

		override protected GSTypedResponse BuildResponse(GSObject response)
		{
			return new LogChallengeEventResponse(response);
		}
		
		public LogChallengeEventRequest_LBWP SetChallengeInstanceId(string challengeInstanceId)
		{
			request.AddString("challengeInstanceId", challengeInstanceId);
			return this;
		}
			
		/// <summary>
		/// This setter matches the plain form's key and type, so either form can carry the same
		/// points value.
		/// </summary>
		public LogChallengeEventRequest_LBWP Set_Points( long value )
		{
			request.AddNumber("Points", value);
			return this;
		}
			}
		
}
