/*
 * Turns the history query into SQL text and checks that it reads the dbo history table and names
 * each of four columns in brackets.
 */
using Xunit;

namespace EmployeesAvailability.Tests
{
    public class EmployeesAvailabilityEntitiesTests
    {
        [Fact]
        public void HistoryQueryReadsTheHistoryTableAndItsColumns()
        {
            var sql = new EmployeesAvailabilityEntities().EmployeesAvailabilityHistory.ToString();

            Assert.Contains("FROM [dbo].[EmployeesAvailabilityHistory]", sql);
            foreach (var column in new[] { "id", "employeeLogin", "sampleTime", "availability" })
                Assert.Contains("[" + column + "]", sql);
        }
    }
}
