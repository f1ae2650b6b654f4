using System;
using System.Collections.Generic;
using System.Data;
using MELNELIN.eInfra.DiagnosticsSetup;
using InspectionDataManager = MELNELIN.eInspection.Data.Entities.DataManager;
using InspectionDBProperties = MELNELIN.eInspection.Data.Entities.ExtendDBProperties;
using InspectionDBParameters = MELNELIN.eInspection.Data.Entities.ExtendDBParameters;
using InspectionDBType = MELNELIN.eInspection.Data.Entities.DataBaseType;

namespace MELNELIN.Equipment.Data
{
    /// <summary>
    /// The eInspection equipment lookups (scan, search, configuration, rent-ready) that the
    /// eInspection managers call. They run the eInspection procedures named in the eInspection
    /// ExtendDBProperties, through the eInspection DataManager.
    /// </summary>
    public partial class Equipment
    {
        /// <summary>
        /// Runs the query once per company with the company set in the parameters and merges the
        /// results, as the eSales lookups above do. Returns null for an empty company list.
        /// </summary>
        private DataSet GetInspectionData(string dataBaseQuery, Dictionary<string, object> parameters, List<string> companylist, InspectionDBType databasetype)
        {
            // Created on first use and then kept on the instance, so later lookups and
            // SaveRentReady reuse the same DataManager.
            if (InspectionDataManager == null)
                InspectionDataManager = new InspectionDataManager();
            DataSet response = null;
            // An empty company list skips the loop and returns null, and every public lookup below
            // hands that null straight back to its caller.
            foreach (string company in companylist)
            {
                // The same dictionary serves every company and only the company entry changes
                // between calls, so the caller's other parameters are sent unchanged for each
                // company.
                parameters[InspectionDBParameters.COMPANY_NAME] = company;
                // The first company's DataSet becomes the result and later ones are merged into
                // it. Tables with the same name are combined, and where a primary key is set, a
                // later company's row replaces one with the same key.
                if (response == null)
                    response = InspectionDataManager.GetData(dataBaseQuery, parameters, databasetype);
                else
                    response.Merge(InspectionDataManager.GetData(dataBaseQuery, parameters, databasetype));
            }
            return response;
        }

        /// <summary>
        /// Method call to fetch the equipment of a scanned or typed unit number.
        /// </summary>
        public DataSet GetEquipmentByUnitNumber(string unitnumber, List<string> companylist, string userid)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentByUnitNumber_EquipmentData");
            // string.Join throws on a null companylist here, before the try block, so that case
            // never reaches TraceError.
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet response = null;
            try
            {
                // parameters is an instance field replaced on every call, and GetInspectionData
                // writes the company entry into this same dictionary.
                parameters = new Dictionary<string, object>();
                parameters.Add(InspectionDBParameters.UNIT_NUMBER, unitnumber);
                response = GetInspectionData(InspectionDBProperties.GET_EQUIPMENT_BY_UNITNUMBER, parameters, companylist, InspectionDBType.EXTEND);
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                // A bare throw keeps the original stack trace. The exit trace below is written
                // only when the lookup succeeds.
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentByUnitNumber_EquipmentData");
            return response;
        }

