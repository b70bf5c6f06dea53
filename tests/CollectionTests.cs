using System;
using System.Linq;
using Xunit;

namespace Zentevik.LanmeBex.DataSDK.Tests
{
    public class CollectionTests
    {
        class Ev : IMonitorEvent
        {
            public Ev(MonitorEventType type, int msec) { TypeOfEvent = type; Milliseconds = msec; }
            public MonitorEventType TypeOfEvent { get; private set; }
            public int Milliseconds { get; private set; }
            public DateTime Timestamp { get { throw new InvalidOperationException(); } }
            public bool TimestampIsValid { get { return false; } }
            public string Caption { get { return TypeOfEvent + "@" + Milliseconds; } }
        }

        class UnknownEv : Ev, IUnknownEvent
        {
            public UnknownEv(int msec) : base(MonitorEventType.remark, msec) { }
            public string AdditionalDetails { get { return ""; } }
        }

        class Trend : ITrending
        {
            public Trend(int msec) { Milliseconds = msec; }
            public int Milliseconds { get; private set; }
            public DateTime? Timestamp { get { return null; } }
            public int? NSamples { get { return 1; } }
        }

        static readonly int[] Times = { 10, 20, 20, 30 };

        static MonitorEventCollection Events(params int[] times)
        {
            var c = new MonitorEventCollection();
            foreach (int t in times) c.Add(new Ev(MonitorEventType.mark, t));
            return c;
        }

        static TrendingCollection Trends(params int[] times)
        {
            var c = new TrendingCollection();
            foreach (int t in times) c.Add(new Trend(t));
            return c;
        }

        /// <summary>The named query on the event collection: {result, idx_begin, idx_end}.</summary>
        static int[] Ask(MonitorEventCollection c, string op, int a, int b)
        {
            int i1 = 0, i2 = 0;
            switch (op)
            {
                case "FirstAfter": return new[] { c.FirstAfter(a) };
                case "FirstAtOrAfter": return new[] { c.FirstAtOrAfter(a) };
                case "LastBefore": return new[] { c.LastBefore(a) };
                case "LastAtOrBefore": return new[] { c.LastAtOrBefore(a) };
                case "OpenRange": return new[] { c.OpenRange(a, b, out i1, out i2), i1, i2 };
                default: return new[] { c.ClosedRange(a, b, out i1, out i2), i1, i2 };
            }
        }

        static int[] Ask(TrendingCollection c, string op, int a, int b)
        {
            int i1 = 0, i2 = 0;
            switch (op)
            {
                case "FirstAfter": return new[] { c.FirstAfter(a) };
                case "FirstAtOrAfter": return new[] { c.FirstAtOrAfter(a) };
                case "LastBefore": return new[] { c.LastBefore(a) };
                case "LastAtOrBefore": return new[] { c.LastAtOrBefore(a) };
                case "OpenRange": return new[] { c.OpenRange(a, b, out i1, out i2), i1, i2 };
                default: return new[] { c.ClosedRange(a, b, out i1, out i2), i1, i2 };
            }
        }

        [Fact]
        public void SelectAndExcludeByTypeSplitTheCollectionInOrder()
        {
            var c = new MonitorEventCollection();
            c.Add(new Ev(MonitorEventType.charge, 5));
            c.Add(new Ev(MonitorEventType.mark, 1));
            c.Add(new Ev(MonitorEventType.hr, 3));
            c.Add(new Ev(MonitorEventType.mark, 2));

            Assert.Equal(new[] { 1, 2 }, c.Select(MonitorEventType.mark).Select(e => e.Milliseconds));
            Assert.Equal(new[] { 5, 1, 2 }, c.Select(MonitorEventType.mark, MonitorEventType.charge).Select(e => e.Milliseconds));
            Assert.Equal(new[] { 5, 3 }, c.Exclude(MonitorEventType.mark).Select(e => e.Milliseconds));
            Assert.Equal(0, c.Select(MonitorEventType.spO2).Count);
            Assert.Equal(4, c.Exclude().Count);
            Assert.Equal(4, c.Count);
        }

