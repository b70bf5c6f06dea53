/*
 * Header (-2) and end-of-file (-1) markers; no ErXml enum code is negative.
 */
namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    static class ErXmlBinaryConstants
    {
        public const short HEADER_ID = unchecked((short)-2);
        public const short EOF_ID = unchecked((short)-1);
    }
}
