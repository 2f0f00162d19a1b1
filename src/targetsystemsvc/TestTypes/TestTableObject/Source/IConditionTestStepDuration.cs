namespace PELTELOR.ElreVia.TestTableObject
{
    using System;
    using PELTELOR.ElreVia.Core.Components;

    /// <summary>Conditional duration of a test step. Conditions must be true after minimum or maximum duration.</summary>
    [ReleasedInterface]
    public interface IConditionTestStepDuration : ITestStepDuration
    {
        /// <summary>List of conditions</summary>
        ICheckList Conditions { get; }
        
        /// <summary>Table specific failure mode that overrides the global failure mode</summary>
        FailureMode? TimingFailureMode { get; set; }
        
        /// <summary>Minimum time how long the test step should wait</summary>
        /// <exception cref="FormatException">Syntax error in <paramref name="value"/></exception>
        /// <exception cref="ArgumentException"><paramref name="value"/> is zero or negative</exception>
        string MinTime { get; set; }

        /// <summary>Maximum time how long the test step should wait</summary>
        /// <exception cref="FormatException">Syntax error in <paramref name="value"/></exception>
        /// <exception cref="ArgumentException"><paramref name="value"/> is zero or negative</exception>
        string MaxTime { get; set; }

        /// <summary>Minimum number of cycles how long the test step should wait</summary>
        /// <exception cref="FormatException">Syntax error in <paramref name="value"/></exception>
        /// <exception cref="ArgumentException"><paramref name="value"/> is zero or negative</exception>
        /// <see cref="TestTableTimeSpan"/>
        long MinCycles { get; set; }
        
        /// <summary>Maximum number of cycles how long the test step should wait</summary>
        /// <exception cref="ArgumentException"><paramref name="value"/> is zero or negative</exception>
        /// <exception cref="FormatException">Syntax error in <paramref name="value"/></exception>
        /// <see cref="TestTableTimeSpan"/>
        long MaxCycles { get; set; }
    }
}
