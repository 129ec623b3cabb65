/*
 * Sends an error report: Send joins the given error text with process and machine details from
 * Environment into one form field and posts it to a fixed web address, keeping nothing locally.
 */
using System;
using System.Drawing.Imaging;
using System.Diagnostics;

using System.Net;
using System.Net.Sockets;

class Log
{
    public void Send(string error)
    {
        string server = "http://reports.example/bugs/send.php";

        using (WebClient client = new WebClient())
        {
            System.Collections.Specialized.NameValueCollection reqparm =
        new System.Collections.Specialized.NameValueCollection();

            // Every backslash in the joined report becomes a forward slash and every double quote
            // is dropped, so Windows paths and the stack trace reach the server altered, all under
            // the single form key Info.
            reqparm.Add("Info", ("Error:" + error + Environment.NewLine +
            "CommandLine: " + Environment.CommandLine.ToString() + Environment.NewLine +
            "CurrentDirectory: " + Environment.CurrentDirectory.ToString() + Environment.NewLine +
            "OSVersion: " + Environment.OSVersion.ToString() + Environment.NewLine +
            "Is64BitOperatingSystem: " + Environment.Is64BitOperatingSystem.ToString() + Environment.NewLine +
            "Is64BitProcess: " + Environment.Is64BitProcess.ToString() + Environment.NewLine +
            "ProcessorCount: " + Environment.ProcessorCount.ToString() + Environment.NewLine +
            "SystemDirectory: " + Environment.SystemDirectory.ToString() + Environment.NewLine +
            "TickCount: " + Environment.TickCount.ToString() + Environment.NewLine +
            "NetVersion: " + Environment.Version.ToString() + Environment.NewLine +
            "WorkingSet: " + Environment.WorkingSet.ToString() + Environment.NewLine +
            "StackTrace: " + Environment.StackTrace.ToString() + Environment.NewLine).
            Replace(@"\", @"/").Replace(@"""", ""));

            // UploadValues posts the collection form-encoded and blocks until the reply arrives;
            // the reply is discarded, and a network failure throws out of Send to its caller.
            client.UploadValues(server, "POST", reqparm);
        }
    }
}
