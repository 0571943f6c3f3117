/*
 * Records an employee's clock movements from this page. The first plain load fills a task combo
 * and a reason combo, then applies per-employee parameters that control dragging and position
 * sending. Four static JSON page methods (break exit, break entry, work exit, work entry) each
 * pass a fixed movement type to one shared routine, addMoviment. That routine takes the employee
 * from the session and keeps coordinates only when the send-position flag is true. It turns the
 * movement into a task start or stop when a non-zero task code arrives, then hands everything to
 * CheckMovementToAdd. Callers get back the token "SuccessAddMoviment", an error message from the
 * logic, or text starting with "Error: ".
 */
using System;
using DevExpress.Web;
using time.track.utils;
using System.Data;
using System.Web.UI;
using System.Web.Services;

namespace time.track_portal.Employees
{
    public partial class PanelMakeMovement : BasePageExtended
    {
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden2;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden3;
        protected System.Web.UI.HtmlControls.HtmlInputHidden Hidden4;

        protected ASPxCheckBox ASPxCheckBoxSendPosition;
        protected ASPxLabel ASPxLabelWorkCode;
        protected ASPxComboBox ASPxComboBoxWorkCode;
        protected ASPxLabel ASPxLabelJustification;
        protected ASPxComboBox ASPxComboBoxMovimentsReasons;
        protected ASPxLabel ASPxLabelObservations;
        protected ASPxMemo ASPxMemoJustification;
        protected string stringSuccessAddMoviment = "";
        protected string stringErrorAddMoviment = "";

        protected string stringActualPosition = "";

        protected string allowDrag = "true";

