/*
 * Writes exceptions and info messages to the log4net logger named "Default"; LogException also
 * walks the inner-exception chain.
 */
using log4net;
using System;

namespace OVRAT_Project.Helpers
{
    public class LoggingHelper
    {

        public static void LogException(Exception ex , string ticketID = "")
        {
            // A null or empty ticket falls back to a plain "Exception " message.
            if(!string.IsNullOrEmpty(ticketID))
            {
                var message = string.Format("Exception with Ticket ID ({0}) ", ticketID);

                LogManager.GetLogger("Default").Error(message, ex);
            }
            else
                LogManager.GetLogger("Default").Error("Exception ", ex);
                
           

            //any inner exception?
            if (ex.InnerException != null)
            {
                // The recursion logs each inner exception as its own entry, without the ticket,
                // until InnerException is null.
                LogException(ex.InnerException);
            }
        }

        public static void LogInfo(string msg)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                LogManager.GetLogger("Default").Info(msg);

            }               
        }
    }
}
