/*
 * Loads 12-lead XML from a file or stream into an IData12, and redacts patient-identifying fields
 * in 12-lead XML. Stream loading catches every exception, logs it and returns null. The failure is
 * recorded in a per-thread named data slot, either as a plain string or as a resource key with
 * detail text, and LastLoadError reads it back. Redaction parses the input, applies five field
 * rules to the document and saves the result. The XML helper methods parse booleans and split
 * whitespace-separated text.
 */
using System;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Collections.Specialized;
using System.Xml;
using Zentevik.LanmeBex.DataSDK.Common;
using Zentevik.LanmeBex.DataSDK.Xml;

namespace Zentevik.LanmeBex.DataSDK.TwelveLead
{
	
	
	/// <summary>
	/// XML 12-Lead loader, see IData12
	/// </summary>
	internal static class Reader12
	{
		#region Load
		
		/// <summary>
		/// Name of the thread-local data slot, so each thread sees only its own last load error.
		/// </summary>
		private const string SlotName_LastLoadError = "LastLoad12Error";
		private const string resxDataError = "resDataError";
		private const string resxSchemaError = "resSchemaError";
		
		/// <summary>
		/// Load from file
		/// </summary>
		/// <param name="xml_file">XML 12Lead file, eg: example12lead.xml</param>
		public static IData12 Load(string xml_file) 
		{
			return Load (xml_file, null);
		}
		
		public static IData12 Load(string xml_file, System.Globalization.CultureInfo rendering_locale) 
		{
			// Clears the previous error up front so a later read reflects only this call. The null
			// and missing-file checks below throw instead of returning null.
			LastLoadError = null;
			
			if(xml_file == null) 
				throw new ArgumentNullException("xml_file");
			if(! File.Exists(xml_file))
				throw new FileNotFoundException(xml_file);
			
			using(FileStream fs = new FileStream(xml_file, FileMode.Open, FileAccess.Read))
			{
				// The using block closes the file after the stream overload returns, including
				// when that overload returns null after an error.
				return Load(fs, rendering_locale);
			}
		}
		
		/// <summary>
		/// Load from a stream
		/// </summary>
		/// <param name="xml_stream">12Lead xml stream</param>
		public static IData12 Load(Stream xml_stream)
		{
			return Load(xml_stream, null);
		}
		
		public static IData12 Load(Stream xml_stream, CultureInfo rendering_locale)
		{
			// Reset here too, since callers can come straight to the stream overload.
			LastLoadError = null;
			
			if (xml_stream == null) 
				throw new ArgumentNullException("xml_stream");
            try
            {
            	XmlDocument doc = new XmlDocument();
            	// With no resolver, external DTDs or entities referenced by the document are not
            	// fetched while loading.
            	doc.XmlResolver = null;
            	doc.Load(xml_stream);
            	Data12 data12 = new Data12(doc);
            	if (rendering_locale != null)
            		data12.Locale = rendering_locale;
            	return data12;
            }
            catch(Data12Exception data_exception)
            {
            	// Stores the resource key plus the exception's detail text rather than a full
            	// message; the getter formats the two into a message later.
            	DataError = data_exception.DataDetails;
                TraceLog.LogError("Error loading 12-lead xml data, exception: {0}", 
                                  data_exception);
            }
            catch(SchemaVersion12Exception schema_ex)
            {
            	SchemaError = schema_ex.SchemaVersion;
                TraceLog.LogError("Error loading 12-lead xml data, exception: {0}", 
                                  schema_ex);
            }
            catch(Exception e)
            {
            	// Only fills the slot when nothing was stored during this call, so an error
            	// already recorded there is kept rather than replaced with the exception text.
            	if (LastLoadError == null)
            		LastLoadError = e.ToString();
                TraceLog.LogError("Error loading 12-lead xml data, exception: {0}", 
                                  e);
            }
            
			// Every caught failure ends here; callers must check for null and consult
			// LastLoadError.
			return null;
        }

		/// <summary>
		/// Get the last load error
		/// </summary>
		/// <returns>exception string if any</returns>
		public static string LastLoadError
		{
			get 
			{
				object obj = Thread.GetData(Thread.GetNamedDataSlot(SlotName_LastLoadError));
				// A stored pair becomes "<resource text>: <data>", with the text looked up by the
				// pair's first element. Anything else in the slot is returned as a string, or null
				// if it is not one.
				if(obj is Pair<string,string>)
				{
					Pair<string,string> p2 = (Pair<string,string>) obj;
					RM12 rm = new RM12();
					string resx_text = rm.GetString(p2.First);
					string data = p2.Second;
					string err = String.Format("{0}: {1}", resx_text, data);
					return err;
				}
				
				string err_str = obj as string;
				return err_str;
            }
			internal set 
			{
				Thread.SetData(Thread.GetNamedDataSlot(SlotName_LastLoadError), value);
			}
        }
		
