/*
 * Fills four protected strings with comma-separated chart data for a proof-of-life dashboard: a
 * row list, pie counts, a daily line series and a yearly bar series. Page_Load reads optional
 * startDate, endDate and optionSelected from the request, then updateGraphs runs three queries
 * limited to the current user's department ids. Values that are missing or fail to parse leave
 * their defaults of now, now and 0.
 */
using System;
using time.track.utils;
using System.Data;
using System.Web;

using DevExpress.Web;

using System.Web.Services;
using System.Web.Script.Serialization;


namespace time.track_portal.Temperature
{
    public partial class ProofOfLifeDashboardSource : BasePageExtended
    {
        protected string _result;
        protected string dataSourceProofOfLife;
        protected string dataSourceProofOfLifePie;
        protected string dataSourceProofOfLifeLine;
        protected string dataSourceProofOfLifeBar;

        /// <summary>
        /// The query option is reset to 0 on each load, then overwritten from the request when
        /// present.
        /// </summary>
        int optionSelected = 0;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Both ends of the range default to the current time when the request does not
                // supply them.
                DateTime startDate = DateTime.Now;
                DateTime endDate = DateTime.Now;
                optionSelected = 0;

                // One try block covers all three parses, so a bad startDate also skips endDate and
                // optionSelected. Values parsed before the failure are kept.
                try
                {
                    if ((Request["startDate"] ?? "") != "")
                    {
                        startDate = DateTime.Parse(Request["startDate"] ?? "");
                    }
                    if ((Request["endDate"] ?? "") != "")
                    {
                        endDate = DateTime.Parse(Request["endDate"] ?? "");
                    }
                    if ((Request["optionSelected"] ?? "") != "")
                    {
                        optionSelected = int.Parse(Request["optionSelected"] ?? "");
                    }
                }
                catch (Exception ex)
                {
                    Shared.Log.Error("PageLoad error: " + ex.Message, ex);
                }

