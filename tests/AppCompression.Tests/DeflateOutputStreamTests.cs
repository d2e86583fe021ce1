using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using App.Compression;
using Xunit;

public class DeflateOutputStreamTests {
	static byte[] Inflate(byte[] packed) {
		var output = new MemoryStream();
		using (var inflater = new DeflateStream(new MemoryStream(packed), CompressionMode.Decompress)) {
			inflater.CopyTo(output);
		}
		return output.ToArray();
	}

	// BTYPE of the first block: 0 stored, 1 fixed codes, 2 dynamic codes.
	static int FirstBlockType(byte[] packed) {
		return packed[0] >> 1 & 3;
	}

	[Fact]
	public void ReadmeExampleWritesFixedCodesThatInflateBack() {
		var packed = new MemoryStream();
		using (var deflate = new DeflateOutputStream(packed)) {
			byte[] text = Encoding.UTF8.GetBytes("hello hello hello hello");
			deflate.Write(text, 0, text.Length);
		}
		Assert.Equal(1, FirstBlockType(packed.ToArray()));
		Assert.Equal("hello hello hello hello", Encoding.UTF8.GetString(Inflate(packed.ToArray())));
	}

	// Random bytes do not compress, so they are stored; text over several windows gets dynamic
	// codes, fills the encoder's buffer and slides the window.
	[Theory]
	[InlineData(false, 0)]
	[InlineData(true, 2)]
	public void BlocksInflateBackByteForByte(bool text, int blockType) {
		var random = new Random(7);
		byte[] data = new byte[text ? 300000 : 20000];
		if (text) {
			string[] words = { "deflate ", "window ", "match ", "literal ", "block ", "code ", "tree\n" };
			var builder = new StringBuilder();
			while (builder.Length < data.Length) {
				builder.Append(words[random.Next(words.Length)]);
			}
			data = Encoding.ASCII.GetBytes(builder.ToString(0, data.Length));
		} else {
			random.NextBytes(data);
		}
		var packed = new MemoryStream();
		using (var deflate = new DeflateOutputStream(packed)) {
			deflate.Write(data, 0, data.Length);
		}
		Assert.Equal(blockType, FirstBlockType(packed.ToArray()));
		Assert.Equal(data, Inflate(packed.ToArray()));
	}

	[Fact]
	public void FlushMakesEverythingWrittenSoFarReadable() {
		byte[] first = Encoding.ASCII.GetBytes("first part, first part, first part. ");
		byte[] second = Encoding.ASCII.GetBytes("second part refers back to the first part.");
		var packed = new MemoryStream();
		var deflate = new DeflateOutputStream(packed);
		deflate.Write(first, 0, first.Length);
		deflate.Flush();
		Assert.Equal(first, Inflate(packed.ToArray()));
		deflate.Write(second, 0, second.Length);
		deflate.Close();
		byte[] all = new byte[first.Length + second.Length];
		first.CopyTo(all, 0);
		second.CopyTo(all, first.Length);
		Assert.Equal(all, Inflate(packed.ToArray()));
	}

	// Fibonacci frequencies make a tree deeper than 15 levels; the lengths must be cut to 15
	// and still form a complete prefix code.
	[Fact]
	public void CodeLengthsStayWithinTheBitLimit() {
		var tree = new DeflateEncoder.HuffmanTree(new DeflateEncoder(new BitWriter(16)), 286, 257, 15);
		short a = 1, b = 1;
		for (int i = 0; i < 20; i++) {
			tree.Frequencies[i] = a;
			(a, b) = (b, (short)(a + b));
		}
		tree.BuildTree();
		int kraft = 0;
		foreach (byte length in tree.CodeLengths) {
			Assert.InRange(length, 0, 15);
			kraft += length == 0 ? 0 : 1 << (15 - length);
		}
		Assert.Equal(1 << 15, kraft);
	}
}
