namespace App.Compression {
	internal partial class DeflateEncoder {
		/// <summary>
		/// Code lengths are limited to 15 bits for the literal/length and distance codes and to 7
		/// bits for the code-length codes. At least 257 literal/length codes, 1 distance code and 4
		/// code-length codes are always sent.
		/// </summary>
		public DeflateEncoder(BitWriter output) {
			Output = output;
			literalTree = new HuffmanTree(this, literalCount, 257, 15);
			distanceTree = new HuffmanTree(this, distanceCount, 1, 15);
			bitLengthTree = new HuffmanTree(this, bitLengthCount, 4, 7);
			distances = new short[bufferSize];
			literals = new byte[bufferSize];
		}
		internal partial class HuffmanTree {
			public HuffmanTree(DeflateEncoder encoder, int size, int maxLength, int maxBits) {
				this.encoder = encoder;
				Frequencies = new short[size];
				LengthCounts = new int[maxBits];
				MaxLength = maxLength;
				MaxBits = maxBits;
			}
			/// <summary>
			/// Canonical codes: shorter codes come first, and codes of one length follow the symbol
			/// order. Each next code is kept in the top bits of 16 and stored bit-reversed.
			/// </summary>
			public void BuildCodes() {
				int[] nextCode = new int[MaxBits];
				int code = 0;
				for (int bits = 0; bits < MaxBits; bits++) {
					nextCode[bits] = code;
					code += LengthCounts[bits] << (15 - bits);
				}
				Codes = new short[Frequencies.Length];
				for (int i = 0; i < CodeCount; i++) {
					int bits = CodeLengths[i];
					if (bits > 0) {
						Codes[i] = ReverseBits(nextCode[bits - 1]);
						nextCode[bits - 1] += 1 << (16 - bits);
					}
				}
			}
		}
	}
}
