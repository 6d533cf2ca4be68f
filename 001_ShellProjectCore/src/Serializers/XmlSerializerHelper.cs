/*
 * Converts objects of type T to and from XML, in files and in strings, with XmlSerializer. Writing
 * to a file rethrows errors, while the other three methods return default(T) or an empty string on
 * any failure. Both readers use reader settings that refuse DTDs.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ZenroTo.Core.Serializers {
	public class XmlSerializerHelper {
		private static XmlReaderSettings SafeReaderSettings() {
			// A document with a DOCTYPE makes the reader throw, and the callers turn that into
			// default(T).
			return new XmlReaderSettings {DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null};
		}

		public static void XmlSerializeToFile<T>(T t, string path) {
			try {
				var xs = new XmlSerializer(typeof (T));
				// Creates the file, or overwrites it if it exists.
				using (var twriter = new StreamWriter(path)) {
					xs.Serialize(twriter, t);
				}
			} catch (Exception ex) {
				if (ex.InnerException == null) throw;
				throw ex.InnerException;
			}
		}

		public static T XmlDeserializeFromFile<T>(string path) {
			try {
				var xs = new XmlSerializer(typeof (T));
				using (var fstream = new FileStream(path, FileMode.Open, FileAccess.Read))
				using (var xreader = XmlReader.Create(fstream, SafeReaderSettings())) {
					return (T) xs.Deserialize(xreader);
				}
			} catch (Exception) {
				return default(T);
			}
		}

		public static string XmlSerializeToString<T>(T t) {
			try {
				var xs = new XmlSerializer(typeof (T));
				using (var swriter = new StringWriter()) {
					xs.Serialize(swriter, t);
					return swriter.ToString();
				}
			} catch (Exception) {
				return string.Empty;
			}
		}

		public static T XmlDeserializeFromString<T>(string str) {
			try {
				var xs = new XmlSerializer(typeof (T));
				using (var strReader = new StringReader(str))
				using (var xreader = XmlReader.Create(strReader, SafeReaderSettings())) {
					return (T) xs.Deserialize(xreader);
				}
			} catch (Exception) {
				return default(T);
			}
		}
	}
}
