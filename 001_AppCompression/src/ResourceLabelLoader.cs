using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
namespace App.Compression {
	/// <summary>
	/// Each label is decoded once and then cached under its derived key. The lock makes the lookup
	/// and the Add one step, so Add never meets a duplicate key.
	/// </summary>
	internal static class ResourceLabelLoader {
		private static readonly object syncRoot;
		private static Dictionary<int, string> cache;
		static ResourceLabelLoader() {
			ResourceLabelLoader.syncRoot = new object();
		}
		internal static string LoadLabel(int id, int offset, int length) {
			string result;
			lock (ResourceLabelLoader.syncRoot) {
				int key = id ^ 982163815;
				if (ResourceLabelLoader.cache != null && ResourceLabelLoader.cache.ContainsKey(key)) {
					result = ResourceLabelLoader.cache[key];
				} else {
					Assembly executingAssembly = Assembly.GetExecutingAssembly();
					byte[] data;
					using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("fc81a80be479410791086350200028f6")) {
						data = new byte[manifestResourceStream.Length];
						manifestResourceStream.Read(data, 0, Convert.ToInt32(manifestResourceStream.Length));
					}
					int start = offset;
					// The start position depends on the assembly's public key token, so signing
					// with a different key reads different bytes.
					byte[] publicKeyToken = executingAssembly.GetName().GetPublicKeyToken();
					if (publicKeyToken != null && publicKeyToken.Length == 8) {
						int low = BitConverter.ToInt32(publicKeyToken, 0);
						int high = BitConverter.ToInt32(publicKeyToken, 4);
						start ^= (low ^ high);
					} else {
						start ^= 885304037;
					}
					int count = length ^ 1480042269;
					byte[] bytes = new byte[count];
					int index = 0;
					for (int i = start; i < start + count; i++) {
						bytes[index++] = data[i];
					}
					byte[] mask = new byte[count];
					// The mask comes from Random seeded with the key; the output depends on Random
					// giving the same sequence for that seed.
					Random random = new Random(key);
					random.NextBytes(mask);
					for (int i = 0; i < count; i++) {
						bytes[i] ^= mask[i];
					}
					// The bytes are decoded as UTF-16LE, so count should be even.
					string text = Encoding.Unicode.GetString(bytes);
					if (ResourceLabelLoader.cache == null) {
						ResourceLabelLoader.cache = new Dictionary<int, string>();
					}
					ResourceLabelLoader.cache.Add(key, text);
					result = text;
				}
			}
			return result;
		}
	}
}