        /// <summary>
        /// Method call to fetch the equipment of a serial number (and cycle count number).
        /// </summary>
        public DataSet GetEquipmentBySerialNo(string serialno, string cyclecountno, List<string> companylist, string userid)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentBySerialNo_EquipmentData");
            TraceUtils.TraceInformation("Parameters - serialno:" + serialno + Environment.NewLine + "cyclecountno:" + cyclecountno + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet response = null;
            try
            {
                parameters = new Dictionary<string, object>();
                parameters.Add(InspectionDBParameters.SERIAL_NUMBER, serialno);
                // Both keys are always added, so a null cycle count number still goes out as an
                // entry for every company.
                parameters.Add(InspectionDBParameters.CYCLE_COUNT_NUMBER, cyclecountno);
                response = GetInspectionData(InspectionDBProperties.GET_EQUIPMENT_BY_SERIALNUMBER, parameters, companylist, InspectionDBType.EXTEND);
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentBySerialNo_EquipmentData");
            return response;
        }

        /// <summary>
        /// Method call to fetch the unit numbers matching the typed text.
        /// </summary>
        public DataSet SearchUnitNumbers(string searchtext, List<string> companylist, string userid)
        {
            TraceUtils.TraceMethodEntry("SearchUnitNumbers_EquipmentData");
            TraceUtils.TraceInformation("Parameters - searchtext:" + searchtext + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet response = null;
            try
            {
                parameters = new Dictionary<string, object>();
                // The typed text goes under the same key as an exact unit number; only the
                // procedure differs from GetEquipmentByUnitNumber.
                parameters.Add(InspectionDBParameters.UNIT_NUMBER, searchtext);
                response = GetInspectionData(InspectionDBProperties.GET_SUGGESTIONS_FOR_UNITNUMBER, parameters, companylist, InspectionDBType.EXTEND);
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SearchUnitNumbers_EquipmentData");
            return response;
        }

        /// <summary>
        /// Method call to fetch the serial numbers matching the typed text.
        /// </summary>
        public DataSet SearchSerialNos(string searchtext, List<string> companylist, string userid)
        {
            TraceUtils.TraceMethodEntry("SearchSerialNos_EquipmentData");
            TraceUtils.TraceInformation("Parameters - searchtext:" + searchtext + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet response = null;
            try
            {
                parameters = new Dictionary<string, object>();
                // The typed text goes under the same key as an exact serial number; only the
                // procedure differs from GetEquipmentBySerialNo.
                parameters.Add(InspectionDBParameters.SERIAL_NUMBER, searchtext);
                response = GetInspectionData(InspectionDBProperties.GET_SUGGESTIONS_FOR_SERIALNO, parameters, companylist, InspectionDBType.EXTEND);
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SearchSerialNos_EquipmentData");
            return response;
        }

        /// <summary>
        /// Method call to fetch the configuration of a unit for a customer.
        /// </summary>
        public DataSet GetEquipmentConfiguration(string unitnumber, List<string> companylist, string customercode, string userid)
        {
            TraceUtils.TraceMethodEntry("GetEquipmentConfiguration_EquipmentData");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet response = null;
            try
            {
                parameters = new Dictionary<string, object>();
                parameters.Add(InspectionDBParameters.UNIT_NUMBER, unitnumber);
                // The customer code is sent unchanged with the unit number for every company in
                // the list.
                parameters.Add(InspectionDBParameters.CUSTOMER_CODE, customercode);
                response = GetInspectionData(InspectionDBProperties.GET_EQUIPMENT_CONFIGURATION, parameters, companylist, InspectionDBType.EXTEND);
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetEquipmentConfiguration_EquipmentData");
            return response;
        }

        /// <summary>
        /// Method call to fetch the product categories of the companies.
        /// </summary>
        public DataSet GetProductCategory(List<string> companylist, string userid)
        {
            TraceUtils.TraceMethodEntry("GetProductCategory_EquipmentData");
            TraceUtils.TraceInformation("Parameters - userid:" + userid + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet response = null;
            try
            {
                // No lookup key is added, so the only parameter sent is the company entry that
                // GetInspectionData sets.
                parameters = new Dictionary<string, object>();
                response = GetInspectionData(InspectionDBProperties.GET_PRODUCT_CATEGORY, parameters, companylist, InspectionDBType.EXTEND);
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetProductCategory_EquipmentData");
            return response;
        }

        /// <summary>
        /// Method call to fetch the configuration lines of a unit.
        /// </summary>
        public DataSet GetUnitConfiguration(string unitnumber, List<string> companylist, string userid)
        {
            TraceUtils.TraceMethodEntry("GetUnitConfiguration_EquipmentData");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet response = null;
            try
            {
                parameters = new Dictionary<string, object>();
                parameters.Add(InspectionDBParameters.UNIT_NUMBER, unitnumber);
                response = GetInspectionData(InspectionDBProperties.GET_UNIT_CONFIGURATION, parameters, companylist, InspectionDBType.EXTEND);
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetUnitConfiguration_EquipmentData");
            return response;
        }

        /// <summary>
        /// Method call to fetch the equipment of the user's unsubmitted inspections (local database).
        /// </summary>
        public DataSet GetUnsubmittedInspectionEqpConfig(string username, List<string> companylist, string userid)
        {
            TraceUtils.TraceMethodEntry("GetUnsubmittedInspectionEqpConfig_EquipmentData");
            TraceUtils.TraceInformation("Parameters - username:" + username + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet response = null;
            try
            {
                parameters = new Dictionary<string, object>();
                parameters.Add(InspectionDBParameters.USER_NAME, username);
                // This is the only lookup here aimed at the LOCAL database type; all the others
                // use EXTEND.
                response = GetInspectionData(InspectionDBProperties.GET_UNSUBMITTED_INSPECTION_EQUIPMENT, parameters, companylist, InspectionDBType.LOCAL);
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetUnsubmittedInspectionEqpConfig_EquipmentData");
            return response;
        }

        /// <summary>
        /// Method call to fetch the service job codes of a company.
        /// </summary>
        public DataSet GetJobCodes(string company, string userid)
        {
            TraceUtils.TraceMethodEntry("GetJobCodes_EquipmentData");
            TraceUtils.TraceInformation("Parameters - company:" + company + Environment.NewLine + "userid:" + userid);
            DataSet response = null;
            try
            {
                parameters = new Dictionary<string, object>();
                // The single company is wrapped in a list so the shared loop runs exactly once; a
                // null company still runs once, with a null company entry.
                response = GetInspectionData(InspectionDBProperties.GET_JOBCODES, parameters, new List<string> { company }, InspectionDBType.EXTEND);
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetJobCodes_EquipmentData");
            return response;
        }

        /// <summary>
        /// Method call to fetch the rent-ready flag of a unit.
        /// </summary>
        public DataSet GetRentReady(string unitnumber, List<string> companylist, string userid)
        {
            TraceUtils.TraceMethodEntry("GetRentReady_EquipmentData");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            DataSet response = null;
            try
            {
                parameters = new Dictionary<string, object>();
                parameters.Add(InspectionDBParameters.UNIT_NUMBER, unitnumber);
                response = GetInspectionData(InspectionDBProperties.GET_RENTREADY, parameters, companylist, InspectionDBType.EXTEND);
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentReady_EquipmentData");
            return response;
        }

        /// <summary>
        /// Method call to save the rent-ready flag of a unit, once per company. Returns the rows
        /// the saves affected.
        /// </summary>
        public int SaveRentReady(string unitnumber, List<string> companylist, string rentready, string userid)
        {
            TraceUtils.TraceMethodEntry("SaveRentReady_EquipmentData");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "rentready:" + rentready + Environment.NewLine + "userid:" + userid + Environment.NewLine + "companylist:" + string.Join(",", companylist));
            int result = 0;
            try
            {
                // SaveRentReady calls SetData directly rather than GetInspectionData, so it
                // repeats the lazy creation.
                if (InspectionDataManager == null)
                    InspectionDataManager = new InspectionDataManager();
                parameters = new Dictionary<string, object>();
                parameters.Add(InspectionDBParameters.UNIT_NUMBER, unitnumber);
                parameters.Add(InspectionDBParameters.RENT_READY, rentready);
                // Affected row counts are added up across companies, and an empty list returns 0.
                // If one company's save throws, the saves already made for earlier companies are
                // not undone here before the rethrow.
                foreach (string company in companylist)
                {
                    // Only the company entry changes on each pass; the unit number and rent-ready
                    // value stay the same.
                    parameters[InspectionDBParameters.COMPANY_NAME] = company;
                    result += InspectionDataManager.SetData(InspectionDBProperties.SAVE_RENTREADY, parameters, InspectionDBType.EXTEND);
                }
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("SaveRentReady_EquipmentData");
            return result;
        }

        /// <summary>
        /// Method call to fetch the rental availability (contract and customer) of a unit in one
        /// company.
        /// </summary>
        public DataSet GetRentalDetails(string unitnumber, string company, string userid)
        {
            TraceUtils.TraceMethodEntry("GetRentalDetails_EquipmentData");
            TraceUtils.TraceInformation("Parameters - unitnumber:" + unitnumber + Environment.NewLine + "company:" + company + Environment.NewLine + "userid:" + userid);
            DataSet response = null;
            try
            {
                parameters = new Dictionary<string, object>();
                parameters.Add(InspectionDBParameters.UNIT_NUMBER, unitnumber);
                // The single company is wrapped in a list so the shared per-company loop runs
                // exactly once.
                response = GetInspectionData(InspectionDBProperties.GET_UNIT_DETAILS, parameters, new List<string> { company }, InspectionDBType.EXTEND);
            }
            catch (Exception exception)
            {
                TraceUtils.TraceError(exception.Message);
                throw;
            }
            TraceUtils.TraceMethodExit("GetRentalDetails_EquipmentData");
            return response;
        }
    }
}
