/*
 * Typed request builders for custom logged events. Each class writes a fixed event key into the
 * inherited request object in its constructor, and its chainable setters add named attributes
 * beside that key. The classes come in pairs per key. One is built on "LogEventRequest" and yields
 * LogEventResponse. The other is built on "LogChallengeEventRequest", yields
 * LogChallengeEventResponse and also takes a challenge instance id. Attribute names are literal,
 * case-sensitive strings, so each key and field name must match what the receiving side expects,
 * character for character.
 */
namespace GameSparks.Api.Requests {
    using GameSparks.Core;
    using GameSparks.Api.Responses;

    /// <summary>
    /// Plain event request for key "CWALP", carrying one string attribute; its challenge-scoped
    /// twin follows.
    /// </summary>
    public class LogEventRequest_CWALP : GSTypedRequest<LogEventRequest_CWALP, LogEventResponse> {
        /// <summary>
        /// The base constructor argument picks the request type. The eventKey is then written
        /// unconditionally, so every instance carries "CWALP" even if no setter is ever called.
        /// </summary>
        public LogEventRequest_CWALP() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "CWALP" );
        }

        /// <summary>
        /// Wraps the raw GSObject reply in a LogEventResponse. The second generic argument of the
        /// base type names the same response type, so the two must be changed together.
        /// </summary>
        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        /// <summary>
        /// Adds the string attribute "State" and returns this same instance, so calls chain, for
        /// example new LogEventRequest_CWALP().Set_State(s). "State" here is a different key from
        /// the numeric "STATE" used by the ECH classes.
        /// </summary>
        public LogEventRequest_CWALP Set_State( string value ) {
            request.AddString( "State", value );
            return this;
        }
        
    }

    /// <summary>
    /// Challenge-scoped form of the "CWALP" event. It has the same attribute as the plain form,
    /// plus the challenge instance id.
    /// </summary>
    public class LogChallengeEventRequest_CWALP : GSTypedRequest<LogChallengeEventRequest_CWALP, LogChallengeEventResponse> {
      public LogChallengeEventRequest_CWALP() : base( "LogChallengeEventRequest" ) {
        // Only the base request type differs from the plain class; the eventKey string is the same
        // "CWALP".
        request.AddString( "eventKey", "CWALP" );
      }
  
      /// <summary>
      /// Wraps the reply in a LogChallengeEventResponse, matching the second generic argument of
      /// this class's base type.
      /// </summary>
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds "challengeInstanceId" as a string. This one setter is what every
      /// LogChallengeEventRequest class here has beyond its LogEventRequest twin. Like the other
      /// setters it returns this, so it can sit anywhere in a chain.
      /// </summary>
      public LogChallengeEventRequest_CWALP SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        /// <summary>
        /// Same "State" string attribute as the plain CWALP class, so both forms can be filled from
        /// the same value.
        /// </summary>
        public LogChallengeEventRequest_CWALP Set_State( string value ) {
            request.AddString( "State", value );
            return this;
        }
        
    }

    /// <summary>
    /// Plain event request for key "CIC", carrying a single string attribute named with a
    /// lower-case "message".
    /// </summary>
    public class LogEventRequest_CIC : GSTypedRequest<LogEventRequest_CIC, LogEventResponse> {
        public LogEventRequest_CIC() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "CIC" );
        }

        /// <summary>
        /// Produces a LogEventResponse from the raw reply, as the base type's generic argument
        /// requires.
        /// </summary>
        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        /// <summary>
        /// The key is lower-case "message"; ChatToAll uses "Message" with a capital M, and the two
        /// are not interchangeable.
        /// </summary>
        public LogEventRequest_CIC Set_message( string value ) {
            request.AddString( "message", value );
            return this;
        }
        
    }

    /// <summary>
    /// Challenge-scoped "CIC" event; the request type is "LogChallengeEventRequest" while the
    /// eventKey stays "CIC".
    /// </summary>
    public class LogChallengeEventRequest_CIC : GSTypedRequest<LogChallengeEventRequest_CIC, LogChallengeEventResponse> {
      public LogChallengeEventRequest_CIC() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "CIC" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id as a string next to the eventKey.
      /// </summary>
      public LogChallengeEventRequest_CIC SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        /// <summary>
        /// Writes the same lower-case "message" attribute as the plain CIC class.
        /// </summary>
        public LogChallengeEventRequest_CIC Set_message( string value ) {
            request.AddString( "message", value );
            return this;
        }
        
    }

    /// <summary>
    /// Plain event request for key "ChatToAll". It is the only event key here without a
    /// LogChallengeEventRequest twin, so it can only be sent as a plain event.
    /// </summary>
    public class LogEventRequest_ChatToAll : GSTypedRequest<LogEventRequest_ChatToAll, LogEventResponse> {
        public LogEventRequest_ChatToAll() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "ChatToAll" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        /// <summary>
        /// Adds "Players" through AddObject rather than AddString or AddNumber, so the GSData value
        /// goes in as a nested object and not as a flat field.
        /// </summary>
        public LogEventRequest_ChatToAll Set_Players( GameSparks.Core.GSData value ) {
            request.AddObject( "Players", value );
            return this;
        }
        /// <summary>
        /// Capital-M "Message" string, distinct from the lower-case "message" used by the CIC
        /// classes.
        /// </summary>
        public LogEventRequest_ChatToAll Set_Message( string value ) {
            request.AddString( "Message", value );
            return this;
        }
        
    }

    /// <summary>
    /// Plain event request for key "DeductCoins", carrying one numeric attribute.
    /// </summary>
    public class LogEventRequest_DeductCoins : GSTypedRequest<LogEventRequest_DeductCoins, LogEventResponse> {
        public LogEventRequest_DeductCoins() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "DeductCoins" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        /// <summary>
        /// Adds "num" through AddNumber, so the long goes in as a number; for example Set_num(50)
        /// yields num = 50 beside eventKey "DeductCoins". PayCoins uses the same attribute name, so
        /// only the eventKey tells the two apart.
        /// </summary>
        public LogEventRequest_DeductCoins Set_num( long value ) {
            request.AddNumber( "num", value );
            return this;
        }
        
    }

    /// <summary>
    /// Challenge-scoped "DeductCoins" event; it is the same numeric attribute plus the challenge
    /// instance id.
    /// </summary>
    public class LogChallengeEventRequest_DeductCoins : GSTypedRequest<LogChallengeEventRequest_DeductCoins, LogChallengeEventResponse> {
      public LogChallengeEventRequest_DeductCoins() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "DeductCoins" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id as a string.
      /// </summary>
      public LogChallengeEventRequest_DeductCoins SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        /// <summary>
        /// Same numeric "num" attribute as the plain DeductCoins class.
        /// </summary>
        public LogChallengeEventRequest_DeductCoins Set_num( long value ) {
            request.AddNumber( "num", value );
            return this;
        }
        
    }

    /// <summary>
    /// Plain event request for key "DLB". It has no attribute setters, so the request holds only
    /// its eventKey.
    /// </summary>
    public class LogEventRequest_DLB : GSTypedRequest<LogEventRequest_DLB, LogEventResponse> {
        public LogEventRequest_DLB() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "DLB" );
        }

        /// <summary>
        /// Wraps the reply in a LogEventResponse.
        /// </summary>
        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        
    }

    /// <summary>
    /// Challenge-scoped "DLB" event; beyond the eventKey, the challenge instance id is the only
    /// value it can carry.
    /// </summary>
    public class LogChallengeEventRequest_DLB : GSTypedRequest<LogChallengeEventRequest_DLB, LogChallengeEventResponse> {
      public LogChallengeEventRequest_DLB() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "DLB" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id; this is the sole setter on this class.
      /// </summary>
      public LogChallengeEventRequest_DLB SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        
    }

    /// <summary>
    /// Plain event request for key "ECH", carrying one numeric attribute.
    /// </summary>
    public class LogEventRequest_ECH : GSTypedRequest<LogEventRequest_ECH, LogEventResponse> {
        public LogEventRequest_ECH() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "ECH" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        /// <summary>
        /// Adds the upper-case "STATE" as a number through AddNumber. CWALP's "State" is a string
        /// under a different key, so values must not be mixed between them.
        /// </summary>
        public LogEventRequest_ECH Set_STATE( long value ) {
            request.AddNumber( "STATE", value );
            return this;
        }
        
    }

    /// <summary>
    /// Challenge-scoped "ECH" event.
    /// </summary>
    public class LogChallengeEventRequest_ECH : GSTypedRequest<LogChallengeEventRequest_ECH, LogChallengeEventResponse> {
      public LogChallengeEventRequest_ECH() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "ECH" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id as a string.
      /// </summary>
      public LogChallengeEventRequest_ECH SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        /// <summary>
        /// Same numeric "STATE" attribute as the plain ECH class.
        /// </summary>
        public LogChallengeEventRequest_ECH Set_STATE( long value ) {
            request.AddNumber( "STATE", value );
            return this;
        }
        
    }

    /// <summary>
    /// Plain event request for key "ER", with no attribute setters; only the eventKey is sent.
    /// </summary>
    public class LogEventRequest_ER : GSTypedRequest<LogEventRequest_ER, LogEventResponse> {
        public LogEventRequest_ER() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "ER" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        
    }

    /// <summary>
    /// Challenge-scoped "ER" event; apart from the key, it carries only the challenge instance id.
    /// </summary>
    public class LogChallengeEventRequest_ER : GSTypedRequest<LogChallengeEventRequest_ER, LogChallengeEventResponse> {
      public LogChallengeEventRequest_ER() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "ER" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id, the one optional value this class accepts.
      /// </summary>
      public LogChallengeEventRequest_ER SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        
    }

    /// <summary>
    /// Plain event request for key "ET", with no attribute setters.
    /// </summary>
    public class LogEventRequest_ET : GSTypedRequest<LogEventRequest_ET, LogEventResponse> {
        public LogEventRequest_ET() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "ET" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        
    }

    /// <summary>
    /// Challenge-scoped "ET" event; it carries only the key and the challenge instance id.
    /// </summary>
    public class LogChallengeEventRequest_ET : GSTypedRequest<LogChallengeEventRequest_ET, LogChallengeEventResponse> {
      public LogChallengeEventRequest_ET() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "ET" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id as a string.
      /// </summary>
      public LogChallengeEventRequest_ET SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        
    }

    /// <summary>
    /// Plain event request for key "ENOTL", carrying two independent string attributes that may be
    /// set in either order.
    /// </summary>
    public class LogEventRequest_ENOTL : GSTypedRequest<LogEventRequest_ENOTL, LogEventResponse> {
        public LogEventRequest_ENOTL() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "ENOTL" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        /// <summary>
        /// Here "PLID" is written as a string. The LCH classes write "PLID" as a number through
        /// AddNumber, so the same attribute name has a different type per event.
        /// </summary>
        public LogEventRequest_ENOTL Set_PLID( string value ) {
            request.AddString( "PLID", value );
            return this;
        }
        /// <summary>
        /// Adds the "EN" string attribute; it does not depend on whether Set_PLID was called.
        /// </summary>
        public LogEventRequest_ENOTL Set_EN( string value ) {
            request.AddString( "EN", value );
            return this;
        }
        
    }

    /// <summary>
    /// Challenge-scoped "ENOTL" event, with the same two string attributes as the plain class.
    /// </summary>
    public class LogChallengeEventRequest_ENOTL : GSTypedRequest<LogChallengeEventRequest_ENOTL, LogChallengeEventResponse> {
      public LogChallengeEventRequest_ENOTL() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "ENOTL" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id as a string.
      /// </summary>
      public LogChallengeEventRequest_ENOTL SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        /// <summary>
        /// String "PLID", matching the plain ENOTL class and not the numeric LCH form.
        /// </summary>
        public LogChallengeEventRequest_ENOTL Set_PLID( string value ) {
            request.AddString( "PLID", value );
            return this;
        }
        /// <summary>
        /// Adds the "EN" string attribute.
        /// </summary>
        public LogChallengeEventRequest_ENOTL Set_EN( string value ) {
            request.AddString( "EN", value );
            return this;
        }
        
    }

    /// <summary>
    /// Plain event request for key "PayCoins", with the same "num" shape as DeductCoins.
    /// </summary>
    public class LogEventRequest_PayCoins : GSTypedRequest<LogEventRequest_PayCoins, LogEventResponse> {
        public LogEventRequest_PayCoins() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "PayCoins" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        /// <summary>
        /// Adds "num" as a number; for example Set_num(20) yields num = 20 with eventKey
        /// "PayCoins".
        /// </summary>
        public LogEventRequest_PayCoins Set_num( long value ) {
            request.AddNumber( "num", value );
            return this;
        }
        
    }

    /// <summary>
    /// Challenge-scoped "PayCoins" event.
    /// </summary>
    public class LogChallengeEventRequest_PayCoins : GSTypedRequest<LogChallengeEventRequest_PayCoins, LogChallengeEventResponse> {
      public LogChallengeEventRequest_PayCoins() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "PayCoins" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id as a string.
      /// </summary>
      public LogChallengeEventRequest_PayCoins SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        /// <summary>
        /// Same numeric "num" attribute as the plain PayCoins class.
        /// </summary>
        public LogChallengeEventRequest_PayCoins Set_num( long value ) {
            request.AddNumber( "num", value );
            return this;
        }
        
    }

    /// <summary>
    /// Plain event request for key "ILPOINT", with no attribute setters.
    /// </summary>
    public class LogEventRequest_ILPOINT : GSTypedRequest<LogEventRequest_ILPOINT, LogEventResponse> {
        public LogEventRequest_ILPOINT() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "ILPOINT" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        
    }

    /// <summary>
    /// Challenge-scoped "ILPOINT" event; it carries the key and, optionally, the challenge instance
    /// id.
    /// </summary>
    public class LogChallengeEventRequest_ILPOINT : GSTypedRequest<LogChallengeEventRequest_ILPOINT, LogChallengeEventResponse> {
      public LogChallengeEventRequest_ILPOINT() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "ILPOINT" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id as a string.
      /// </summary>
      public LogChallengeEventRequest_ILPOINT SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        
    }

    /// <summary>
    /// Plain event request for key "IPG", with no attribute setters.
    /// </summary>
    public class LogEventRequest_IPG : GSTypedRequest<LogEventRequest_IPG, LogEventResponse> {
        public LogEventRequest_IPG() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "IPG" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        
    }

    /// <summary>
    /// Challenge-scoped "IPG" event; it carries the key and, optionally, the challenge instance id.
    /// </summary>
    public class LogChallengeEventRequest_IPG : GSTypedRequest<LogChallengeEventRequest_IPG, LogChallengeEventResponse> {
      public LogChallengeEventRequest_IPG() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "IPG" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id as a string.
      /// </summary>
      public LogChallengeEventRequest_IPG SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        
    }

    /// <summary>
    /// Plain event request for key "IWPOINT", with no attribute setters.
    /// </summary>
    public class LogEventRequest_IWPOINT : GSTypedRequest<LogEventRequest_IWPOINT, LogEventResponse> {
        public LogEventRequest_IWPOINT() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "IWPOINT" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        
    }

    /// <summary>
    /// Challenge-scoped "IWPOINT" event; it carries the key and, optionally, the challenge instance
    /// id.
    /// </summary>
    public class LogChallengeEventRequest_IWPOINT : GSTypedRequest<LogChallengeEventRequest_IWPOINT, LogChallengeEventResponse> {
      public LogChallengeEventRequest_IWPOINT() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "IWPOINT" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id as a string.
      /// </summary>
      public LogChallengeEventRequest_IWPOINT SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        
    }

    /// <summary>
    /// Plain event request for key "GP". GP, MP and WP share the same numeric "Point" attribute and
    /// differ only in eventKey.
    /// </summary>
    public class LogEventRequest_GP : GSTypedRequest<LogEventRequest_GP, LogEventResponse> {
        public LogEventRequest_GP() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "GP" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        /// <summary>
        /// Adds "Point" as a number; for example Set_Point(10) yields Point = 10 beside eventKey
        /// "GP".
        /// </summary>
        public LogEventRequest_GP Set_Point( long value ) {
            request.AddNumber( "Point", value );
            return this;
        }
        
    }

    /// <summary>
    /// Challenge-scoped "GP" event.
    /// </summary>
    public class LogChallengeEventRequest_GP : GSTypedRequest<LogChallengeEventRequest_GP, LogChallengeEventResponse> {
      public LogChallengeEventRequest_GP() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "GP" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id as a string.
      /// </summary>
      public LogChallengeEventRequest_GP SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        /// <summary>
        /// Same numeric "Point" attribute as the plain GP class.
        /// </summary>
        public LogChallengeEventRequest_GP Set_Point( long value ) {
            request.AddNumber( "Point", value );
            return this;
        }
        
    }

    /// <summary>
    /// Plain event request for key "MP", the same shape as GP with a different eventKey.
    /// </summary>
    public class LogEventRequest_MP : GSTypedRequest<LogEventRequest_MP, LogEventResponse> {
        public LogEventRequest_MP() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "MP" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        /// <summary>
        /// Adds "Point" as a number.
        /// </summary>
        public LogEventRequest_MP Set_Point( long value ) {
            request.AddNumber( "Point", value );
            return this;
        }
        
    }

    /// <summary>
    /// Challenge-scoped "MP" event.
    /// </summary>
    public class LogChallengeEventRequest_MP : GSTypedRequest<LogChallengeEventRequest_MP, LogChallengeEventResponse> {
      public LogChallengeEventRequest_MP() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "MP" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id as a string.
      /// </summary>
      public LogChallengeEventRequest_MP SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        /// <summary>
        /// Same numeric "Point" attribute as the plain MP class.
        /// </summary>
        public LogChallengeEventRequest_MP Set_Point( long value ) {
            request.AddNumber( "Point", value );
            return this;
        }
        
    }

    /// <summary>
    /// Plain event request for key "WP", the same shape as GP and MP with a different eventKey.
    /// </summary>
    public class LogEventRequest_WP : GSTypedRequest<LogEventRequest_WP, LogEventResponse> {
        public LogEventRequest_WP() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "WP" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        /// <summary>
        /// Adds "Point" as a number.
        /// </summary>
        public LogEventRequest_WP Set_Point( long value ) {
            request.AddNumber( "Point", value );
            return this;
        }
        
    }

    /// <summary>
    /// Challenge-scoped "WP" event.
    /// </summary>
    public class LogChallengeEventRequest_WP : GSTypedRequest<LogChallengeEventRequest_WP, LogChallengeEventResponse> {
      public LogChallengeEventRequest_WP() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "WP" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id as a string.
      /// </summary>
      public LogChallengeEventRequest_WP SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        /// <summary>
        /// Same numeric "Point" attribute as the plain WP class.
        /// </summary>
        public LogChallengeEventRequest_WP Set_Point( long value ) {
            request.AddNumber( "Point", value );
            return this;
        }
        
    }

    /// <summary>
    /// Plain event request for key "LCH", carrying one numeric attribute.
    /// </summary>
    public class LogEventRequest_LCH : GSTypedRequest<LogEventRequest_LCH, LogEventResponse> {
        public LogEventRequest_LCH() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "LCH" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        /// <summary>
        /// Writes "PLID" through AddNumber from a long, unlike the string "PLID" of the ENOTL
        /// classes.
        /// </summary>
        public LogEventRequest_LCH Set_PLID( long value ) {
            request.AddNumber( "PLID", value );
            return this;
        }
        
    }

    /// <summary>
    /// Challenge-scoped "LCH" event.
    /// </summary>
    public class LogChallengeEventRequest_LCH : GSTypedRequest<LogChallengeEventRequest_LCH, LogChallengeEventResponse> {
      public LogChallengeEventRequest_LCH() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "LCH" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id as a string.
      /// </summary>
      public LogChallengeEventRequest_LCH SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        /// <summary>
        /// Numeric "PLID", matching the plain LCH class.
        /// </summary>
        public LogChallengeEventRequest_LCH Set_PLID( long value ) {
            request.AddNumber( "PLID", value );
            return this;
        }
        
    }

    /// <summary>
    /// Plain event request for key "LPFC", carrying one numeric attribute.
    /// </summary>
    public class LogEventRequest_LPFC : GSTypedRequest<LogEventRequest_LPFC, LogEventResponse> {
        public LogEventRequest_LPFC() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "LPFC" );
        }

        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        /// <summary>
        /// Adds "PID" as a number from a long.
        /// </summary>
        public LogEventRequest_LPFC Set_PID( long value ) {
            request.AddNumber( "PID", value );
            return this;
        }
        
    }

    /// <summary>
    /// Challenge-scoped "LPFC" event.
    /// </summary>
    public class LogChallengeEventRequest_LPFC : GSTypedRequest<LogChallengeEventRequest_LPFC, LogChallengeEventResponse> {
      public LogChallengeEventRequest_LPFC() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "LPFC" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id as a string.
      /// </summary>
      public LogChallengeEventRequest_LPFC SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        /// <summary>
        /// Same numeric "PID" attribute as the plain LPFC class.
        /// </summary>
        public LogChallengeEventRequest_LPFC Set_PID( long value ) {
            request.AddNumber( "PID", value );
            return this;
        }
        
    }

    /// <summary>
    /// Plain event request for key "loadPlayerData", with no attribute setters. Its key is lower
    /// camel case, unlike the upper-case keys elsewhere, and it must be sent exactly as written.
    /// </summary>
    public class LogEventRequest_loadPlayerData : GSTypedRequest<LogEventRequest_loadPlayerData, LogEventResponse> {
        public LogEventRequest_loadPlayerData() : base( "LogEventRequest" ) {
            request.AddString( "eventKey", "loadPlayerData" );
        }

        /// <summary>
        /// Wraps the reply in a LogEventResponse.
        /// </summary>
        protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
            return new LogEventResponse( response );
        }

        
    }

    /// <summary>
    /// Challenge-scoped "loadPlayerData" event; it carries the key and, optionally, the challenge
    /// instance id.
    /// </summary>
    public class LogChallengeEventRequest_loadPlayerData : GSTypedRequest<LogChallengeEventRequest_loadPlayerData, LogChallengeEventResponse> {
      public LogChallengeEventRequest_loadPlayerData() : base( "LogChallengeEventRequest" ) {
        request.AddString( "eventKey", "loadPlayerData" );
      }
  
      protected override GSTypedResponse BuildResponse( GameSparks.Core.GSObject response ) {
        return new LogChallengeEventResponse( response );
      }
      
      /// <summary>
      /// Adds the challenge instance id; this is the only setter on this class.
      /// </summary>
      public LogChallengeEventRequest_loadPlayerData SetChallengeInstanceId( string challengeInstanceId )
      {
        request.AddString( "challengeInstanceId", challengeInstanceId );
        return this;
      }
      
        
    }
}
