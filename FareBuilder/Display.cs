/*
 * Writes colored text to the main form's communications box and, for some message kinds, also
 * sends it to CloudWatch logging. Status holds process-wide switches, and LoggingEnabled decides
 * whether White, Comment and Alert log. Sent, Received and Advisory add no newline, so callers
 * supply their own line breaks, while the other three end each message with one.
 */
using System.Drawing;
using System.Collections.Generic;
using Serilog.Events;

namespace FareBuilder
{
    public static class Status
    {
        public static bool LoggingEnabled { get; set; } = false;
        public static bool LoggingStarted { get; set; } = false;    // Flag to avoid multiple logging starts
        public static bool Authorized { get; set; } = false;
    }

    public static class Display
    {
        public static float ZoomFactor; // scale factor for text display in fare results

        public static void White(string text) // display output text
        {
            appendText(text + "\n", System.Drawing.Color.White);
            if (Status.LoggingEnabled)
            {
                // Any exception from the logger is discarded, because the text has already been
                // shown.
                try
                {
                    CloudWatchLogger.LogAction(
                        LogEventLevel.Information,
                        "Reading Fare Printout", new Dictionary<string, object> {
                            { "1A Fare Print", text } });
                }
                catch { }
            }
        }

        public static void Sent(string text) // Requests / commands
        {
            appendText(text, System.Drawing.Color.Yellow);
        }

        public static void Received(string text) // Replies
        {
            appendText(text, System.Drawing.Color.YellowGreen);
        }

        public static void Comment(string text) // Feedback from backend code
        {
            appendText(text + "\n", System.Drawing.Color.Orange);
            if (Status.LoggingEnabled)
            {
                try
                {
                    CloudWatchLogger.LogAction(
                        LogEventLevel.Information,
                        "Service Information", new Dictionary<string, object> { 
                            { "Comment", text } });
                }
                catch { }
            }
        }

        public static void Advisory(string text)
        {
            appendText(text, System.Drawing.Color.Cyan);
        }

        public static void Alert(string text)
        {
            appendText(text + "\n", System.Drawing.Color.Red);
            if (Status.LoggingEnabled)
            {
                try
                {
                    CloudWatchLogger.LogAction(
                        LogEventLevel.Information,
                        "Service Information", new Dictionary<string, object> {
                            { "Alert", text } });
                }
                catch { }
            }
        }

        private static void appendText(string text, Color color)
        {
            // When no form exists yet (GUI is null), the text is dropped without error.
            FB_Form gui = Program.GUI;

            if (gui != null)
            {
                // The caret moves to the end with an empty selection so that SelectionColor
                // applies to the text appended next and does not recolor existing text.
                gui.commsWindow.SelectionStart = gui.commsWindow.TextLength;
                gui.commsWindow.SelectionLength = 0;
                gui.commsWindow.SelectionColor = color;
                gui.commsWindow.Focus();
                gui.commsWindow.AppendText(text);
            }
        }
    }
}
