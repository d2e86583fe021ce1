using System;
namespace App.Compression {
	internal partial class DeflateEncoder {
		/// <summary>
		/// The sizes are the deflate alphabet sizes: 286 literal/length codes, 30 distance codes
		/// and 19 code-length codes. Symbols 16, 17 and 18 are the code-length repeat codes, and
		/// 256 is the end-of-block symbol.
		/// </summary>
		private static int bufferSize;
		private static int literalCount;
		private static int distanceCount;
		private static int bitLengthCount;
		private static int repeat3To6;
		private static int repeat3To10;
		private static int repeat11To138;
		private static int endOfBlock;
		private static int[] bitLengthOrder;
		public BitWriter Output;
		private HuffmanTree literalTree;
		private HuffmanTree distanceTree;
		private HuffmanTree bitLengthTree;
		private short[] distances;
		private byte[] literals;
		private int symbolCount;
		private int extraBits;
		private static short[] staticLiteralCodes;
		private static byte[] staticLiteralLengths;
		private static short[] staticDistanceCodes;
		private static byte[] staticDistanceLengths;
		private static byte[] bitReverse;
		static DeflateEncoder() {
			bufferSize = 16384;
			literalCount = 286;
			distanceCount = 30;
			bitLengthCount = 19;
			repeat3To6 = 16;
			repeat3To10 = 17;
			repeat11To138 = 18;
			endOfBlock = 256;
			// This is the order in which a dynamic header sends the code-length code lengths.
			// Codes that are rarely used come last, so trailing zeros can be left out of the
			// header.
			bitLengthOrder = new int[]
			{
				repeat3To6, repeat3To10, repeat11To138, 0, 8, 7, 9, 6, 10, 5,
				11, 4, 12, 3, 13, 2, 14, 1, 15
			};
			bitReverse = new byte[]
			{
				0, 8, 4, 12, 2, 10, 6, 14, 1, 9,
				5, 13, 3, 11, 7, 15
			};
			// The fixed literal codes are stored bit-reversed, because the writer sends the low
			// bit first while a Huffman code is read high bit first. Note that "48 + i << 8"
			// parses as (48 + i) << 8. For i = 0 that is 0x3000, which reverses to 0x000C; written
			// in 8 bits it sends 0x30 high bit first.
			staticLiteralCodes = new short[literalCount];
			staticLiteralLengths = new byte[literalCount];
			{
				int i = 0;
				while (i < 144) {
					staticLiteralCodes[i] = ReverseBits(48 + i << 8);
					staticLiteralLengths[i++] = 8;
				}
				while (i < 256) {
					staticLiteralCodes[i] = ReverseBits(256 + i << 7);
					staticLiteralLengths[i++] = 9;
				}
				while (i < 280) {
					staticLiteralCodes[i] = ReverseBits(-256 + i << 9);
					staticLiteralLengths[i++] = 7;
				}
				while (i < literalCount) {
					staticLiteralCodes[i] = ReverseBits(-88 + i << 8);
					staticLiteralLengths[i++] = 8;
				}
			}
			staticDistanceCodes = new short[distanceCount];
			staticDistanceLengths = new byte[distanceCount];
			for (int i = 0; i < distanceCount; i++) {
				// Every fixed distance code is 5 bits long, so each code is i moved into the top 5
				// of 16 bits before it is reversed.
				staticDistanceCodes[i] = ReverseBits(i << 11);
				staticDistanceLengths[i] = 5;
			}
		}
		/// <summary>
		/// Reverses all 16 bits one nibble at a time. The value must lie in 0..65535; otherwise the
		/// index for the top nibble is out of range.
		/// </summary>
		public static short ReverseBits(int value) {
			return (short)(bitReverse[value & 15] << 12 | bitReverse[value >> 4 & 15] << 8 | bitReverse[value >> 8 & 15] << 4 | bitReverse[value >> 12]);
		}
		public void Reset() {
			symbolCount = 0;
			extraBits = 0;
			literalTree.ClearFrequencies();
			distanceTree.ClearFrequencies();
			bitLengthTree.ClearFrequencies();
		}
		/// <summary>
		/// The input is the match length minus 3, in 0..255. Example: 20 halves to 10 and then 5,
		/// so the result is 257 + 8 + 5 = 270. The value 255 (length 258) has its own code, 285.
		/// </summary>
		private int GetLengthCode(int length) {
			if (length == 255) {
				return 285;
			}
			int code = 257;
			while (length >= 8) {
				length >>= 1;
				code += 4;
			}
			return code + length;
		}
		/// <summary>
		/// The input is the distance minus 1. Example: 100 halves five times to 3, so the result is
		/// 10 + 3 = 13.
		/// </summary>
		private int GetDistanceCode(int distance) {
			int code = 0;
			while (distance >= 4) {
				distance >>= 1;
				code += 2;
			}
			return code + distance;
		}
		/// <summary>
		/// The trees must already be built by WriteBlock. The header fields are HLIT (count - 257,
		/// 5 bits), HDIST (count - 1, 5 bits) and HCLEN (count - 4, 4 bits).
		/// </summary>
		public void WriteDynamicHeader(int bitLengthCodes) {
			bitLengthTree.BuildCodes();
			literalTree.BuildCodes();
			distanceTree.BuildCodes();
			Output.WriteBits(literalTree.CodeCount - 257, 5);
			Output.WriteBits(distanceTree.CodeCount - 1, 5);
			Output.WriteBits(bitLengthCodes - 4, 4);
			for (int rank = 0; rank < bitLengthCodes; rank++) {
				Output.WriteBits((int)bitLengthTree.CodeLengths[bitLengthOrder[rank]], 3);
			}
			literalTree.WriteCodeLengths(bitLengthTree);
			distanceTree.WriteCodeLengths(bitLengthTree);
		}
		/// <summary>
		/// A slot whose distance is 0 holds a literal. Otherwise the literal holds the length minus
		/// 3. The post-decrement turns the stored distance into distance - 1 for coding.
		/// </summary>
		public void WriteSymbols() {
			for (int i = 0; i < symbolCount; i++) {
				int literal = literals[i] & 255;
				int distance = (int)distances[i];
				if (distance-- != 0) {
					int lengthCode = GetLengthCode(literal);
					literalTree.WriteCode(lengthCode);
					// Codes 265..284 carry 1..5 extra bits. Code 285 would give 6 here but carries
					// none, which is why the range is capped at 5.
					int bits = (lengthCode - 261) / 4;
					if (bits > 0 && bits <= 5) {
						Output.WriteBits(literal & (1 << (bits & 31)) - 1, bits);
					}
					int distanceCode = GetDistanceCode(distance);
					distanceTree.WriteCode(distanceCode);
					// Distance codes 0..3 give 0 or -1 here, so they carry no extra bits.
					bits = distanceCode / 2 - 1;
					if (bits > 0) {
						Output.WriteBits(distance & (1 << (bits & 31)) - 1, bits);
					}
				} else {
					literalTree.WriteCode(literal);
				}
			}
			literalTree.WriteCode(endOfBlock);
		}
		/// <summary>
		/// BTYPE 00 is followed by padding to a byte boundary, then LEN and its one's complement
		/// NLEN. Reset drops the gathered symbols, since the raw bytes replace them.
		/// </summary>
		public void WriteStoredBlock(byte[] data, int offset, int length, bool lastBlock) {
			Output.WriteBits(lastBlock ? 1 : 0, 3);
			Output.FlushBits();
			Output.WriteShort(length);
			Output.WriteShort(~length);
			Output.WriteBytes(data, offset, length);
			Reset();
		}
		public void WriteBlock(byte[] data, int offset, int length, bool lastBlock) {
			// The end-of-block symbol must be counted before the tree is built, or WriteSymbols
			// would have no code for it.
			literalTree.Frequencies[endOfBlock]++;
			literalTree.BuildTree();
			distanceTree.BuildTree();
			literalTree.BuildCodeLengthFrequencies(bitLengthTree);
			distanceTree.BuildCodeLengthFrequencies(bitLengthTree);
			bitLengthTree.BuildTree();
			// At least 4 code-length codes are always sent. The loop keeps every position up to
			// the last nonzero entry in bitLengthOrder.
			int bitLengthCodes = 4;
			for (int i = 18; i > bitLengthCodes; i--) {
				if (bitLengthTree.CodeLengths[bitLengthOrder[i]] > 0) {
					bitLengthCodes = i + 1;
				}
			}
			// 14 = 5 + 5 + 4 header bits, plus 3 bits for each code-length code sent. The 3-bit
			// block type is left out of both estimates.
			int optimalLength = 14 + bitLengthCodes * 3 + bitLengthTree.GetEncodedBitCount() + literalTree.GetEncodedBitCount() + distanceTree.GetEncodedBitCount() + extraBits;
			int staticLength = extraBits;
			for (int i = 0; i < literalCount; i++) {
				staticLength += literalTree.Frequencies[i] * (int)staticLiteralLengths[i];
			}
			for (int i = 0; i < distanceCount; i++) {
				staticLength += distanceTree.Frequencies[i] * (int)staticDistanceLengths[i];
			}
			// On a tie the fixed codes win, because they need no header.
			if (optimalLength >= staticLength) {
				optimalLength = staticLength;
			}
			// A negative offset means the raw bytes are not available, so a stored block is
			// impossible. Stored costs length + 4 bytes. Example: length 100 and 900 bits (112
			// bytes) gives 104 < 112, so the block is stored.
			if (offset >= 0 && length + 4 < optimalLength >> 3) {
				WriteStoredBlock(data, offset, length, lastBlock);
				return;
			}
			if (optimalLength == staticLength) {
				Output.WriteBits(2 + (lastBlock ? 1 : 0), 3);
				literalTree.SetCodes(staticLiteralCodes, staticLiteralLengths);
				distanceTree.SetCodes(staticDistanceCodes, staticDistanceLengths);
				WriteSymbols();
				Reset();
				return;
			}
			Output.WriteBits(4 + (lastBlock ? 1 : 0), 3);
			WriteDynamicHeader(bitLengthCodes);
			WriteSymbols();
			Reset();
		}
		/// <summary>
		/// This reports full 16 slots early. bufferSize is 16384.
		/// </summary>
		public bool IsBufferFull() {
			return symbolCount + 16 >= bufferSize;
		}
		public bool AddLiteral(int literal) {
			distances[symbolCount] = 0;
			literals[symbolCount++] = (byte)literal;
			literalTree.Frequencies[literal]++;
			return IsBufferFull();
		}
		/// <summary>
		/// The length must be 3..258, so that length - 3 fits in a byte; the distance must be at
		/// least 1. The extra-bit count must match what WriteSymbols emits.
		/// </summary>
		public bool AddMatch(int distance, int length) {
			distances[symbolCount] = (short)distance;
			literals[symbolCount++] = (byte)(length - 3);
			int lengthCode = GetLengthCode(length - 3);
			literalTree.Frequencies[lengthCode]++;
			if (lengthCode >= 265 && lengthCode < 285) {
				extraBits += (lengthCode - 261) / 4;
			}
			int distanceCode = GetDistanceCode(distance - 1);
			distanceTree.Frequencies[distanceCode]++;
			if (distanceCode >= 4) {
				extraBits += distanceCode / 2 - 1;
			}
			return IsBufferFull();
		}
		internal partial class HuffmanTree {
			/// <summary>
			/// Frequencies are per symbol. Codes hold bit-reversed codes and CodeLengths hold their
			/// lengths; LengthCounts[n - 1] counts the codes of length n.
			/// </summary>
			public short[] Frequencies;
			public short[] Codes;
			public byte[] CodeLengths;
			public int[] LengthCounts;
			public int MaxLength;
			public int CodeCount;
			public int MaxBits;
			private DeflateEncoder encoder;
			public void ClearFrequencies() {
				for (int i = 0; i < Frequencies.Length; i++) {
					Frequencies[i] = 0;
				}
				// After a clear, WriteCode fails until codes are built or set again.
				Codes = null;
				CodeLengths = null;
			}
			public void WriteCode(int code) {
				// The mask stops a negative short code from sign-extending into the bit buffer.
				encoder.Output.WriteBits((int)Codes[code] & 65535, (int)CodeLengths[code]);
			}
			public void CheckFrequenciesCleared() {
				bool empty = true;
				for (int i = 0; i < Frequencies.Length; i++) {
					if (Frequencies[i] != 0) {
						empty = false;
					}
				}
				if (!empty) {
					throw new Exception();
				}
			}
			public void SetCodes(short[] codes, byte[] lengths) {
				Codes = codes;
				CodeLengths = lengths;
			}
			/// <summary>
			/// Node i keeps its children at 2i and 2i+1; a leaf has -1 at 2i+1 and its symbol at
			/// 2i. Depths are pushed down from the root, the last node. Any depth over MaxBits is
			/// capped and counted in overflow.
			/// </summary>
			private void BuildLengths(int[] children) {
				CodeLengths = new byte[Frequencies.Length];
				int nodeCount = children.Length / 2;
				int leafCount = (nodeCount + 1) / 2;
				int overflow = 0;
				for (int i = 0; i < MaxBits; i++) {
					LengthCounts[i] = 0;
				}
				int[] lengths = new int[nodeCount];
				lengths[nodeCount - 1] = 0;
				for (int i = nodeCount - 1; i >= 0; i--) {
					if (children[2 * i + 1] != -1) {
						int bitLength = lengths[i] + 1;
						if (bitLength > MaxBits) {
							bitLength = MaxBits;
							overflow++;
						}
						lengths[children[2 * i]] = (lengths[children[2 * i + 1]] = bitLength);
					} else {
						int bitLength = lengths[i];
						LengthCounts[bitLength - 1]++;
						CodeLengths[children[2 * i]] = (byte)lengths[i];
					}
				}
				if (overflow == 0) {
					return;
				}
				int increaseLength = MaxBits - 1;
				while (true) {
					if (LengthCounts[--increaseLength] != 0) {
						do {
							LengthCounts[increaseLength]--;
							LengthCounts[++increaseLength]++;
							overflow -= 1 << (MaxBits - 1 - increaseLength);
						} while (overflow > 0 && increaseLength < MaxBits - 1);
						if (overflow <= 0) {
							break;
						}
					}
				}
				LengthCounts[MaxBits - 1] += overflow;
				LengthCounts[MaxBits - 2] -= overflow;
				// Lengths are handed out again, longest first, walking the internal nodes in
				// creation order. Earlier nodes hold lower frequencies, so they receive the longer
				// codes.
				int nodeIndex = 2 * leafCount;
				for (int bits = MaxBits; bits != 0; bits--) {
					int remaining = LengthCounts[bits - 1];
					while (remaining > 0) {
						int childIndex = 2 * children[nodeIndex++];
						if (children[childIndex + 1] == -1) {
							CodeLengths[children[childIndex]] = (byte)bits;
							remaining--;
						}
					}
				}
			}
			public void BuildTree() {
				int symbolTotal = Frequencies.Length;
				int[] heap = new int[symbolTotal];
				int heapLength = 0;
				int maxCode = 0;
				for (int n = 0; n < symbolTotal; n++) {
					int frequency = Frequencies[n];
					if (frequency != 0) {
						int position = heapLength++;
						int parent;
						while (position > 0 && Frequencies[heap[parent = (position - 1) / 2]] > frequency) {
							heap[position] = heap[parent];
							position = parent;
						}
						heap[position] = n;
						maxCode = n;
					}
				}
				// This forces at least two leaves so that the root has two children. Example: if
				// only symbol 0 occurs, 1 is added; if only symbol 5 occurs, 0 is added.
				while (heapLength < 2) {
					heap[heapLength++] = (maxCode < 2) ? (++maxCode) : 0;
				}
				// CodeCount never drops below MaxLength.
				CodeCount = Math.Max(maxCode + 1, MaxLength);
				int leafCount = heapLength;
				// n leaves give 2n - 1 nodes with two child slots each.
				int[] children = new int[4 * heapLength - 2];
				int[] values = new int[2 * heapLength - 1];
				int nodeCount = leafCount;
				for (int i = 0; i < heapLength; i++) {
					int node = heap[i];
					children[2 * i] = node;
					children[2 * i + 1] = -1;
					// Frequency sits above 8 bits and depth in the low byte, so equal frequencies
					// favour the shallower subtree.
					values[i] = (int)Frequencies[node] << 8;
					heap[i] = i;
				}
				do {
					int first = heap[0];
					int last = heap[--heapLength];
					int parent = 0;
					int path = 1;
					while (path < heapLength) {
						if (path + 1 < heapLength && values[heap[path]] > values[heap[path + 1]]) {
							path++;
						}
						heap[parent] = heap[path];
						parent = path;
						path = parent * 2 + 1;
					}
					int lastValue = values[last];
					while ((path = parent) > 0 && values[heap[parent = (path - 1) / 2]] > lastValue) {
						heap[path] = heap[parent];
					}
					heap[path] = last;
					int second = heap[0];
					last = nodeCount++;
					children[2 * last] = first;
					children[2 * last + 1] = second;
					// The merged node gets the sum of the frequencies and a depth of max + 1. For
					// depths 2 and 3: 2 + 3 - 2 + 1 = 4.
					int minDepth = Math.Min(values[first] & 255, values[second] & 255);
					values[last] = (lastValue = values[first] + values[second] - minDepth + 1);
					parent = 0;
					path = 1;
					while (path < heapLength) {
						if (path + 1 < heapLength && values[heap[path]] > values[heap[path + 1]]) {
							path++;
						}
						heap[parent] = heap[path];
						parent = path;
						path = parent * 2 + 1;
					}
					while ((path = parent) > 0 && values[heap[parent = (path - 1) / 2]] > lastValue) {
						heap[path] = heap[parent];
					}
					heap[path] = last;
				} while (heapLength > 1);
				// The root must be the last node created.
				if (heap[0] != children.Length / 2 - 1) {
					throw new Exception(ResourceTextLoader.LoadText(908051377, 1947646419, 680253153));
				}
				BuildLengths(children);
			}
			public int GetEncodedBitCount() {
				int length = 0;
				for (int i = 0; i < Frequencies.Length; i++) {
					length += (int)Frequencies[i] * (int)CodeLengths[i];
				}
				return length;
			}
			/// <summary>
			/// This must walk the lengths exactly as WriteCodeLengths does, or the header cost
			/// estimate will not match the bits actually written. Zero runs use 17/18 for up to 138
			/// entries; runs of a nonzero length use 16 for 3..6 repeats after the length is sent
			/// once.
			/// </summary>
			public void BuildCodeLengthFrequencies(HuffmanTree bitLengthTree) {
				int previousLength = -1;
				int i = 0;
				while (i < CodeCount) {
					int count = 1;
					int currentLength = (int)CodeLengths[i];
					int maxCount;
					int minCount;
					if (currentLength == 0) {
						maxCount = 138;
						minCount = 3;
					} else {
						maxCount = 6;
						minCount = 3;
						if (previousLength != currentLength) {
							bitLengthTree.Frequencies[currentLength]++;
							// The first occurrence was already counted, so only repeats remain.
							count = 0;
						}
					}
					previousLength = currentLength;
					i++;
					while (i < CodeCount && previousLength == (int)CodeLengths[i]) {
						i++;
						if (++count >= maxCount) {
							break;
						}
					}
					if (count < minCount) {
						bitLengthTree.Frequencies[previousLength] += (short)count;
					} else if (previousLength != 0) {
						bitLengthTree.Frequencies[repeat3To6]++;
					} else if (count <= 10) {
						bitLengthTree.Frequencies[repeat3To10]++;
					} else {
						bitLengthTree.Frequencies[repeat11To138]++;
					}
				}
			}
			public void WriteCodeLengths(HuffmanTree bitLengthTree) {
				int previousLength = -1;
				int i = 0;
				while (i < CodeCount) {
					int count = 1;
					int currentLength = (int)CodeLengths[i];
					int maxCount;
					int minCount;
					if (currentLength == 0) {
						maxCount = 138;
						minCount = 3;
					} else {
						maxCount = 6;
						minCount = 3;
						if (previousLength != currentLength) {
							bitLengthTree.WriteCode(currentLength);
							count = 0;
						}
					}
					previousLength = currentLength;
					i++;
					while (i < CodeCount && previousLength == (int)CodeLengths[i]) {
						i++;
						if (++count >= maxCount) {
							break;
						}
					}
					if (count < minCount) {
						while (count-- > 0) {
							bitLengthTree.WriteCode(previousLength);
						}
					} else if (previousLength != 0) {
						bitLengthTree.WriteCode(repeat3To6);
						// The repeat counts use 2 extra bits for 3..6, 3 bits for 3..10 and 7 bits
						// for 11..138.
						encoder.Output.WriteBits(count - 3, 2);
					} else if (count <= 10) {
						bitLengthTree.WriteCode(repeat3To10);
						encoder.Output.WriteBits(count - 3, 3);
					} else {
						bitLengthTree.WriteCode(repeat11To138);
						encoder.Output.WriteBits(count - 11, 7);
					}
				}
			}
		}
	}
}
