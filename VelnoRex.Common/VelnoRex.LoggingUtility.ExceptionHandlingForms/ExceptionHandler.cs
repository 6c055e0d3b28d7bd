using System;
using System.Windows.Forms;

namespace VelnoRex.LoggingUtility.ExceptionHandlingForms
{
    public static class ExceptionHandler
    {
        /// <summary>
        /// Shows the exception's message, with its details below, in a message box.
        /// </summary>
        public static void Show(Exception exception)
        {
            MessageBox.Show(exception.Message + Environment.NewLine + Environment.NewLine + exception, "Error",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
