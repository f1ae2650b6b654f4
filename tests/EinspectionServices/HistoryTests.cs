/*
 * Reads a unit's inspection history and the history of a list of rental lines from the transaction
 * service, then checks the reference check-in row, its order and its print data. History posts one
 * request and turns the result array into row dictionaries through InspectionTests.Result, and
 * ReportTests calls it too. Both tests are in the "Unit U1100" collection, so xUnit runs them one
 * after another with the other classes that use that unit.
 */
using System.Collections.Generic;
using System.Linq;
using MELNELIN.Tests.Support;
using Xunit;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// Inspection history of a unit and of the units on rental lines (eTransactionService.svc over 018
    /// InspectionManager: usp_GetInspectionHistory, the ERP's service order status, the print data of each).
    /// Check-in 9003 of unit U1100 (service order SO-9001, open in the ERP; rental contract RC-100) is a
    /// reference row of db/24_einspection_inspections.sql.
    /// </summary>
    [Collection("Unit U1100")]
    public class HistoryTests
    {
        /// <summary>
        /// Sends the unit as both baseunitno and unitno, with no old parent unit, company 100,
        /// dealer 1001 and a zero time zone offset. The result must come back as an object[] of
        /// objects: any other shape throws on the casts.
        /// </summary>
        internal static Dictionary<string, object>[] History(string unit)
        {
            return ((object[])InspectionTests.Result(Service.Post(InspectionTests.Transactions + "getequipmenthistory", new
            {
                accesstoken = "t", userid = "1", username = "admin", baseunitno = unit, oldparentunit = "", unitno = unit,
                companylist = new[] { "100" }, clienttimezoneoffset = "0", dealercode = "1001",
            }), "GetEquipmentHistory")).Cast<Dictionary<string, object>>().ToArray();
        }

        [Fact]
        public void UnitHistoryListsItsActivitiesWithServiceOrderStatusAndPrintData()
        {
            Dictionary<string, object>[] history = History(InspectionTests.Unit);
            // Single fails if row 9003 is missing or appears twice, and the (int) cast needs
            // ResponseLinesID to arrive as an integer.
            Dictionary<string, object> checkin = history.Single(h => (int)h["ResponseLinesID"] == 9003);

            Assert.Equal("Checkin Activity", checkin["ActivityName"]);
            Assert.Equal("SO-9001", checkin["ServiceOrderNo"]);
            Assert.Equal("Open", checkin["ServiceOrderStatus"]);
            Assert.Equal("SC1_Checkin_SN_1100_U1100_9003.pdf", checkin["Filename"]);
            Assert.Equal("RC-100", checkin["RentalContractNo"]);
            // The print data is a nested object, and Hours comes back as the string "1234", not a
            // number.
            Assert.Equal("1234", ((Dictionary<string, object>)checkin["PrintDataObject"])["Hours"]);
            // Newest first.
            Assert.Equal(history.Select(h => (int)h["ResponseLinesID"]).OrderByDescending(i => i), history.Select(h => (int)h["ResponseLinesID"]));

            // An unknown unit must give an empty array: a null result would make Cast throw
            // instead of returning nothing.
            Assert.Empty(History("U-NONE"));
        }

        [Fact]
        public void RentalHistoryCoversEachUnitOfTheRentalLines()
        {
            // The rental lines mix the unit with the unknown "U-NONE", while baseunitno and unitno
            // stay empty, so rows can only come from the lines.
            Dictionary<string, object>[] history = ((object[])InspectionTests.Result(Service.Post(InspectionTests.Transactions + "getrentalequipmenthistory", new
            {
                accesstoken = "t", userid = "1", username = "admin", baseunitno = "", unitno = "",
                rentallines = new[] { InspectionTests.Unit, "U-NONE" }, companylist = new[] { "100" }, clienttimezoneoffset = "0", dealercode = "1001",
            }), "GetRentalEquipmentHistory")).Cast<Dictionary<string, object>>().ToArray();

            Assert.Contains(history, h => (int)h["ResponseLinesID"] == 9003 && (string)h["RentalContractNo"] == "RC-100");
            // Every row belongs to U1100, so "U-NONE" adds nothing. The Contains check above
            // ensures the list isn't empty, which would let this pass trivially.
            Assert.All(history, h => Assert.Equal(InspectionTests.Unit, h["UnitNo"]));
        }
    }
}
