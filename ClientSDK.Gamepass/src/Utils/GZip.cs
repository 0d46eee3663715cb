/*
 * Compresses UTF-8 text with GZip into Base64, and turns such Base64 back into the text.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ClientSDK.Utils {

	public static class GZip {

		public static string Compress(string text) {
			MemoryStream output = new();
			using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress)) {
				gzip.Write(Encoding.UTF8.GetBytes(text));
			}
			// The array is read after the using block because disposing the GZipStream flushes its
			// final bytes; MemoryStream.ToArray still works once the stream is closed.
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
