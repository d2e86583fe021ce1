using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
namespace App.Compression {
	/// <summary>
	/// Each title is decoded once and then cached under its derived key. The lock makes the lookup
	/// and the Add one step, so Add never meets a duplicate key.
	/// </summary>
	internal static class ResourceTitleLoader {
		private static readonly object syncRoot;
		private static Dictionary<int, string> cache;
		static ResourceTitleLoader() {
			ResourceTitleLoader.syncRoot = new object();
		}
		internal static string LoadTitle(int id, int offset, int length) {
			string result;
			lock (ResourceTitleLoader.syncRoot) {
				int key = id ^ 892324823;
				if (ResourceTitleLoader.cache != null && ResourceTitleLoader.cache.ContainsKey(key)) {
					result = ResourceTitleLoader.cache[key];
				} else {
					Assembly executingAssembly = Assembly.GetExecutingAssembly();
					byte[] data;
					using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("697d04a60ae440a0bfc7fa50e8f97b53")) {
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
						start ^= 499833727;
					}
					int count = length ^ 68338903;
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
					if (ResourceTitleLoader.cache == null) {
						ResourceTitleLoader.cache = new Dictionary<int, string>();
					}
					ResourceTitleLoader.cache.Add(key, text);
					result = text;
				}
			}
			return result;
		}
	}
}
