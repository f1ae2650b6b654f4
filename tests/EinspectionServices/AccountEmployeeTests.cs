/*
 * Queries ERP employee data through the user service and checks employee names, a department, and
 * an empty answer for an unknown company. It then creates a user tied to an employee with no
 * service centre. Last, it finds that user through the verify call, filtered by user name.
 */
using System.Collections.Generic;
using System.Linq;
using MELNELIN.Tests.Support;
using Xunit;
using static MELNELIN.Tests.EinspectionServices.AccountSignInTests;

namespace MELNELIN.Tests.EinspectionServices
{
    /// <summary>
    /// ERP employee lookups over HTTP, as the admin site's user profile page sends them (db/20_users.sql ERP rows), and
    /// the users whose employees work outside a service office.
    /// </summary>
    public class AccountEmployeeTests
    {
        [Fact]
        public void EmployeesOfAServiceCenterAndAnEmployeesDepartment()
        {
            object[] employees = (object[])Service.Post(Users + "extendemployees", new { accesstoken = "", userid = "1", servicecentercode = "SC01", companyname = "100" })
                .Json["GetExtendEmployeesResult"];
            object department = Service.Post(Users + "getemployeedept", new { accesstoken = "", empid = "E1003", company = "100" }).Json["GetExtendUserDepartmentInfoResult"];
            object unknown = Service.Post(Users + "getemployeedept", new { accesstoken = "", empid = "E1003", company = "200" }).Json["GetExtendUserDepartmentInfoResult"];

            // E1002 is expected before E1001, so the list is not in employee-number order; Adam
            // Smith before Jane Doe fits an order by name.
            Assert.Equal(new[] { "E1002:Adam Smith", "E1001:Jane Doe" },
                employees.Cast<Dictionary<string, object>>().Select(e => e["EmployeeNo"] + ":" + e["EmployeeName"]).ToArray());
            Assert.Equal("SC02", department);
            // Employee E1003 has no department in company 200, and the service answers an empty
            // string rather than null.
            Assert.Equal("", unknown);
        }

        [Fact]
        public void UserOutsideAServiceOfficeIsFoundInTheDealersCompanies()
        {
            string name = CreateUser("2", "E1004"); // department ADMIN of company 100, no service centre

            // The where clause matches U.UserName against the new random name, so Single expects
            // exactly this user among dealer 1001's results.
            object[] found = (object[])Service.Post(Users + "employeesdept/verify", new
            {
                accesstoken = "", dealercode = "1001", whereclause = new { whereclauselist = new[] { new { Key = "U.UserName", Value = name } } }
            }).Json["VerifyEmployeesDeptResult"];

            Assert.Equal("E1004", ((Dictionary<string, object>)found.Single())["EmployeeNo"]);
        }
    }
}
