/*
 * Captures a message and stack trace with the UTC time of construction, and formats all three into
 * one text block.
 */
using System;



namespace Media2DICOM
{
    class Error
    {
        public string message;
        public string stack_trace;
        public string date_time;

        public Error(string message, string stack_trace)
        {
            date_time = DateTime.UtcNow.ToString();
            this.message = message;
            this.stack_trace = stack_trace;
        }
        public override string ToString()
        {
            return string.Format("ERROR AT {0}\n\n{1}\n\n{2}", date_time, message, stack_trace);
        }
    }
}
