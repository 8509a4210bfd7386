/*
 * Appends one entry for each caught exception to a single file under App_Data. Each entry holds
 * the local time, the source and method, and the exception type and message, and the stack trace
 * follows when asked for.
 */
using System;
using System.IO;
using System.Web.Hosting;

namespace FT.GenericBL
{
    /// <summary>Writes caught exceptions to App_Data/ErrorLog.log.</summary>
    public static class ErrorLog
    {
        private static readonly object objLock = new object();

        public static void WriteLog(string strSource, string strMethod, bool blnStackTrace, Exception ex)
        {
            string strEntry = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strSource + "." + strMethod + ": "
                + ex.GetType().Name + ": " + ex.Message + Environment.NewLine
                + (blnStackTrace ? ex.StackTrace + Environment.NewLine : string.Empty);
            // The shared lock stops concurrent requests in this process from colliding on the same
            // file.
            lock (objLock)
            {
                File.AppendAllText(HostingEnvironment.MapPath("~/App_Data/ErrorLog.log"), strEntry);
            }
        }
    }
}
