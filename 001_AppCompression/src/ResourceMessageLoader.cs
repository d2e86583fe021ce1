using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
namespace App.Compression {
	/// <summary>
	/// Each message is decoded once and then cached under its derived key. The lock makes the
	/// lookup and the Add one step, so Add never meets a duplicate key.
	/// </summary>
	internal static class ResourceMessageLoader {
		private static readonly object syncRoot;
		private static Dictionary<int, string> cache;
		static ResourceMessageLoader() {
			ResourceMessageLoader.syncRoot = new object();
		}
		internal static string LoadMessage(int id, int offset, int length) {
			string result;
			lock (ResourceMessageLoader.syncRoot) {
				int key = id ^ 2050439526;
				if (ResourceMessageLoader.cache != null && ResourceMessageLoader.cache.ContainsKey(key)) {
					result = ResourceMessageLoader.cache[key];
				} else {
					Assembly executingAssembly = Assembly.GetExecutingAssembly();
					byte[] data;
					using (Stream manifestResourceStream = executingAssembly.GetManifestResourceStream("f017b3d46e8e4dd98388310b87afdb5c")) {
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
						start ^= 1642375476;
					}
					int count = length ^ 962548519;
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
					if (ResourceMessageLoader.cache == null) {
						ResourceMessageLoader.cache = new Dictionary<int, string>();
					}
					ResourceMessageLoader.cache.Add(key, text);
					result = text;
				}
			}
			return result;
		}
	}
}
