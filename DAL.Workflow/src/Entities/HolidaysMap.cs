/*
 * Holiday calendar entry: a day's date and its holiday name.
 */
using System;

namespace DAL.Workflow.Entities
{
    public class HolidaysMap
    {
        public DateTime DayDate { get; set; }
        public string Name { get; set; }
    }
}
