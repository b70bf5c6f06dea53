/*
 * Turns XML into an object of the type the caller names, using an XmlSerializer built for that
 * type. It reads either from an open stream or from a named file opened read-only.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using Zentevik.LanmeBex.DataSDK.Common;

namespace Zentevik.LanmeBex.DataSDK.ErXml
{
    /// <summary>
    /// Helper routines to Desreialize ErXml Type
    /// </summary>
    static class Deserializer
    {
        public static T Deserialize<T>(Stream s)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            return (T)serializer.Deserialize(s);
        }
        public static T Deserialize<T>(String filename)
        {
            // The file stream is closed when deserializing returns or throws. With the stream
            // overload, the caller owns the stream and must close it.
            using (FileStream input_stream = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                return Deserialize<T>(input_stream);
            }
        }
    }
}
