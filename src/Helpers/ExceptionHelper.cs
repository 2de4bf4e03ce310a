/*
 * Turns exceptions into a user-facing error dialog. GetErrorMessage stamps each failure with a
 * timestamp ticket, logs the exception under it through LoggingHelper, and formats a resource
 * message that carries the ticket, so a user's report can be matched to its log entry. HandleError
 * shows a ready-made message and skips empty ones.
 */
using System;
using System.Windows;

namespace OVRAT_Project.Helpers
{
    public class ExceptionHelper
    {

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
            // One reading of the clock, every part padded, so 2 May 2025 at 03:04:05.006 gives
            // "20250502030405006".
            string TicketID = DateTime.Now.ToString("yyyyMMddHHmmssfff", System.Globalization.CultureInfo.InvariantCulture);
            // The ticket appears only where the resource string has a {0} placeholder.
            message = string.Format(OVRAT_Project.Properties.Resources.ErrorMessage_GeneralError, TicketID);
            LoggingHelper.LogException(ex, TicketID);
            #endregion
            return message;
        }
    }
}
