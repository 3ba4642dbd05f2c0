// Stand-in for the IPod device library: the messages of the phone's SMS database and the events
// and results of their export.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace IPod
{
    public class SmsMessage
    {
        private DateTime _date;
        private string _text;
        private bool _sent;

        public SmsMessage(DateTime date, string text, bool sent)
        {
            _date = date;
            _text = text;
            _sent = sent;
        }

        public DateTime Date { get { return _date; } }

        public string Text { get { return _text; } }

        public bool Sent { get { return _sent; } }
    }

    /// <summary>
    /// One conversation: the messages with one address, in date order.
    /// </summary>
    public class MessageGroup
    {
        private string _address;
        private List<SmsMessage> _messages = new List<SmsMessage>();

        public MessageGroup(string address)
        {
            _address = address;
        }

        public string Address { get { return _address; } }

        public List<SmsMessage> Messages { get { return _messages; } }
    }

    public delegate void MessageProgressEventHandler(object sender, MessageProgressEventArgs e);

    public class MessageProgressEventArgs : EventArgs
    {
        private SmsMessage _message;
        private double _percent;
        private bool _continue = true;

        public MessageProgressEventArgs(SmsMessage message, double percent)
        {
            _message = message;
            _percent = percent;
        }

        public SmsMessage Message { get { return _message; } }

        /// <summary>
        /// The part of the export done, from 0 to 1.
        /// </summary>
        public double Percent { get { return _percent; } }

        public bool Continue { get { return _continue; } set { _continue = value; } }
    }

    public delegate void CheckFilePathEventHandler(object sender, CheckFilePathEventArgs e);

    /// <summary>
    /// Raised before a file is written: a changed FilePath is written instead, an empty one
    /// leaves the file out, and Continue false stops the export.
    /// </summary>
    public class CheckFilePathEventArgs : EventArgs
    {
        private string _filePath;
        private bool _continue = true;

        public CheckFilePathEventArgs(string filePath)
        {
            _filePath = filePath;
        }

        public string FilePath { get { return _filePath; } set { _filePath = value; } }

        public bool Continue { get { return _continue; } set { _continue = value; } }
    }

    public class ExportResult
    {
        private int _messages;

        public int Messages { get { return _messages; } set { _messages = value; } }
    }

    public static class Photo
    {
        private static Image _defImage;

        /// <summary>
        /// The picture of a contact that has no photo.
        /// </summary>
        public static Image DefImage { get { return _defImage; } set { _defImage = value; } }
    }
}
