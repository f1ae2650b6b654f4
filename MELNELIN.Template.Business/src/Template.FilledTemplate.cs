/*
 * Reads single attributes of a unit (hour meter, received-from, location, stock status, RFID
 * number, product category, customer name, parts rep) from the first row of a DataSet returned by
 * the shared TemplateData object, and builds a filled template by deserializing stored response
 * JSON. Every public lookup has the same shape: decide once whether trace logging is on for the
 * user, create TemplateData on first use, query, read one column, log the end, and on failure log
 * the parameters and rethrow. GetFilledTemplate walks the body section's attachment-list fields.
 * For each one it asks GetInputParametersForData which values to send for the field's data source,
 * posts them to the equipment service, and merges the reply with the field's stored configuration
 * through GetMergedConfiguration. The refreshconfiguration argument then decides whether the
 * merged or the stored configuration ends up in the field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MELNELIN.eInspection.ZensaTra;
using MELNELIN.eInspection.Entities;
using MELNELIN.Template.Data;
using MELNELIN.eInspection.Utilities;
using System.Reflection;
using FieldInfo = MELNELIN.eInspection.Entities.FieldInfo;
using System.Configuration;

namespace MELNELIN.Template.Business
{
		public partial class Template
		{

				/// <summary>
				/// Returns the HOURMETER column of the unit's first row, rounded to two decimal
				/// places when it parses as a decimal; an empty string comes back when no row is
				/// found.
				/// </summary>
				public string GetEquipmentHourMeter(string accesstoken, string unitno, List<string> companylist, string userid)
				{
						string returnValue = string.Empty;
						// methodName joins the class prefix and the reflected name of the running
						// method, so every log entry of one call carries the same label.
						string methodName = className + MethodBase.GetCurrentMethod().Name;
						string strParams = string.Empty;
						string id = string.Empty;
						try
						{
								// Logging is decided once per call: the global switch and the
								// per-user trace setting must both be on. The same flag gates the
								// start and end entries, so they appear in pairs for a successful
								// call.
								bool enableLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
								if (enableLogFlag)
								{
										// Only the first entry of companylist is logged, and
										// reading it needs the list to hold at least one entry;
										// the token goes through MaskSecret before it is written.
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strParams, "", "", "");
								}
								// TemplateData is created on first use and then reused by every
								// later lookup on this instance.
								if (TemplateData == null)
								{
										TemplateData = new Data.Template();
								}
								DataSet dsUnitData = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid, "");
								// Only the first row of the first table is read; further rows are
								// ignored. A database NULL in the column becomes an empty string
								// through DBNull.ToString, and a missing column makes the DataRow
								// indexer throw ArgumentException.
								if (dsUnitData != null && dsUnitData.Tables[0].Rows.Count > 0)
								{
										returnValue = dsUnitData.Tables[0].Rows[0]["HOURMETER"].ToString();
								}
								decimal val;
								val = 0;
								// Example: "123.456" parses and rounds to 123.46; a non-numeric
								// text such as "N/A" fails TryParse and is returned unchanged, as
								// is an empty string. Math.Round on decimal rounds half to even,
								// so 2.345 becomes 2.34. Parsing and ToString both use the current
								// culture.
								if (decimal.TryParse(returnValue, out val))
								{
										val = Math.Round(val, 2);
										returnValue = val.ToString();
								}
								if (enableLogFlag)
								{
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
								}
						}
						catch (Exception e)
						{
								// strParams is still empty here when logging was off or the
								// exception came before it was built, so the parameters are
								// written with the exception entry either way.
								if (strParams == string.Empty)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
								}
								LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParams, "", e.Message, e.StackTrace);
								// A plain throw keeps the original stack trace for the caller
								// after the exception has been logged.
								throw;

						}
						return returnValue;
				}

				/// <summary>
				/// Same pattern as GetEquipmentHourMeter, but queries through the dedicated
				/// GetReceivedFrom data call instead of GetUnitData and returns the RECEIVEDFROM
				/// column as stored, without trimming or rounding.
				/// </summary>
				public string GetReceivedFrom(string accesstoken, string unitno, List<string> companylist, string userid)
				{
						string returnValue = string.Empty;
						string methodName = className + MethodBase.GetCurrentMethod().Name;
						string strParams = string.Empty;
						string id = string.Empty;
						try
						{
								bool enableLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
								if (enableLogFlag)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strParams, "", "", "");
								}
								if (TemplateData == null)
								{
										TemplateData = new Data.Template();
								}
								DataSet dsUnitData = TemplateData.GetReceivedFrom(unitno, companylist, userid);
								if (dsUnitData != null && dsUnitData.Tables[0].Rows.Count > 0)
								{
										returnValue = dsUnitData.Tables[0].Rows[0]["RECEIVEDFROM"].ToString();
								}
								if (enableLogFlag)
								{
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
								}
						}
						catch (Exception e)
						{
								if (strParams == string.Empty)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
								}
								LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParams, "", e.Message, e.StackTrace);
								throw;

						}
						return returnValue;
				}

				/// <summary>
				/// Returns the LOCATION column from the dedicated GetLocation data call; the access
				/// token is not passed to the data layer here, only used for logging.
				/// </summary>
				public string GetLocation(string accesstoken, string unitno, List<string> companylist, string userid)
				{
						string returnValue = string.Empty;
						string methodName = className + MethodBase.GetCurrentMethod().Name;
						string strParams = string.Empty;
						string id = string.Empty;
						try
						{
								bool enableLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
								if (enableLogFlag)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strParams, "", "", "");
								}
								if (TemplateData == null)
								{
										TemplateData = new Data.Template();
								}
								DataSet dsUnitData = TemplateData.GetLocation(unitno, companylist, userid);
								if (dsUnitData != null && dsUnitData.Tables[0].Rows.Count > 0)
								{
										returnValue = dsUnitData.Tables[0].Rows[0]["LOCATION"].ToString();
								}
								if (enableLogFlag)
								{
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
								}
						}
						catch (Exception e)
						{
								if (strParams == string.Empty)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
								}
								LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParams, "", e.Message, e.StackTrace);
								throw;

						}
						return returnValue;
				}

				/// <summary>
				/// Reads STOCKSTATUS from the same GetUnitData query used by the hour meter lookup,
				/// with an empty customer code.
				/// </summary>
				public string GetStockStatus(string accesstoken, string unitno, List<string> companylist, string userid)
				{
						string returnValue = string.Empty;
						string methodName = className + MethodBase.GetCurrentMethod().Name;
						string strParams = string.Empty;
						string id = string.Empty;
						try
						{
								bool enableLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
								if (enableLogFlag)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strParams, "", "", "");
								}
								if (TemplateData == null)
								{
										TemplateData = new Data.Template();
								}
								DataSet dsUnitData = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid, "");
								if (dsUnitData != null && dsUnitData.Tables[0].Rows.Count > 0)
								{
										returnValue = dsUnitData.Tables[0].Rows[0]["STOCKSTATUS"].ToString();
								}
								if (enableLogFlag)
								{
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
								}
						}
						catch (Exception e)
						{
								if (strParams == string.Empty)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
								}
								LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParams, "", e.Message, e.StackTrace);
								throw;

						}
						return returnValue;
				}

				/// <summary>
				/// Returns RFIDNUMBER with surrounding whitespace removed, or an empty string when
				/// the unit has no row.
				/// </summary>
				public string GetRFIDNumber(string accesstoken, string unitno, List<string> companylist, string userid)
				{
						string returnValue = string.Empty;
						string methodName = className + MethodBase.GetCurrentMethod().Name;
						string strParams = string.Empty;
						string id = string.Empty;
						try
						{
								bool enableLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
								if (enableLogFlag)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strParams, "", "", "");
								}
								if (TemplateData == null)
								{
										TemplateData = new Data.Template(); ;
								}
								DataSet dsUnitData = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid, "");
								if (dsUnitData != null && dsUnitData.Tables[0].Rows.Count > 0)
								{
										returnValue = dsUnitData.Tables[0].Rows[0]["RFIDNUMBER"].ToString();
								}
								// returnValue starts as string.Empty and row values are converted
								// with ToString, so Trim runs on every path that reaches here.
								if (returnValue != null)
								{
										returnValue = returnValue.Trim();
								}
								if (enableLogFlag)
								{
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
								}
						}
						catch (Exception e)
						{
								if (strParams == string.Empty)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
								}
								LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParams, "", e.Message, e.StackTrace);
								throw;

						}
						return returnValue;
				}

				/// <summary>
				/// Builds the response for a stored response line: deserializes its ResponseText
				/// into TemplateInfo, copies IsActivitySubmissionRestricted from the same row, and
				/// refreshes attachment-list fields of the body section from the equipment service.
				/// When no row is found, TemplateInfo stays null and the restriction flag stays
				/// false.
				/// </summary>
				private TemplateObject GetFilledTemplate(string accesstoken, string responselineid, string productcategoryname, List<string> companylist, string username, string dealercode, string templatetype, string unitno, string clienttimezoneoffset, string userid, string refreshconfiguration, string customercode)
				{
						string methodName = className + MethodBase.GetCurrentMethod().Name;
						string strParams = string.Empty;
						string id = string.Empty;
						TemplateObject TemplateResponseData = new TemplateObject();
						TemplateResponseData.IsActivitySubmissionRestricted = false;
						TemplateInfo objTemplateJsonData = null;
						DataSet dsResponseLineDetails = new DataSet();

						string extendequipmentconfiguration = string.Empty;
						string localequipmentconfiguration = string.Empty;
						string localunitconfiguration = string.Empty;

						// These keys are the only values GetInputParametersForData can read for
						// this call; it casts each one to string, so companylist is stored already
						// serialized to JSON. The client time zone offset is stored under the key
						// "clienttimezone".
						Dictionary<string, object> parameterDictionary = new Dictionary<string, object>();
						parameterDictionary.Add("accesstoken", accesstoken);
						parameterDictionary.Add("companylist", MELNELIN.eInspection.Utilities.JSONHelper.JsonSerializer<List<string>>(companylist));
						parameterDictionary.Add("responselineid", responselineid);
						parameterDictionary.Add("templatetype", templatetype);
						parameterDictionary.Add("dealercode", dealercode);
						parameterDictionary.Add("unitno", unitno);
						parameterDictionary.Add("clienttimezone", clienttimezoneoffset);
						parameterDictionary.Add("productcategoryname", productcategoryname);
						parameterDictionary.Add("userid", userid);
						parameterDictionary.Add("customercode", customercode);

						try
						{
								bool enableLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
								if (enableLogFlag)
								{
										// When logging is on, dealercode, templatetype and unitno
										// must not be null, since ToString is called on each, and
										// companylist must hold at least one entry.
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "responselineid:" + responselineid + Environment.NewLine + "productcategoryname:" + productcategoryname + Environment.NewLine + "username:" + username + Environment.NewLine + "dealercode:" + dealercode.ToString() + Environment.NewLine + "templatetype:" + templatetype.ToString() + Environment.NewLine + "unitno:" + unitno.ToString() + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine + "refreshconfiguration:" + refreshconfiguration + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strParams, "", "", "");
								}
								if (TemplateData == null)
								{
										TemplateData = new Data.Template();
								}

								// The data layer receives companylist as a list, while the values
								// sent to the equipment service carry it as the JSON text built
								// above.
								dsResponseLineDetails = TemplateData.GetFilledTemplate(responselineid, productcategoryname, companylist, username, dealercode, userid, "");

								if (dsResponseLineDetails != null && dsResponseLineDetails.Tables[0].Rows.Count > 0)
								{
										objTemplateJsonData = MELNELIN.eInspection.Utilities.JSONHelper.JsonDeserialize<TemplateInfo>(dsResponseLineDetails.Tables[0].Rows[0]["ResponseText"].ToString());
										// Convert.ToBoolean on the row value throws
										// InvalidCastException if the column holds a database
										// NULL; the exception is logged and rethrown.
										TemplateResponseData.IsActivitySubmissionRestricted = Convert.ToBoolean(dsResponseLineDetails.Tables[0].Rows[0]["IsActivitySubmissionRestricted"]);
								}

								if (objTemplateJsonData != null)
								{
										// When TemplateInfo deserialized, its SectionInfo list
										// must not be null, since the foreach below iterates it
										// directly.
										List<SectionInfo> lsSectionInfo = objTemplateJsonData.SectionInfo;
										foreach (SectionInfo objsectionInfo in lsSectionInfo)
										{
												// Section names are compared lower-cased and
												// trimmed, so "Body " and "BODY" both match. Header,
												// footer and any other name except body are left
												// untouched.
												switch (objsectionInfo.SectionName.ToLower().Trim())
												{
														case "header":
														case "footer":
																break;
														default:
																if (objsectionInfo.SectionName.ToLower().Trim() == "body")
																{
																		if (objsectionInfo.FieldInfo != null)
																		{
																				List<FieldInfo> lsFieldInfo = objsectionInfo.FieldInfo;
																				foreach (FieldInfo objFieldInfo in lsFieldInfo)
																				{
																						// A field is refreshed only when it has a DataSource
																						// and its FieldType, compared lower-cased after
																						// trimming, is attachmentlist. FieldType must not be
																						// null here, because ToLower is called on it.
																						if (objFieldInfo.DataSource != null && objFieldInfo.FieldType.ToLower().Trim() == "attachmentlist")
																						{
																								if (objFieldInfo.FieldType.ToLower().Trim() == "attachmentlist")
																								{
																										// The field's current value is kept as the local
																										// configuration before anything changes it, so both
																										// the merge and the non-"true" refresh branch work
																										// from the stored value.
																										localequipmentconfiguration = objFieldInfo.UDSelectedOption;
																										Dictionary<string, string> equipmentconfigurationInputParams = GetInputParametersForData(parameterDictionary, objFieldInfo.DataSource, userid);
																										string jsonEquipmentconfigurationParams = MELNELIN.eInspection.Utilities.JSONHelper.DictionaryToJson(equipmentconfigurationInputParams);
																										// The request body is the JSON of the chosen
																										// parameters, posted to the URL in the
																										// EquipmentService app setting, with the field's
																										// DataSource passed along to RestClient.
																										RestClient registrationClient = new RestClient(ConfigurationManager.AppSettings["EquipmentService"], HttpVerb.POST, jsonEquipmentconfigurationParams, objFieldInfo.DataSource);
																										string content = registrationClient.MakeRequest();
																										// An empty reply is turned into null so the merge
																										// receives no extend configuration rather than an
																										// empty string.
																										if (content == "")
																										{
																												extendequipmentconfiguration = null;
																										}
																										else
																										{
																												extendequipmentconfiguration = content;
																										}
																								}
																								// The merge runs only for attachment-list fields
																								// that have a DataSource. It uses the extend and
																								// local values that were just set for this field
																								// above.
																								localunitconfiguration = GetMergedConfiguration(extendequipmentconfiguration, localequipmentconfiguration);

																								// Example: with refreshconfiguration null or "true"
																								// and a non-empty merge result, the merged JSON is
																								// stored. Any other value, including "True" or
																								// "false" since the comparison is case-sensitive,
																								// writes back the stored local configuration,
																								// leaving the field as it was. A null or empty merge
																								// result leaves the field unchanged in the null and
																								// "true" cases.
																								if (refreshconfiguration != null)
																								{
																										if (refreshconfiguration == "true")
																										{
																												if (localunitconfiguration != null && localunitconfiguration != "")
																												{
																														objFieldInfo.UDSelectedOption = localunitconfiguration;
																												}
																										}
																										else
																										{
																												objFieldInfo.UDSelectedOption = localequipmentconfiguration;
																										}
																								}
																								else
																								{
																										if (localunitconfiguration != null && localunitconfiguration != "")
																										{
																												objFieldInfo.UDSelectedOption = localunitconfiguration;
																										}

																								}
																						}
																				}
																		}
																}
																break;
												}

										}
								}

								string htmlTemplate = string.Empty;
								// HTMLTemplate is set to an empty string on every path that
								// reaches here; the content travels only through TemplateInfo.
								TemplateResponseData.TemplateInfo = objTemplateJsonData;
								TemplateResponseData.HTMLTemplate = htmlTemplate;
								if (enableLogFlag)
								{
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
								}

						}
						catch (Exception e)
						{
								if (strParams == string.Empty)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "responselineid:" + responselineid + Environment.NewLine + "productcategoryname:" + productcategoryname + Environment.NewLine + "username:" + username + Environment.NewLine + "dealercode:" + dealercode.ToString() + Environment.NewLine + "templatetype:" + templatetype.ToString() + Environment.NewLine + "unitno:" + unitno.ToString() + Environment.NewLine + "clienttimezoneoffset:" + clienttimezoneoffset + Environment.NewLine + "refreshconfiguration:" + refreshconfiguration + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
								}
								LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParams, "", e.Message, e.StackTrace);
								throw;

						}
						return TemplateResponseData;

				}
				/// <summary>
				/// Chooses which request values to send for a data source name and copies them out
				/// of inputUserObjects under the names the service expects. Matching is exact and
				/// case-sensitive; an unknown name returns an empty dictionary.
				/// </summary>
				private Dictionary<string, string> GetInputParametersForData(Dictionary<string, object> inputUserObjects, string datasource, string userid)
				{
						Dictionary<string, string> inputParam = new Dictionary<string, string>();
						string methodName = className + MethodBase.GetCurrentMethod().Name;
						string strParams = string.Empty;
						string id = string.Empty;
						try
						{
								bool enableLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
								if (enableLogFlag)
								{
										strParams = "Parameters - " + "datasource:" + datasource + Environment.NewLine + "userid:" + userid + Environment.NewLine;
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strParams, "", "", "");
								}

								// Each case reads keys through the indexer, so a key absent from
								// inputUserObjects throws KeyNotFoundException, which is logged
								// and rethrown; a value that is not a string makes the cast throw
								// InvalidCastException.
								switch (datasource)
								{
										case "servicecenter":
										case "purpose":
										case "date":
										case "extendemployee":
										case "fielddata":
												// Keys are renamed on the way out: the stored
												// "clienttimezone" value is sent as
												// clienttimezoneoffset.
												inputParam.Add("accesstoken", ((string)inputUserObjects["accesstoken"]));
												inputParam.Add("clienttimezoneoffset", ((string)inputUserObjects["clienttimezone"]));
												inputParam.Add("companylist", ((string)inputUserObjects["companylist"]));
												inputParam.Add("userid", ((string)inputUserObjects["userid"]));
												inputParam.Add("dealercode", ((string)inputUserObjects["dealercode"]));
												inputParam.Add("extendemployeeid", ((string)inputUserObjects["extendemployeeid"]));
												inputParam.Add("unitno", ((string)inputUserObjects["unitno"]));
												break;

										case "model":
										case "unitno":
										case "serialno":
										case "manufacturer":
										case "modelyear":
										case "hourmeter":
										case "unit/configuration":
										case "stockstatus":
										case "location":
										case "receivedfrom":
										case "productcategory":
										case "rfidnumber":
										case "unitdesc":
										case "oldunitno":
										case "customerunitno":
										case "meterreading":
												// Unit attribute sources need only the token, unit
												// number, company list and user.
												inputParam.Add("accesstoken", ((string)inputUserObjects["accesstoken"]));
												inputParam.Add("unitno", ((string)inputUserObjects["unitno"]));
												inputParam.Add("companylist", ((string)inputUserObjects["companylist"]));
												inputParam.Add("userid", ((string)inputUserObjects["userid"]));
												break;

										case "customername":
										case "partsrep":
										case "servicerep":
										case "customeraddress":
										case "customerphone":
												// Customer sources also send the customer code,
												// matching the customercode argument that
												// GetCustomerName and GetPartsRep forward to the
												// data layer.
												inputParam.Add("accesstoken", ((string)inputUserObjects["accesstoken"]));
												inputParam.Add("unitno", ((string)inputUserObjects["unitno"]));
												inputParam.Add("companylist", ((string)inputUserObjects["companylist"]));
												inputParam.Add("userid", ((string)inputUserObjects["userid"]));
												inputParam.Add("customercode", ((string)inputUserObjects["customercode"]));
												break;

										case "departmentdescription":
												// Department description is looked up by employee,
												// so no unit number is sent.
												inputParam.Add("accesstoken", ((string)inputUserObjects["accesstoken"]));
												inputParam.Add("userid", ((string)inputUserObjects["userid"]));
												inputParam.Add("extendemployeeid", ((string)inputUserObjects["extendemployeeid"]));
												inputParam.Add("companylist", ((string)inputUserObjects["companylist"]));
												break;

										case "shipto":
										case "city":
										case "state":
										case "fromcompany":
										case "tocompany":
										case "carrier":
										case "rentalservicecenters":
										case "fromcity":
										case "fromstate":
										case "fromzip":
										case "fromaddress":
										case "tocity":
										case "tostate":
										case "tozip":
										case "toaddress":
										case "rentalcontractno":
												// Shipping and rental sources send the stored
												// templatetype under the name activitytype, together
												// with the rental contract values.
												inputParam.Add("accesstoken", ((string)inputUserObjects["accesstoken"]));
												inputParam.Add("unitno", ((string)inputUserObjects["unitno"]));
												inputParam.Add("companylist", ((string)inputUserObjects["companylist"]));
												inputParam.Add("userid", ((string)inputUserObjects["userid"]));
												inputParam.Add("activitytype", ((string)inputUserObjects["templatetype"]));
												inputParam.Add("isrentalcontract", ((string)inputUserObjects["isrentalcontract"]));
												inputParam.Add("rentalcontractno", ((string)inputUserObjects["rentalcontractno"]));
												inputParam.Add("rentalpositionno", ((string)inputUserObjects["rentalpositionno"]));
												break;

								}

								if (enableLogFlag)
								{
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
								}
						}
						catch (Exception e)
						{
								if (strParams == string.Empty)
								{
										strParams = "Parameters - " + "datasource:" + datasource + Environment.NewLine + "userid:" + userid + Environment.NewLine;
								}
								LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParams, "", e.Message, e.StackTrace);
								throw;

						}
						return inputParam;
				}

				/// <summary>
				/// Reports whether the trimmed input is wrapped in braces or in square brackets;
				/// &amp;&amp; binds tighter than ||, so each pair is checked as a unit. Example: "
				/// [1,2] " gives true, "{]" gives false. A null input makes Trim throw
				/// NullReferenceException, which is rethrown.
				/// </summary>
				private bool IsJSON(string input)
				{
						try
						{
								input = input.Trim();
								return input.StartsWith("{") && input.EndsWith("}")
												|| input.StartsWith("[") && input.EndsWith("]");
						}
						catch (Exception e)
						{
								throw;
						}
				}

				/// <summary>
				/// This method is to get the merged configurations from extendequipments and local insepction
				/// </summary>
				/// <param name="extendconfiguration"></param>
				/// <param name="localconfiguration"></param>
				/// <returns>merged configurations</returns>
				private string GetMergedConfiguration(string extendconfiguration, string localconfiguration)
				{
						List<ConfigurationInfo> extendconfigurationList = new List<ConfigurationInfo>();
						List<ConfigurationInfo> localconfigurationList = new List<ConfigurationInfo>();
						string mergedconfiguration = null;
						try
						{
								extendconfigurationList = MELNELIN.eInspection.Utilities.JSONHelper.JsonDeserialize<List<ConfigurationInfo>>(extendconfiguration);
								localconfigurationList = MELNELIN.eInspection.Utilities.JSONHelper.JsonDeserialize<List<ConfigurationInfo>>(localconfiguration);

								// For each extend entry, the Comment of any local entry with the
								// same UnitNo replaces its own; all other values come from the
								// extend list. Example: extend
								// [{UnitNo:"A",Comment:""},{UnitNo:"B",Comment:"x"}] with local
								// [{UnitNo:"A",Comment:"ok"}] gives A with "ok" and B with "x".
								// With duplicate UnitNo values in the local list the last match
								// wins, and local entries with no extend match are dropped.
								foreach (ConfigurationInfo extend in extendconfigurationList)
								{
										foreach (ConfigurationInfo local in localconfigurationList)
										{
												if (extend.UnitNo == local.UnitNo)
												{
														extend.Comment = local.Comment;
												}
										}
								}
								// The merged list is serialized back to JSON, which
								// GetFilledTemplate may write into the field's UDSelectedOption.
								mergedconfiguration = eInspection.Utilities.JSONHelper.JsonSerializer<List<ConfigurationInfo>>(extendconfigurationList);
						}
						catch (Exception ex)
						{

						}
						// Any exception from deserializing, merging or serializing is swallowed
						// and null is returned; GetFilledTemplate treats null as no merge result
						// and does not store it in the null and "true" refresh cases.
						return mergedconfiguration;
				}

				/// <summary>
				/// Returns PRODUCTCATEGORYDESC from GetUnitData as stored, without trimming, using
				/// an empty customer code.
				/// </summary>
				public string GetProductCategory(string accesstoken, string unitno, List<string> companylist, string userid)
				{
						string returnValue = string.Empty;
						string methodName = className + MethodBase.GetCurrentMethod().Name;
						string strParams = string.Empty;
						string id = string.Empty;
						try
						{
								bool enableLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
								if (enableLogFlag)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strParams, "", "", "");
								}
								if (TemplateData == null)
								{
										TemplateData = new Data.Template();
								}
								DataSet dsUnitData = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid, "");
								if (dsUnitData != null && dsUnitData.Tables[0].Rows.Count > 0)
								{
										returnValue = dsUnitData.Tables[0].Rows[0]["PRODUCTCATEGORYDESC"].ToString();
								}
								if (enableLogFlag)
								{
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
								}
						}
						catch (Exception e)
						{
								if (strParams == string.Empty)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
								}
								LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParams, "", e.Message, e.StackTrace);
								throw;

						}
						return returnValue;
				}

				/// <summary>
				/// Unlike the other GetUnitData lookups, forwards customercode to the data layer;
				/// its default empty string is the same value those lookups pass.
				/// </summary>
				public string GetCustomerName(string accesstoken, string unitno, List<string> companylist, string userid, string customercode = "")
				{
						string returnValue = string.Empty;
						string methodName = className + MethodBase.GetCurrentMethod().Name;
						string strParams = string.Empty;
						string id = string.Empty;
						try
						{
								bool enableLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
								if (enableLogFlag)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strParams, "", "", "");
								}
								if (TemplateData == null)
								{
										TemplateData = new Data.Template();
								}
								// The customer code is part of the query, so the same unit can
								// give different results for different customer codes only if the
								// data layer uses it; this method adds no filtering of its own.
								DataSet dsUnitData = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid, customercode);
								if (dsUnitData != null && dsUnitData.Tables[0].Rows.Count > 0)
								{
										returnValue = dsUnitData.Tables[0].Rows[0]["CUSTOMERNAME"].ToString();
										// Trim runs only on non-empty values; an empty column
										// stays an empty string.
										if ((returnValue != null) && (returnValue != string.Empty))
										{
												returnValue = returnValue.Trim();
										}
								}
								if (enableLogFlag)
								{
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
								}
						}
						catch (Exception e)
						{
								if (strParams == string.Empty)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
								}
								LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParams, "", e.Message, e.StackTrace);
								throw;
						}
						return returnValue;
				}

				/// <summary>
				/// Same as GetCustomerName, including the forwarded customer code and the trimming,
				/// but returns the PARTSREP column.
				/// </summary>
				public string GetPartsRep(string accesstoken, string unitno, List<string> companylist, string userid, string customercode = "") 
				{
						string returnValue = string.Empty;
						string methodName = className + MethodBase.GetCurrentMethod().Name;
						string strParams = string.Empty;
						string id = string.Empty;
						try
						{
								bool enableLogFlag = (LoggingConstants.EnableLog && LogUtility.GetEmpForTraceLog(userid));
								if (enableLogFlag)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_START, strParams, "", "", "");
								}
								if (TemplateData == null)
								{
										TemplateData = new Data.Template();
								}
								DataSet dsUnitData = TemplateData.GetUnitData(accesstoken, unitno, companylist, userid, customercode);
								if (dsUnitData != null && dsUnitData.Tables[0].Rows.Count > 0)
								{
										returnValue = dsUnitData.Tables[0].Rows[0]["PARTSREP"].ToString();
										if ((returnValue != null) && (returnValue != string.Empty))
										{
												returnValue = returnValue.Trim();
										}
								}
								if (enableLogFlag)
								{
										LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_END, "", "", "", "");
								}
						}
						catch (Exception e)
						{
								if (strParams == string.Empty)
								{
										strParams = "Parameters - " + "accesstoken:" + MaskSecret(accesstoken) + Environment.NewLine + "userid:" + userid + Environment.NewLine + "unitno:" + unitno + Environment.NewLine + "customercode:" + customercode + Environment.NewLine + "companylist:" + companylist[0].ToString() + Environment.NewLine;
								}
								LogUtility.AddLogDetails(userid, methodName, LoggingConstants.MSG_METHOD_EXCEPTION, strParams, "", e.Message, e.StackTrace);
								throw;
						}
						return returnValue;
				}

		}
}
