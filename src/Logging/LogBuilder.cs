/*
 * Abstract log store contract: subclasses record one event, return stored events as a DataSet, and
 * clear them.
 */
namespace EVRILIX.Logging {
    using System;
    using System.Data;
    public abstract class LogBuilder {
        public abstract void Build(DateTime eventDate, EventType eventType, string userName, string ComputerName, string eventTitle, string eventDescription);
        public abstract DataSet GetEventLists() ;
        public abstract void ClearEventList() ;
    }
}
