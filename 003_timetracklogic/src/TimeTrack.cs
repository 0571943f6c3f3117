using System;
using System.Configuration;
using time.track.logic;

namespace TimeLogic
{
    /// <summary>
    /// The logic of one portal session (Session["timeTrackLogic"]), made for the user who logged in, on the
    /// connection strings "TimeTrack" and "TimeTrackCloud" of the application's settings.
    /// </summary>
    public class TimeTrack
    {
        public Logic Logic { get; }

        public TimeTrack(Guid idUsers)
        {
            Logic = new Logic(ConfigurationManager.ConnectionStrings["TimeTrack"]?.ConnectionString,
                ConfigurationManager.ConnectionStrings["TimeTrackCloud"]?.ConnectionString ?? "",
                idUsers);
        }
    }
}
