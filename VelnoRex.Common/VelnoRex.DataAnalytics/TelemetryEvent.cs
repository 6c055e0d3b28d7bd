namespace VelnoRex.DataAnalytics
{
    /// <summary>
    /// A usage event: its name, category and value.
    /// </summary>
    public class TelemetryEvent
    {
        public string Name { get; private set; }

        public string Category { get; private set; }

        public double Value { get; private set; }

        public static TelemetryEvent Create(string name, string category, double value)
        {
            return new TelemetryEvent { Name = name, Category = category, Value = value };
        }
    }
}
