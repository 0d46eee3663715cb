using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ClientSDK.Utils {

	public static class GZip {

		public static string Compress(string text) {
			MemoryStream output = new MemoryStream();
			using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress)) {
				byte[] data = Encoding.UTF8.GetBytes(text);
				gzip.Write(data, 0, data.Length);
			}
			return Convert.ToBase64String(output.ToArray());
		}

		public static string Decompress(string text) {
			MemoryStream input = new MemoryStream(Convert.FromBase64String(text));
			using (StreamReader reader = new StreamReader(new GZipStream(input, CompressionMode.Decompress), Encoding.UTF8)) {
				return reader.ReadToEnd();
			}
		}
	}

}
