/*
 * Holds the details of one logged event (when it happened, where it came from, who and which
 * machine raised it, its level and its type) as a plain data object with public get/set properties
 * over private fields. The constructor fills every field at once through those properties.
 */
using System;
namespace EVRILIX.Logging
{
   /// <summary>
   /// Summary description for LogEvent.
   /// </summary>
   public class LogEvent
   {

      /// <summary>
      /// Date and time are kept as two separate DateTime values. Nothing here combines them or
      /// checks that they agree.
      /// </summary>
      private DateTime _EventDate;
      private DateTime _EventTime;
      private string _EventSource;
      private string _UserName;
      private string _ComputerName;
      private Level _level;
      private string _EventType;


      public DateTime EventDate
      {
         get
         {
            return _EventDate;
         }
         set
         {
            _EventDate = value;
         }
      }
      public DateTime EventTime
      {
         get
         {
            return _EventTime;
         }
         set
         {
            _EventTime = value;
         }
      }
      public string EventSource
      {
         get
         {
            return _EventSource;
         }
         set
         {
            _EventSource = value;
         }
      }
      public string UserName
      {
         get
         {
            return _UserName;
         }
         set
         {
            _UserName = value;
         }
      }
      public string ComputerName
      {
         get
         {
            return _ComputerName;
         }
         set
         {
            _ComputerName = value;
         }
      }
      public Level level
      {
         get
         {
            return _level;
         }
         set
         {
            _level = value;
         }
      }
      public string EventType
      {
         get
         {
            return _EventType;
         }
         set
         {
            _EventType = value;
         }
      }

      /// <summary>
      /// Each parameter has the same name as the property it sets, so the body must write this.X. A
      /// bare X = X would assign the parameter to itself and leave the field at its default.
      /// </summary>
      public LogEvent(DateTime EventDate,
                      DateTime EventTime,
                      string EventSource,
                      string UserName,
                      string ComputerName,
                      Level level,
                      string EventType)
      {
         this.EventDate = EventDate;
         this.EventTime = EventTime;
         this.EventSource = EventSource;
         this.UserName = UserName;
         this.ComputerName = ComputerName;
         this.level = level;
         this.EventType = EventType;
      }
   }
}
