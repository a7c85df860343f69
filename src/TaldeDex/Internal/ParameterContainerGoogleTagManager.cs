/*
 * Builds a parameter dictionary from the tag manager's "_data" string, which is base64 text of
 * gzip-compressed UTF-8 JSON. The constructor decodes it once. GetValues then returns either the
 * whole dictionary or one nested section of it.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Core;
using MiniJSON;

namespace TaldeDex.Internal {
class ParameterContainerGoogleTagManager : IParameterContainer
{
	private Dictionary<string, object> values = new Dictionary<string, object>();	

	public ParameterContainerGoogleTagManager(IGoogleTagManager tagManager)  {
		string data = tagManager.GetString("_data");
		// An empty string skips parsing and leaves values as the empty dictionary.
		if (data != String.Empty) {
            parseData(data);
		}
	}

	public Dictionary<string, object> GetValues(string subset=null)	{
		// A null or unknown subset falls back to the full dictionary. A known key whose value is
		// not itself a JSON object yields null from the as cast.
		if (subset == null || !values.ContainsKey(subset)) {
			return values;
		}

		return values[subset] as Dictionary<string, object>;
	}

	private void parseData(string data)
	{
        using (MemoryStream outStream = new MemoryStream())
        {
            // Data flows from the ASCII bytes through base64 decoding, then through gzip, into
            // outStream.
            using (MemoryStream inStream = new MemoryStream(ASCIIEncoding.ASCII.GetBytes(data)))
            using (CryptoStream base64 = new CryptoStream(inStream, new FromBase64Transform(), CryptoStreamMode.Read))
            using (GZipInputStream gzip = new GZipInputStream(base64))
            {
                byte[] buffer = new byte[10 * 1024];
                StreamUtils.Copy(gzip, outStream, buffer);

                string decompressed = UTF8Encoding.UTF8.GetString(outStream.ToArray());
                // If the JSON's top level is not an object, the as cast leaves values null.
                this.values = Json.Deserialize(decompressed) as Dictionary<string, object>;
            }
        }
	}
}
}