		internal static string DataError
		{
			set 
			{
				SaveLastError(resxDataError, value);
			}
		}
		
		internal static string SchemaError
		{
			set 
			{
				SaveLastError(resxSchemaError, value);
			}
		}
		
		/// <summary>
		/// Called by the DataError and SchemaError setters; the pair replaces whatever string or
		/// pair the slot held.
		/// </summary>
		internal static void SaveLastError(string resx_text, string data)
		{
			Pair<string,string> p2 = new Pair<string, string>(resx_text, data);
			Thread.SetData(Thread.GetNamedDataSlot(SlotName_LastLoadError), p2);
		}
		
		#endregion Load
		
		#region XML utils
        // Helper function to retrieve an attribute value in a boolean format from the XmlElement
        internal static bool? GetXmlBoolAttribute(System.Xml.XmlElement elm, string attr_name)
        {
            bool? mbResult = null;
            // GetAttribute returns an empty string when the attribute is absent, so absent and
            // empty both yield null.
            string attrValue = elm.GetAttribute(attr_name);
            if ((attrValue != null) && (attrValue.Length > 0))
            {
                // Matching is exact and case-sensitive: "true" or "1" also yield null, not a
                // value.
                if (attrValue == "True")
                {
                    mbResult = true;
                }
                else if (attrValue == "False")
                {
                    mbResult = false;
                }
            }

            return mbResult;
        }

        // Helper function to retrieve a text value of the element in a boolean format from the XmlElement
        internal static bool? GetXmlBoolValue(System.Xml.XmlElement elm)
        {
            bool? mbResult = null;
            // Same rules as the attribute helper, applied to the element's combined text content.
            string value = elm.InnerText;
            if ((value != null) && (value.Length > 0))
            {
                if (value == "True")
                {
                    mbResult = true;
                }
                else if (value == "False")
                {
                    mbResult = false;
                }
            }

            return mbResult;
        }

        // Helper function to split a string by spaces
        internal static string[] SplitString(string s)
        {
            // Split with no arguments breaks on each whitespace character, so runs of spaces yield
            // empty entries. For example, " a  b " gives five pieces, and the loop keeps only "a"
            // and "b". The input must not be null.
            string[] a = s.Split();
            if (a.Length == 0)
                return a;

            StringCollection sl = new StringCollection();
            foreach (string i in a)
            {
                if (i == null)
                    continue;

                string ii = i.Trim();
                if (ii.Length == 0)
                    continue;

                sl.Add(ii);
            }

            if (sl.Count != 0)
            {
                string[] arr = new string[sl.Count];
                sl.CopyTo(arr, 0);
                return arr;
            }

            // A string of only whitespace ends up here as an empty array.
            return new string[0];
        }	

        #endregion XML utils
		
        #region Redaction
        
		public static bool Redact(Stream xml_in, Stream xml_out)
		{
			if(xml_in == null)
				throw new ArgumentNullException("xml_in");
			if(xml_out == null)
				throw new ArgumentNullException("xml_out");
			
			try
			{
				bool work_done = false;
				
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;
	            doc.Load(xml_in);
	
	            XmlElement root_elm = doc.DocumentElement;
				// Compound assignment on bool does not short-circuit, so all five redactions run
				// even after one reports a change.
				work_done |= RedactPatientId(root_elm);
				work_done |= RedactViperPatientId(root_elm);
				work_done |= RedactPatientName(root_elm);
				work_done |= RedactAge(root_elm);
				work_done |= RedactDOB(root_elm);
				
	            // The document is saved to xml_out even when no rule changed anything.
	            doc.Save(xml_out);
			
				return work_done;
			}
			catch(Exception ex)
			{
                TraceLog.LogError("12Lead Redaction, exception {0}", ex);
				// Logged, then rethrown unchanged, so unlike Load this method reports failure by
				// exception.
				throw;
			}
		}
		
		private static bool RedactPatientId(XmlElement root_elm)
		{
			bool work_done = false;
			
			XmlElement pat_id_elm = XmlUtil.FindDescendentElement(root_elm, 
			                                                       "patientid");


			if(pat_id_elm != null)
			{
				// The element is kept and only its text is masked, so the document structure is
				// unchanged.
				pat_id_elm.InnerText = "********";
				work_done = true;
			}
			
			return work_done;
		}

