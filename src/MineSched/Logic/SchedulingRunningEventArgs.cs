/*
 * Carries an event kind, a period number and a location string for scheduling-run notifications;
 * all three are settable without validation.
 */
using System;

using MineSched.Model;
using MineSched.Util;
using MineSched.Exceptions;
using MineSched.Logic.Properties;
using MineSched.Util.Geometry;


namespace MineSched.Logic
{
    public class SchedulingRunningEventArgs : EventArgs
    {
        public SchedulingRunningEventType Type { get; set; }
        public int Period { get; set; }
        public string Location { get; set; }
    }
}
