/*
 * Base Web Forms page that gives derived pages the user's logic object from session state, a login
 * check and a page-view audit. TimeTrackLogic reads what Login stores under the "timeTrackLogic"
 * key, so it is null before login. The data tables and the temperature filter field are for
 * derived pages.
 */
using System;
using System.Data;
using time.track.utils;
using time.track.logic.Dtos;

namespace time.track_portal
{
    public class BasePageExtended : System.Web.UI.Page
    {
        public const string LoginPage = "~/Login.aspx";

        protected DataTable dtTasks;
        protected DataTable dtEmployeesParameters;
        protected DataTable sDtMovs;
        protected int radioButtonTemperatureFilterSelected = 0;

        public TimeLogic.TimeTrack TimeTrackLogic
        {
            get { return Session["timeTrackLogic"] as TimeLogic.TimeTrack; }
        }

        /// <summary>
        /// True when the session holds a logged-in user; otherwise sends the browser to the login page
        /// (or to redirectPage when given) and returns false.
        /// </summary>
        protected bool ValidateUserAccess(string pageName, string redirectPage)
        {
            // Through the null-conditional chain, a missing session object, missing employee
            // details or missing user all count as not logged in.
            if (TimeTrackLogic?.Logic.EmployeeDetails?.User != null)
                return true;

            Shared.Log.Debug("No user in session for " + (pageName ?? Request.Path));
            Response.Redirect(redirectPage ?? LoginPage, false);
            // Redirect with false does not end the request, so this call skips the rest of the
            // pipeline; callers must still stop their own work when false is returned.
            Context.ApplicationInstance.CompleteRequest();
            return false;
        }

        protected void AddViewPageAudit(string name)
        {
            try
            {
                // With no logic in session this throws, and like any database failure it is only
                // logged, so the page still renders.
                TimeTrackLogic.Logic.Database.AddAuditLogDto(new AuditLogDto
                {
                    Action = name,
                    ActionDate = DateTime.Now
                });
            }
            catch (Exception ex)
            {
                Shared.Log.Error("View page audit " + name, ex);
            }
        }
    }
}
