/*
 * On every load, builds a comma-separated list of JSON-style objects for temperature records and
 * keeps it in the protected dataSourceMoviments string. GetTable picks the query from the current
 * role and stores the result in sDtMovs. buildDataSourceMoviments then turns each row into an
 * object whose image and CSS classes depend on the elevated flag. A failure while building is
 * logged and leaves the string empty.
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
    public partial class DashTemperatureSource : BasePageExtended
    {
        protected string _result;
        protected string dataSourceMoviments;
        /// <summary>
        /// Holds the CSS class for the row being written. It is reassigned for each row and then
        /// inserted into that row's object.
        /// </summary>
        protected string classDivMovimentType;

        /// <summary>
        /// There is no postback check, so the list is rebuilt on every request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                loadLanguageResources();
                updateGraphs();
            }
            catch (Exception ex)
            {
                Shared.Log.Error("PageLoad error: " + ex.Message, ex);
            }
        }

        private void loadLanguageResources()
        {
        }

        /// <summary>
        /// Any exception while building resets the string to empty before logging, so a half-built
        /// list is discarded.
        /// </summary>
        public void updateGraphs()
        {
            try
            {
                buildDataSourceMoviments();
            }
            catch (Exception ex)
            {
                this.dataSourceMoviments = "";
                Shared.Log.Error("buildDataSourceMoviments error: " + ex.Message, ex);
            }

            Shared.Log.Debug("dataSourceMoviments: " + dataSourceMoviments);
        }


        public void buildDataSourceMoviments()
        {
            dataSourceMoviments = string.Empty;
            DataTable dt = GetTable();
            if (dt != null)
            {
                string imageMovimentType = "";
                string divClass = "";
                string employeeClass = "";

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A separator goes before every row except the first, giving "a, b, c" with no
                    // enclosing brackets. An empty or null table yields an empty string.
                    if (i != 0)
                        dataSourceMoviments += ", ";

                    // An elevated value of true selects the red image, div class and employee
                    // class. False selects the green ones.
                    if (Convert.ToBoolean(dt.Rows[i]["elevated"]))
                    {
                        imageMovimentType = "../images/image_moviment_type_red_temperature.png";
                        this.classDivMovimentType = "divMovimentTypeRed";
                       
                        employeeClass = "red";
                    }
                    else
                    {
                        imageMovimentType = "../images/image_moviment_type_green_temperature.png";
                        this.classDivMovimentType = "divMovimentType";

                        employeeClass = "green";
                    }

                    // Date and hour are formatted as yyyy-MM-dd and HH:mm. For example, a record
                    // at 14:05 gives MovimentHour "14:05".
                    DateTime movementDate = Convert.ToDateTime(dt.Rows[i]["date"]);
                    string date = movementDate.ToString("yyyy-MM-dd");
                    string hour = movementDate.ToString("HH:mm");

                    // Text from the database is escaped with JavaScriptStringEncode. Class names,
                    // image paths and the formatted date parts are inserted as they are.
                    dataSourceMoviments += "{\"ID\": \"" + HttpUtility.JavaScriptStringEncode(dt.Rows[i]["idTemperatureRecord"].ToString()) + "\"," +
                                    "\"divMovimentType\": \"" + classDivMovimentType + "\"," +
                                    "\"EmployeeClass\": \"" + employeeClass + "\", " +
                                    "\"Temperature\": \"" + HttpUtility.JavaScriptStringEncode(dt.Rows[i]["temperature"].ToString()) + "\", " +
                                    "\"ImageMovimentType\": \"" + imageMovimentType + "\", " +
                                    "\"MovimentDate\": \"" + date + "\", " +
                                    "\"MovimentHour\": \"" + hour + "\", " +
                            "\"Device\": \"" + HttpUtility.JavaScriptStringEncode(dt.Rows[i]["device"].ToString()) + "\" }";
                }
            }
        }

        private DataTable GetTable()
        {
            // Returns null when the session logic or employee details are absent, and the caller
            // then leaves the string empty.
            if (TimeTrackLogic != null && TimeTrackLogic.Logic != null && TimeTrackLogic.Logic.EmployeeDetails != null)
            {
                // When the role's OnlyIsDataBool is true, the query gets filter 0 with the same
                // fixed date as both start and end. Otherwise it gets the selected radio filter
                // and the span from today's midnight to now.
                if (TimeTrackLogic.Logic.EmployeeDetails.Role.OnlyIsDataBool)
                {
                    DataTable dt = TimeTrackLogic.Logic.DbMethods.GetTemperatureRecord(0, new DateTime(1999, 1, 1), new DateTime(1999, 1, 1));
                    sDtMovs = dt;
                    // The primary key on idTemperatureRecord is set only when rows came back.
                    // sDtMovs holds the same table instance.
                    if (sDtMovs.Rows.Count > 0)
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["idTemperatureRecord"] };
                    return dt;
                }
                else
                {
                    DataTable dt = TimeTrackLogic.Logic.DbMethods.GetTemperatureRecord(radioButtonTemperatureFilterSelected, DateTime.Now.Date, DateTime.Now);
                    sDtMovs = dt;
                    if (sDtMovs.Rows.Count > 0)
                        dt.PrimaryKey = new DataColumn[] { dt.Columns["idTemperatureRecord"] };
                    return dt;
                }
            }
            return null;
        }
    }
}