        private static bool RedactViperPatientId(XmlElement root_elm)
        {
            bool work_done = false;
            
            XmlElement pat_data_elm = XmlUtil.FindDescendentElement(root_elm, "viperuniquepatientid");

            if (pat_data_elm != null)
            {
                pat_data_elm.InnerText = "********";
                work_done = true;
            }
            
            return work_done;
        }
		
		private static bool RedactPatientName(XmlElement root_elm)
		{
			bool work_done = false;
			
			XmlElement pat_name_elm = XmlUtil.FindDescendentElement(root_elm, 
			                                                       "generalpatientdata",
			                                                       "name");
			if(pat_name_elm != null)
			{
				// Masks the text of each child element of the name element; text nodes sitting
				// directly under it are left as they are.
				XmlNodeList l = pat_name_elm.ChildNodes;
				for(int i = 0; i < l.Count; i++)
				{
					XmlElement e = l[i] as XmlElement;
					if(e != null)
					{
						e.InnerText = "********";
						work_done = true;
					}
				}
			}
			
			return work_done;
		}
		
		private static bool RedactAge(XmlElement root_elm)
		{
			bool work_done = false;
			
			XmlElement age_elm = XmlUtil.FindDescendentElement(root_elm, 
			                                                   "generalpatientdata",
			                                                   "age",
			                                                   "years");
			if(age_elm != null)
			{
				string age_str = age_elm.InnerText.Trim();
				if(age_str.Length > 0)
				{
					try
					{
						// Non-integer text such as "abc" throws here and is only logged, leaving
						// the value as it was.
						int age = XmlConvert.ToInt32(age_str);
						
						const int MAX_AGE = 90;
						// Caps the age at 90: "95" becomes "90" and returns true, while "45" is
						// left alone and returns false.
						if(age > MAX_AGE)
						{
							age_elm.InnerText = "90";
							work_done = true;
						}
                    }
                    catch (Exception e)
                    {
                        TraceLog.LogWarning("12Lead Redact age '{0}', exception {1}", age_str, e);
                    }
				}
			}
			
			return work_done;
		}
		
		private static bool RedactDOB(XmlElement root_elm)
		{
			bool work_done = false;
			
			XmlElement dob_elm = XmlUtil.FindDescendentElement(root_elm, 
			                                                   "generalpatientdata",
			                                                   "age", 
			                                                   "dateofbirth");
			if(dob_elm != null)
			{
				string dob_str = dob_elm.InnerText.Trim();
				if(dob_str.Length > 0)
				{
					try
					{
						DateTime dob = 
							      XmlConvert.ToDateTime(dob_str, 
                                              XmlDateTimeSerializationMode.Unspecified);
						
						int y = dob.Year;
						
						DateTime acq = GetAcqDate(root_elm);
						const int MAX_AGE = 90;
						int y_min = acq.Year - MAX_AGE;
						// Keeps the birth year but raises it to no earlier than the acquisition
						// year minus 90. A birth 95 years before acquisition becomes 90 years
						// before it; the month and day always become January 1.
						y = Math.Max(y, y_min);
						
						dob = new DateTime(y, 1, 1);
						dob_elm.InnerText = XmlConvert.ToString(dob, "yyyy-MM-dd");
					}
					catch(Exception ex)
					{
                        TraceLog.LogWarning("12Lead Redact dob '{0}', exception {1}", dob_str, ex);
                        // Unparseable dates are blanked entirely.
                        dob_elm.InnerText = "";
					}
					
					// Any non-empty date of birth counts as a change, whether it was coarsened or
					// blanked.
					work_done = true;
				}
			}
			
			return work_done;
		}
		
		private static DateTime GetAcqDate(XmlElement root_elm)
		{
			XmlElement acq_elm = XmlUtil.FindDescendentElement(root_elm, "dataacquisition");
			if(acq_elm != null)
			{
				// A missing attribute yields an empty string, which fails to parse and falls
				// through to the fallback below.
				string acq_str = acq_elm.GetAttribute("date");
				try
				{
					DateTime acq = XmlConvert.ToDateTime(acq_str, XmlDateTimeSerializationMode.Unspecified);
					return acq;
				}
				catch(Exception e)
				{
                    TraceLog.LogWarning("12Lead redaction, acq date '{0}', exception {1}", 
                                        		acq_str, e);
				}
			}
			
			// Falls back to the local current time, so the age floor is then measured from when
			// redaction runs.
			return DateTime.Now;
		}
		#endregion Redaction
	}
}