                loadLanguageResources();
                updateGraphs(startDate, endDate);
            }
            catch (Exception ex)
            {
                Shared.Log.Error("PageLoad error: " + ex.Message, ex);
            }
        }

        private void loadLanguageResources()
        {
        }

        public void updateGraphs(DateTime startDate, DateTime endDate)
        {
            // Returning here leaves all four data strings unset for the request.
            if (TimeTrackLogic == null || TimeTrackLogic.Logic == null || TimeTrackLogic.Logic.EmployeeDetails == null)
                return;

            dataSourceProofOfLife = string.Empty;

            DataTable dtProofOfLife = TimeTrackLogic.Logic.DbMethods.GetEmployeesProofOfLife(optionSelected, startDate, endDate, TimeTrackLogic.Logic.EmployeeDetails.DepartmentIds);

            if (dtProofOfLife != null)
            {
                for (int i = 0; i < dtProofOfLife.Rows.Count; i++)
                {
                    if (i != 0)
                    {
                        dataSourceProofOfLife += ", ";
                    }
                    string image = "";
                    string divClass = "";
                    // A status of 0 marks the row with the delete image and the red class. Any
                    // other status gets the validate image and the green class.
                    if (Convert.ToInt32(dtProofOfLife.Rows[i]["status"]) == 0)
                    {
                        image = "../images/Delete.png";
                        divClass = "proofOlLifeClassRed";
                    }
                    else
                    {
                        image = "../images/validar.png";
                        divClass = "proofOlLifeClassGreen";
                    }

                    // Dates that fail TryParse, empty values included, show as "-". Parsed dates
                    // are reduced to yyyy-MM-dd.
                    string dateString = "-";
                    DateTime dateValue;
                    if (DateTime.TryParse(dtProofOfLife.Rows[i]["DateProofOfLife"].ToString(), out dateValue))
                    {
                        dateString = dateValue.ToString("yyyy-MM-dd");
                    }

                    string nextDateString = "-";
                    DateTime nextDateValue;
                    if (DateTime.TryParse(dtProofOfLife.Rows[i]["dateNextProofOfLife"].ToString(), out nextDateValue))
                    {
                        nextDateString = nextDateValue.ToString("yyyy-MM-dd");
                    }
                    // Employee number, name, department and notes are escaped with
                    // JavaScriptStringEncode. Formatted dates, image paths and classes go in as
                    // they are.
                    dataSourceProofOfLife += "{\"Number\": \"" + HttpUtility.JavaScriptStringEncode(dtProofOfLife.Rows[i]["rhEmployeeNumber"].ToString()) + "\"," +
                                  "\"Name\": \"" + HttpUtility.JavaScriptStringEncode(dtProofOfLife.Rows[i]["name"].ToString()) + "\"," +
                                  "\"Department\": \"" + HttpUtility.JavaScriptStringEncode(dtProofOfLife.Rows[i]["department"].ToString()) + "\"," +
                                  "\"DateProofOfLife\": \"" + dateString + "\"," +
                                  "\"DateNextProofOfLife\": \"" + nextDateString + "\"," +
                                  "\"Notes\": \"" + HttpUtility.JavaScriptStringEncode(dtProofOfLife.Rows[i]["notes"].ToString()) + "\", " +
                                  "\"Status\": \"" + image + "\", " +
                                  "\"divClass\": \"" + divClass + "\" }";
                }

                // The pie counts rows with status 0 as suspended and status 1 as regular, so a row
                // with any other status falls in neither slice. The "percent" values are raw
                // counts, not percentages: 3 suspended and 5 regular rows give 3 and 5. The pie is
                // set only when the row table is not null.
                dataSourceProofOfLifePie = " { \"language\": \"" + time.track.logic.Resources.Localization.Resx.Suspended + "\", \"percent\": " + dtProofOfLife.Select("status = 0").Length + ", \"color\": \"#E74E34\" }," +
                                           " { \"language\": \"" + time.track.logic.Resources.Localization.Resx.Regular + "\", \"percent\": " + dtProofOfLife.Select("status = 1").Length + ", \"color\": \"#93C949\" }";
            }

            dataSourceProofOfLifeLine = "";
            DataTable dtProofOfLifeTotalByDay = TimeTrackLogic.Logic.DbMethods.GetEmployeesProofOfLifeTotalByDay(startDate, endDate, TimeTrackLogic.Logic.EmployeeDetails.DepartmentIds);

            foreach (DataRow row in dtProofOfLifeTotalByDay.Rows)
            {
                // A separator is added only once the string is non-empty, which places one before
                // every item but the first.
                dataSourceProofOfLifeLine += dataSourceProofOfLifeLine == "" ? "" : ", ";
                // Each day becomes an object literal with unquoted keys, such as {date:
                // "yyyy-MM-dd", total: 7}. The total is parsed through its string form as an
                // integer.
                dataSourceProofOfLifeLine += string.Format("{{date: \"{0:yyyy-MM-dd}\", total: {1}}}", Convert.ToDateTime(row["date"]), Convert.ToInt32(row["total"].ToString()));
            }

            dataSourceProofOfLifeBar = "";
            DataTable dtProofOfLifeByYear = TimeTrackLogic.Logic.DbMethods.GetEmployeesProofOfLifeByYear(TimeTrackLogic.Logic.EmployeeDetails.DepartmentIds);
            // The bar series stays empty when the query returns null or no rows.
            if (dtProofOfLifeByYear != null && dtProofOfLifeByYear.Rows.Count > 0)
            {
                foreach (DataRow row in dtProofOfLifeByYear.Rows)
                {
                    dataSourceProofOfLifeBar += dataSourceProofOfLifeBar == "" ? "" : ", ";
                    // The year is escaped and quoted, while the three totals are written as bare
                    // integers for that year.
                    dataSourceProofOfLifeBar += string.Format("{{year: \"{0}\", totalPendent: {1}, totalSuspended: {2}, totalSuccess: {3}}}",
                        HttpUtility.JavaScriptStringEncode(Convert.ToString(row["year"])),
                        Convert.ToInt32(row["totalPendent"]),
                        Convert.ToInt32(row["totalSuspended"]),
                        Convert.ToInt32(row["totalSuccess"]));
                }
            }

            // Only the row list is written to the debug log. The pie, line and bar strings are not
            // logged.
            Shared.Log.Debug("dataSourceProofOfLife: " + dataSourceProofOfLife);
        }
    }
}
