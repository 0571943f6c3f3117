using System;
using System.Configuration;
using time.track.utils;

namespace time.track_portal
{
    /// <summary>
    /// The portal's start: checks the user name and password, puts the user's logic into the session and goes to the panel.
    /// </summary>
    public partial class Login : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.TextBox TextBoxUserName;
        protected System.Web.UI.WebControls.TextBox TextBoxPassword;
        protected System.Web.UI.WebControls.Label LabelMessage;

        protected void ButtonLogin_Click(object sender, EventArgs e)
        {
            try
            {
                var database = new DataLayer.DataLayerDtos(ConfigurationManager.ConnectionStrings["TimeTrack"].ConnectionString,
                    ConfigurationManager.ConnectionStrings["TimeTrackCloud"]?.ConnectionString ?? "");
                // without a password GetUserDto finds the user by name alone: an empty one is refused as a wrong one
                var user = string.IsNullOrEmpty(TextBoxPassword.Text) ? null : database.GetUserDto(login: TextBoxUserName.Text, password: TextBoxPassword.Text);
                if (user == null)
                {
                    LabelMessage.Text = time.track.logic.Resources.Localization.Resx.UserNotFound;
                    return;
                }

                Session["timeTrackLogic"] = new TimeLogic.TimeTrack(user.IdUsers);
                Response.Redirect("~/Employees/PanelMakeMovement.aspx", false);
                Context.ApplicationInstance.CompleteRequest();
            }
            catch (Exception ex)
            {
                Shared.Log.Error("Login error", ex);
                LabelMessage.Text = time.track.logic.Resources.Localization.Resx.Error;
            }
        }
    }
}
