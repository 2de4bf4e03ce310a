using System;
using System.Windows;

namespace OVRAT_Project.Helpers
{
    public class ExceptionHelper
    {

        /// <summary>
        /// Shows only the general message with a ticket ID; the exception details go to the log,
        /// not to the user.
        /// </summary>
        public static void HandleException(Exception ex)
        {
            {
                string message = GetErrorMessage(ex);
                if (!string.IsNullOrEmpty(message))
                {
                    MessageBox.Show(message, "OVRAT Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        public static void HandleError(string message)
        {

            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(message, "OVRAT Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public static string GetErrorMessage(Exception ex)
        {
            # region Process Exception
            string message = string.Empty;
            // Parts are joined without padding or separators, so 2 May at 03:04:05.006 gives
            // "2025234056", and different times can give the same ID.
            string TicketID = DateTime.Today.Year.ToString() + DateTime.Today.Month.ToString() + DateTime.Today.Day.ToString() + DateTime.Now.Hour.ToString() + DateTime.Now.Minute.ToString() + DateTime.Now.Second.ToString() + DateTime.Now.Millisecond.ToString();
            message = string.Format(OVRAT_Project.Properties.Resources.ErrorMessage_GeneralError, TicketID);
            // The same ticket ID goes into the log entry, so a user's reported number can be
            // matched to that entry.
            LoggingHelper.LogException(ex, TicketID);
            #endregion
            return message;
        }
    }
}
