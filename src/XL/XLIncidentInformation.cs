/*
 * Reads incident information like the base reader, but renames one raw model string to another
 * name that XLDeviceInfo accepts; every other model string passes through unchanged.
 */
using System.IO;
using System.Xml.Schema;
using Zentevik.LanmeBex.DataSDK.SCPLite;

namespace Zentevik.LanmeBex.DataSDK.XL
{
    internal class XLIncidentInformation : SCPLiteIncidentInformation
    {
            public XLIncidentInformation(string file_name)
                : base(file_name)
            {
            }

            public XLIncidentInformation(Stream s)
                : base(s)
            {
            }

            protected override string ProcessModelNumber(string raw_model_number)
            {
                if(raw_model_number == "Semi-AED") 
                {
                    return "Heartstream XLT";
                }
                return raw_model_number;
            }
    }
}