        protected void Page_Load(object sender, EventArgs e)
        {
            // When the access check fails the whole load stops, so no labels, combos or parameters
            // are set for that request.
            if (!ValidateUserAccess(null, null))
                return;

            // This runs on every request, postbacks and callbacks included, so the captions and
            // localized message strings are set each time.
            loadLanguageResources();

            // Binding, the audit entry and parameter handling run only on the first load.
            // Postbacks and callbacks skip this block.
            if (!IsCallback && !IsPostBack)
            {
                AddViewPageAudit("AddMovementPanel");

                #region ASPxComboBoxWorkCode

                // An AllowAllTasks value of 0 limits the list to tasks assigned to this employee.
                // Any other value loads the full task list.
                if (this.TimeTrackLogic.Logic.EmployeeDetails.Employee.AllowAllTasks == 0)
                {
                    dtTasks = TimeTrackLogic.Logic.DbMethods.GetEmployeesTaskManagement(TimeTrackLogic.Logic.EmployeeDetails.Employee.IdEmployees.ToString());
                }
                else
                {
                    dtTasks = TimeTrackLogic.Logic.DbMethods.getAllTaskManagement("", false, time.track.logic.Oids.idUsers.ToString(), true, false, false);
                }
                // When no row has code '0', a row labelled "0 - " plus the localized Time text is
                // inserted at position 0. If such a row already exists, it is left where it is.
                if (dtTasks.Select("code = '0'").Length == 0)
                {
                    DataRow dr = dtTasks.NewRow();
                    dr["codeName"] = "0 - " + time.track.logic.Resources.Localization.Resx.Time;
                    dr["code"] = "0";
                    dtTasks.Rows.InsertAt(dr, 0);
                }

                ASPxComboBoxWorkCode.TextField = "codeName";
                ASPxComboBoxWorkCode.ValueField = "code";
                ASPxComboBoxWorkCode.DataSource = dtTasks.Copy();
                ASPxComboBoxWorkCode.DataBind();
                // The first row is selected. Whenever the code "0" row was inserted above, that
                // row is the first one, and addMoviment treats "0" as no task.
                ASPxComboBoxWorkCode.SelectedIndex = 0;

                ASPxComboBoxMovimentsReasons.TextField = "Name";
                // The reason name serves as both text and value, so the selected value is the name
                // itself.
                ASPxComboBoxMovimentsReasons.ValueField = "Name";
                ASPxComboBoxMovimentsReasons.DataSource = TimeTrackLogic.Logic.AuxiliarTables.MovimentReasons;
                ASPxComboBoxMovimentsReasons.DataBind();

                #endregion

                try
                {
                    // Obtém os parâmetros do Employee
                    dtEmployeesParameters = TimeTrackLogic.Logic.DbMethods.GetEmployeesParameters(TimeTrackLogic.Logic.EmployeeDetails.Employee.IdEmployees.ToString());

                    if (dtEmployeesParameters.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtEmployeesParameters.Rows.Count; i++)
                        {
                            switch (dtEmployeesParameters.Rows[i]["name"].ToString())
                            {
                                // A value of "0" turns allowDrag into the string "false". Any
                                // other value keeps the default "true".
                                case "allowDrag":
                                    if (dtEmployeesParameters.Rows[i]["value"].ToString() == "0")
                                        allowDrag = "false";
                                    break;

                                // A value of "1" forces the send-position checkbox on and disables
                                // it, so the user cannot stop coordinates from being sent.
                                // addMoviment keeps coordinates only when that flag arrives as
                                // true.
                                case "notAllowRemoveSendPosition":
                                    if (dtEmployeesParameters.Rows[i]["value"].ToString() == "1")
                                    {
                                        ASPxCheckBoxSendPosition.Checked = true;
                                        ASPxCheckBoxSendPosition.Enabled = false;
                                    }
                                    break;

                                default:
                                    break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure while reading parameters is logged and swallowed, so the page
                    // still renders with the combos already bound and the default flags.
                    Shared.Log.Error("", ex);
                }
            }
        }

        /// <summary>
        /// Fills the three labels, the checkbox text and the success, error and current-position
        /// strings from the localization resources. The label captions get a trailing colon.
        /// </summary>
        private void loadLanguageResources()
        {
            this.ASPxCheckBoxSendPosition.Text = time.track.logic.Resources.Localization.Resx.SendPosition;
            this.stringSuccessAddMoviment = time.track.logic.Resources.Localization.Resx.SuccessfullyAddedMovement;
            this.stringErrorAddMoviment = time.track.logic.Resources.Localization.Resx.ErrorAddingMovement;

            this.stringActualPosition = time.track.logic.Resources.Localization.Resx.ActualPosition;

            this.ASPxLabelWorkCode.Text = time.track.logic.Resources.Localization.Resx.TaskCode + ":";
            this.ASPxLabelJustification.Text = time.track.logic.Resources.Localization.Resx.Justification + ":";
            this.ASPxLabelObservations.Text = time.track.logic.Resources.Localization.Resx.Observations + ":";
        }

        /// <summary>
        /// Static page method reachable from client script with session state enabled and a JSON
        /// response. It records an exit for a break.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public static string BreakExit(string latitude, string longitude, string checkedValue, string workCodeIndex, string justification)
        {
            try
            {
                return PanelMakeMovement.addMoviment(time.track.logic.Oids.idMovimentsTypeExitForBreak, latitude, longitude, checkedValue, workCodeIndex, justification);
            }
            catch (Exception ex)
            {
                Shared.Log.Error("Error in BreakExit WebMethod", ex);
                // Exceptions become a returned string starting with "Error: " rather than a failed
                // request, so the caller has to inspect the text.
                return "Error: " + ex.Message;
            }
        }

        /// <summary>
        /// Same shape as BreakExit, but it records the entry after a break.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public static string BreakEntry(string latitude, string longitude, string checkedValue, string workCodeIndex, string justification)
        {
            try
            {
                return PanelMakeMovement.addMoviment(time.track.logic.Oids.idMovimentsTypeEntryAfterBreak, latitude, longitude, checkedValue, workCodeIndex, justification);
            }
            catch (Exception ex)
            {
                Shared.Log.Error("Error in BreakEntry WebMethod", ex);
                return "Error: " + ex.Message;
            }
        }

        /// <summary>
        /// Same shape as BreakExit, but it records the exit from work.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public static string ExitWork(string latitude, string longitude, string checkedValue, string workCodeIndex, string justification)
        {
            try
            {
                return PanelMakeMovement.addMoviment(time.track.logic.Oids.idMovimentsTypeExitWork, latitude, longitude, checkedValue, workCodeIndex, justification);
            }
            catch (Exception ex)
            {
                Shared.Log.Error("Error in ExitWork WebMethod", ex);
                return "Error: " + ex.Message;
            }
        }

        /// <summary>
        /// Same shape as BreakExit, but it records the entry to work.
        /// </summary>
        [WebMethod(EnableSession = true)]
        [System.Web.Script.Services.ScriptMethod(ResponseFormat = System.Web.Script.Services.ResponseFormat.Json)]
        public static string EntryWork(string latitude, string longitude, string checkedValue, string workCodeIndex, string justification)
        {
            try
            {
                Shared.Log.Debug("Entry Work");
                return PanelMakeMovement.addMoviment(time.track.logic.Oids.idMovimentsTypeEntryWork, latitude, longitude, checkedValue, workCodeIndex, justification);
            }
            catch (Exception ex)
            {
                Shared.Log.Error("Error in EntryWork WebMethod", ex);
                return "Error: " + ex.Message;
            }
        }

        /// <summary>
        /// Shared worker for the four page methods. Every argument arrives as text from the client,
        /// and the employee and user are taken from the session, not from the caller.
        /// </summary>
        private static string addMoviment(Guid idMovimentType, string latitudeFrom, string longitudeFrom, string checkedValue, string workCodeIndex, string justificationText = "")
        {
            try
            {
                // Verifica se o HttpContext está disponível
                if (System.Web.HttpContext.Current == null)
                {
                    // Without a context there is no session to read the employee from, so the call
                    // ends with an error string.
                    Shared.Log.Error("HttpContext.Current is null in addMoviment");
                    return "Error: HttpContext not available";
                }

                #region Latitude and longitude

                // Coordinates start at 0 and stay 0 unless checkedValue reads as true. For
                // example, checkedValue "false" with latitude "38.7" still sends 0 and 0.
                double latitude = 0;
                double longitude = 0;
                // Convert.ToBoolean throws a FormatException for text other than true or false in
                // any letter case. That exception reaches the outer catch and comes back as an
                // "Error: " string.
                if (!string.IsNullOrEmpty(checkedValue) && Convert.ToBoolean(checkedValue))
                {
                    if (!string.IsNullOrEmpty(latitudeFrom))
                    {
                        latitude = SharedUtils.GetDouble(latitudeFrom, 0);
                    }
                    if (!string.IsNullOrEmpty(longitudeFrom))
                    {
                        longitude = SharedUtils.GetDouble(longitudeFrom, 0);
                    }
                }

                #endregion

                #region Tarefas

                // Tarefas
                string workCode = "0";
                // A non-empty code other than "0" is sent as the work code and replaces the
                // movement type. Types that IsEntryMovement accepts become a task start, and all
                // others become a task stop. For example, a break exit with code "12" is recorded
                // as a task stop with work code "12".
                if (!string.IsNullOrEmpty(workCodeIndex) && workCodeIndex != "0")
                {
                    workCode = workCodeIndex;

                    if (SharedUtils.IsEntryMovement(idMovimentType, false))
                    {
                        idMovimentType = time.track.logic.Oids.idMovimentsTypeTaskStart;
                    }
                    else
                    {
                        idMovimentType = time.track.logic.Oids.idMovimentsTypeTaskStop;
                    }
                }

                #endregion

                // A null justification is normalized to an empty string before it is passed on.
                if (string.IsNullOrEmpty(justificationText))
                {
                    justificationText = "";
                }

                // A static method has no page instance, so the logic object is read from the
                // session key "timeTrackLogic". A missing entry, one of another type, or one
                // without employee details returns the localized user-not-found text.
                var timeLogicObj = System.Web.HttpContext.Current.Session["timeTrackLogic"] as TimeLogic.TimeTrack;
                if (timeLogicObj?.Logic.EmployeeDetails?.Employee == null)
                {
                    return time.track.logic.Resources.Localization.Resx.UserNotFound;
                }
                // The movement source is APP, and the session user's id is passed alongside the
                // employee id. Success is judged only from rs.Success.
                var rs = timeLogicObj.Logic.Core.CheckMovementToAdd(timeLogicObj.Logic.EmployeeDetails.Employee.IdEmployees, time.track.utils.Enums.MovementSource.APP, null, idMovimentType, null, "", false, true, justificationText, timeLogicObj.Logic.EmployeeDetails.User.IdUsers, workCode, 1, null, "", 0, latitude, longitude);

                // The fixed token marks success. On failure the logic's own error message is
                // returned in its place.
                return rs.Success ? "SuccessAddMoviment" : rs.ErrorMessage;
            }
            catch (Exception ex)
            {
                Shared.Log.Error("Error in addMoviment", ex);
                return "Error: " + ex.Message;
            }
        }
    }
}
