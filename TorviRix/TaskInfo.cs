/*
 * Plain holder pairing a DevExpress recurrence type with a time.
 */
using System;
using DevExpress.XtraScheduler;

namespace TorviRix
{
    class TaskInfo
    {
        public RecurrenceType recurrenceType;
        public DateTime time;
    }
}
