using System;
using System.Collections.Generic;
using System.Linq;

namespace MELNELIN.eSales.Utilities
{
    /// <summary>
    /// The ERP's department codes and the names the eSales layers use for them (the names the
    /// local receivables path uses as keys), numbered in the order the code lists its departments
    /// everywhere: equipment, parts, rental, service.
    /// </summary>
    public static class Department
    {
        private static readonly Dictionary<int, string> departments = new Dictionary<int, string>
        {
            { 1, "EQUIPMENT" },
            { 2, "PARTS" },
            { 3, "RENTAL" },
            { 4, "SERVICE" }
        };

        /// <summary>The department's name; an unknown code gives the code as text.</summary>
        public static string Get(int deptCode)
        {
            string name;
            return departments.TryGetValue(deptCode, out name) ? name : deptCode.ToString();
        }

        /// <summary>
        /// The department's code for a name (case-insensitive; "PART" and "PARTS" both mean
        /// parts); an unknown name gives 0.
        /// </summary>
        public static long Get(string deptName)
        {
            string name = (deptName ?? string.Empty).Trim().ToUpperInvariant();
            if (name == "PART")
                name = "PARTS";
            return departments.Where(d => d.Value == name).Select(d => d.Key).FirstOrDefault();
        }
    }
}
