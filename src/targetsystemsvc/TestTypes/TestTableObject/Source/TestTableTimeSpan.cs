/*
 * Turns the duration text of a test table into a TimeSpan. Text containing a colon goes to
 * TimeSpan.Parse. Any other text, including null, must match the IEC-style pattern, and the ticks
 * of its number-unit parts are added up.
 */
namespace PELTELOR.ElreVia.TestTableObject
{
    using System;
    using System.Globalization;
    using System.Text.RegularExpressions;

    /// <summary>Duration read from an IEC 61131-3 duration such as <c>T#1m_30s</c>, or from a .NET time span such as <c>00:00:02</c></summary>
    public struct TestTableTimeSpan
    {
        /// <summary>
        /// Accepts an optional L?T(IME)?# prefix, an optional minus sign and one or more
        /// number-unit parts, each of which may be followed by an underscore, as in T#1m_30s or
        /// 2.5s.
        /// </summary>
        private static readonly Regex _syntax = new Regex(@"^(?:L?T(?:IME)?#)?(-)?((?:\d+(?:\.\d+)?(?:ms|us|ns|d|h|m|s)_?)+)$", RegexOptions.IgnoreCase);
        /// <summary>
        /// In the unit alternation, ms comes before m and s, so 5ms is matched as one part meaning
        /// 5 milliseconds and not as 5 minutes followed by a stray s.
        /// </summary>
        private static readonly Regex _part = new Regex(@"(\d+(?:\.\d+)?)(ms|us|ns|d|h|m|s)", RegexOptions.IgnoreCase);

        /// <summary>Creates the duration <paramref name="value"/></summary>
        public TestTableTimeSpan(TimeSpan value)
        {
            Value = value;
        }

        /// <summary>Duration</summary>
        public TimeSpan Value { get; }

        /// <summary>Reads <paramref name="stValue"/></summary>
        /// <exception cref="FormatException">Syntax error in <paramref name="stValue"/></exception>
        public static explicit operator TestTableTimeSpan(string stValue)
        {
            // For example, 00:00:02 takes this branch and yields 2 seconds, read with invariant
            // culture.
            if (stValue != null && stValue.Contains(':'))
                return new TestTableTimeSpan(TimeSpan.Parse(stValue, CultureInfo.InvariantCulture));
            Match match = _syntax.Match(stValue ?? "");
            if (!match.Success)
                throw new FormatException("'" + stValue + "' is no duration such as T#1m_30s");
            double dTicks = 0;
            // Tracing T#1m_30s: group 2 is 1m_30s, and the parts give 1 × 600,000,000 + 30 ×
            // 10,000,000 = 900,000,000 ticks, which is 90 seconds.
            foreach (Match part in _part.Matches(match.Groups[2].Value))
                dTicks += double.Parse(part.Groups[1].Value, CultureInfo.InvariantCulture) * UnitTicks(part.Groups[2].Value.ToLowerInvariant());
            // The cast truncates fractional ticks toward zero. The sign is applied only after all
            // the parts are summed.
            return new TestTableTimeSpan(TimeSpan.FromTicks((long)(match.Groups[1].Success ? -dTicks : dTicks)));
        }

        /// <summary>
        /// The caller lowercases the unit, and the pattern lets only seven units through, so the
        /// default arm only ever gets ns. That arm gives 0.01 ticks per nanosecond.
        /// </summary>
        private static double UnitTicks(string stUnit) => stUnit switch
        {
            "d" => TimeSpan.TicksPerDay,
            "h" => TimeSpan.TicksPerHour,
            "m" => TimeSpan.TicksPerMinute,
            "s" => TimeSpan.TicksPerSecond,
            "ms" => TimeSpan.TicksPerMillisecond,
            "us" => TimeSpan.TicksPerMicrosecond,
            _ => TimeSpan.TicksPerMicrosecond / 1000.0,
        };
    }
}