        [Fact]
        public void SortOrdersByTimeAndKeepsEqualTimesInOrder()
        {
            var c = new MonitorEventCollection();
            foreach (var e in new[] { new Ev(MonitorEventType.mark, 30), new Ev(MonitorEventType.charge, 20),
                                      new Ev(MonitorEventType.hr, 10), new Ev(MonitorEventType.mark, 20) })
                c.Add(e);
            c.Sort();
            Assert.Equal(new[] { "hr@10", "charge@20", "mark@20", "mark@30" }, c.Select(e => e.Caption));

            var t = Trends(30, 10, 20);
            t.Sort();
            Assert.Equal(new[] { 10, 20, 30 }, t.Select(e => e.Milliseconds));
        }

        [Fact]
        public void NarrowingCastKeepsOnlyTheItemsOfTheTargetType()
        {
            var c = Events(1, 3);
            c.Add(new UnknownEv(2));
            c.Add(new UnknownEv(4));

            var unknown = (UnknownEventCollection)c;
            Assert.Equal(new[] { 2, 4 }, unknown.Select(e => e.Milliseconds));
            Assert.Equal(2, ((MonitorEventCollection)unknown).Count);
        }

        /// <summary>Stored times 10, 20, 20, 30; both collections answer alike.</summary>
        [Theory]
        [InlineData("FirstAfter", 5, 0, 0)]
        [InlineData("FirstAfter", 10, 0, 1)]
        [InlineData("FirstAfter", 20, 0, 3)]
        [InlineData("FirstAfter", 25, 0, 3)]
        [InlineData("FirstAfter", 30, 0, -1)]
        [InlineData("FirstAtOrAfter", 20, 0, 1)]
        [InlineData("FirstAtOrAfter", 15, 0, 1)]
        [InlineData("FirstAtOrAfter", 40, 0, 4)]
        [InlineData("LastBefore", 10, 0, -1)]
        [InlineData("LastBefore", 20, 0, 0)]
        [InlineData("LastBefore", 25, 0, 2)]
        [InlineData("LastBefore", 40, 0, 3)]
        [InlineData("LastAtOrBefore", 5, 0, -1)]
        [InlineData("LastAtOrBefore", 20, 0, 2)]
        [InlineData("LastAtOrBefore", 25, 0, 2)]
        [InlineData("OpenRange", 10, 30, 2, 1, 2)]
        [InlineData("OpenRange", 5, 35, 4, 0, 3)]
        [InlineData("OpenRange", 15, 20, 0, -1, -1)]
        [InlineData("OpenRange", 20, 20, 0, -1, -1)]
        [InlineData("OpenRange", 30, 40, 0, -1, -1)]
        [InlineData("ClosedRange", 20, 20, 2, 1, 2)]
        [InlineData("ClosedRange", 10, 30, 4, 0, 3)]
        [InlineData("ClosedRange", 11, 19, 0, -1, -1)]
        [InlineData("ClosedRange", 31, 40, 0, -1, -1)]
        [InlineData("ClosedRange", 30, 10, 0, -1, -1)]
        public void TimeQueriesAtAndBetweenStoredTimes(string op, int a, int b, params int[] expected)
        {
            Assert.Equal(expected, Ask(Events(Times), op, a, b));
            Assert.Equal(expected, Ask(Trends(Times), op, a, b));
        }

        [Theory]
        [InlineData("FirstAfter", 0, 0, -1)]
        [InlineData("FirstAtOrAfter", 0, 0, 0)]
        [InlineData("LastBefore", 0, 0, -1)]
        [InlineData("LastAtOrBefore", 0, 0, -1)]
        [InlineData("OpenRange", 0, 10, 0, -1, -1)]
        [InlineData("ClosedRange", 0, 10, 0, -1, -1)]
        public void TimeQueriesOnAnEmptyCollection(string op, int a, int b, params int[] expected)
        {
            Assert.Equal(expected, Ask(Events(), op, a, b));
            Assert.Equal(expected, Ask(Trends(), op, a, b));
        }
    }
}
