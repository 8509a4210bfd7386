using System.Collections.Generic;
using System.IO;
using System.Web.Hosting;

namespace FT.GenericBL
{
    /// <summary>Message texts by code, from App_Data/Messages.txt (one CODE=text a line).</summary>
    public static class MsgManager
    {
        private static Dictionary<string, string> dicMessages;

        public static string GetMsgCodeValue(string strCode)
        {
            if (dicMessages == null)
                dicMessages = ReadDataFile("~/App_Data/Messages.txt");
            string strValue;
            return dicMessages.TryGetValue(strCode, out strValue) ? strValue : strCode;
        }

        /// <summary>A data file of KEY=text lines (UTF-8) of the site, as a dictionary.</summary>
        public static Dictionary<string, string> ReadDataFile(string strVirtualPath)
        {
            Dictionary<string, string> dicRead = new Dictionary<string, string>();
            foreach (string strLine in File.ReadAllLines(HostingEnvironment.MapPath(strVirtualPath)))
            {
                int intPos = strLine.IndexOf('=');
                if (intPos > 0)
                    dicRead[strLine.Substring(0, intPos).Trim()] = strLine.Substring(intPos + 1).Trim();
            }
            return dicRead;
        }
    }
}
