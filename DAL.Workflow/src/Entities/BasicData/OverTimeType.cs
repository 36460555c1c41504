using System;

namespace DAL.Workflow.Entities.BasicData
{
    public class OverTimeType
    {
        public int OverTimeTypeCode { get; set; }
        public string Name { get; set; }
        public string Arabic_Name { get; set; }
        // The time window of the day the type covers, and its pay factors.
        public TimeSpan FromTime { get; set; }
        public TimeSpan ToTime { get; set; }
        public double Factor { get; set; }
        // Replaces Factor when the overtime is added to the vacation balance; null or 0 = not set.
        public double? BalanceFactor { get; set; }
    }
}
