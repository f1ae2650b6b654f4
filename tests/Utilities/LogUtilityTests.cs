/*
 * Checks that trace logging is picked only for TraceLogUsers names, matching "Tracer " to "tracer"
 * despite case and trailing space.
 */
using MELNELIN.eInspection.Utilities;
using Xunit;

namespace MELNELIN.Tests.Utilities
{
    public class LogUtilityTests
    {
        [Fact]
        public void GetEmpForTraceLog_PicksOnlyTheUsersOfTheSetting()
        {
            // tests/App.config: TraceLogUsers = "tracer".
            Assert.True(LogUtility.GetEmpForTraceLog("Tracer "));
            Assert.False(LogUtility.GetEmpForTraceLog("other"));
            // Null gives false, not an exception.
            Assert.False(LogUtility.GetEmpForTraceLog(null));
        }
    }
}
