/*
 * Test double for IAnalytics that stores each event as its category, action and label joined by
 * single spaces.
 */
using System.Collections.Generic;
using Analytics;

namespace Monetization.Payments.Tests.TestDoubles
{
    public class RecordingAnalytics : IAnalytics
    {
        public List<string> Events { get; } = new();

        public void SendEvent(string category, string action, string label) => Events.Add($"{category} {action} {label}");
    }
}
