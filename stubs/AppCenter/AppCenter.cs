// Stand-in for Microsoft.AppCenter, Microsoft.AppCenter.Analytics and Microsoft.AppCenter.Crashes
// (the crash-report service is not here and the registry does not serve the SDK): only the members
// the code calls, written from those callers. Nothing is sent anywhere; errors are kept in memory.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public enum LogLevel { Verbose, Debug, Info, Warn, Error, Assert, None }

    public static class AppCenter
    {
        public static LogLevel LogLevel { get; set; } = LogLevel.Assert;
        public static bool Configured { get; private set; }

        /// <summary>
        /// Only sets Configured and ignores the secret and services, whereas the SDK starts each
        /// listed service.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
            Configured = true;
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public class ErrorReport
    {
        public System.Exception Exception { get; set; }
    }

    public class ErrorAttachmentLog
    {
        public string FileName { get; private set; }
        public string ContentType { get; private set; }
        public byte[] Data { get; private set; }

        public static ErrorAttachmentLog AttachmentWithBinary(byte[] data, string filename, string contentType)
            => new ErrorAttachmentLog { Data = data, FileName = filename, ContentType = contentType };
    }

    public class SendingErrorReportEventArgs : EventArgs { public ErrorReport Report { get; set; } }
    public class SentErrorReportEventArgs : EventArgs { public ErrorReport Report { get; set; } }
    public class FailedToSendErrorReportEventArgs : EventArgs { public ErrorReport Report { get; set; } }

    public delegate IEnumerable<ErrorAttachmentLog> GetErrorAttachmentsCallback(ErrorReport report);

    public static class Crashes
    {
        static bool enabled;

        /// <summary>Errors tracked in this run, with their attachments: no service receives them.</summary>
        public static readonly List<(System.Exception error, ErrorAttachmentLog[] attachments)> Tracked
            = new List<(System.Exception, ErrorAttachmentLog[])>();

        public static GetErrorAttachmentsCallback GetErrorAttachments;
        public static event EventHandler<SendingErrorReportEventArgs> SendingErrorReport;
        public static event EventHandler<SentErrorReportEventArgs> SentErrorReport;
        public static event EventHandler<FailedToSendErrorReportEventArgs> FailedToSendErrorReport;

        public static Task SetEnabledAsync(bool enable)
        {
            enabled = enable;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Always false in this stub, whereas the SDK reports whether the previous session ended in
        /// a crash.
        /// </summary>
        public static Task<bool> HasCrashedInLastSessionAsync() => Task.FromResult(false);

        public static void TrackError(System.Exception exception, IDictionary<string, string> properties = null, params ErrorAttachmentLog[] attachments)
        {
            // Nothing is kept until SetEnabledAsync(true), as enabled starts false; properties are
            // dropped, though the SDK sends them with the error.
            if (!enabled)
                return;
            var report = new ErrorReport { Exception = exception };
            SendingErrorReport?.Invoke(null, new SendingErrorReportEventArgs { Report = report });
            Tracked.Add((exception, attachments));
            // There is no service to send to.
            FailedToSendErrorReport?.Invoke(null, new FailedToSendErrorReportEventArgs { Report = report });
        }
    }
}
