using System;
using System.Configuration;
using log4net;
using log4net.Config;

namespace time.track.utils.Shared
{
    /// <summary>
    /// The application's log on log4net, configured once from the "log4net" section of the
    /// application's configuration file (App.config / Web.config) when it has one.
    /// </summary>
    public static class Log
    {
        private static readonly ILog Logger = CreateLogger();

        private static ILog CreateLogger()
        {
            if (ConfigurationManager.GetSection("log4net") != null)
            {
                XmlConfigurator.Configure();
            }

            return LogManager.GetLogger(typeof(Log));
        }

        public static void Debug(string message)
        {
            Logger.Debug(message);
        }

        public static void Info(string message)
        {
            Logger.Info(message);
        }

        public static void Error(string message)
        {
            Logger.Error(message);
        }

        public static void Error(string message, Exception exception)
        {
            Logger.Error(message, exception);
        }
    }
}
