using System;
namespace App.Compression {
	/// <summary>
	/// Bits collect low bit first and leave in 16-bit pairs. The caller must leave room in Buffer,
	/// since a write past its end throws.
	/// </summary>
	internal class BitWriter {
		protected byte[] Buffer;
		private int start;
		private int end;
		private uint bits;
		private int bitCount;
		public BitWriter(int size) {
			this.Buffer = new byte[size];
		}
		public void Reset() {
			this.start = 0;
			this.end = 0;
			this.bitCount = 0;
		}
		public void WriteByte(int value) {
			this.Buffer[this.end++] = (byte)value;
		}
		public void WriteShort(int value) {
			this.Buffer[this.end++] = (byte)value;
			this.Buffer[this.end++] = (byte)(value >> 8);
		}
		public void WriteInt(int value) {
			this.Buffer[this.end++] = (byte)value;
			this.Buffer[this.end++] = (byte)(value >> 8);
			this.Buffer[this.end++] = (byte)(value >> 16);
			this.Buffer[this.end++] = (byte)(value >> 24);
		}
		public void WriteBytes(byte[] data, int offset, int length) {
			System.Array.Copy(data, offset, this.Buffer, this.end, length);
			this.end += length;
		}
		public int GetBitCount() {
			return this.bitCount;
		}
		/// <summary>
		/// Pads the last partial byte with zero bits.
		/// </summary>
		public void FlushBits() {
			if (this.bitCount > 0) {
				this.Buffer[this.end++] = (byte)this.bits;
				if (this.bitCount > 8) {
					this.Buffer[this.end++] = (byte)(this.bits >> 8);
				}
			}
			this.bits = 0u;
			this.bitCount = 0;
		}
		public void WriteBits(int value, int count) {
			// The value must have no bits set at or above count, or they corrupt later fields.
			// Count must be at most 16.
			this.bits |= (uint)((uint)value << this.bitCount);
			this.bitCount += count;
			if (this.bitCount >= 16) {
				this.Buffer[this.end++] = (byte)this.bits;
				this.Buffer[this.end++] = (byte)(this.bits >> 8);
				this.bits >>= 16;
				this.bitCount -= 16;
			}
		}
		public void WriteShortBigEndian(int value) {
			this.Buffer[this.end++] = (byte)(value >> 8);
			this.Buffer[this.end++] = (byte)value;
		}
		public bool IsEmpty() {
			return this.end == 0;
		}
		public int ReadBytes(byte[] output, int offset, int length) {
			// Only one whole pending byte is moved out; fewer than 8 bits stay pending.
			if (this.bitCount >= 8) {
				this.Buffer[this.end++] = (byte)this.bits;
				this.bits >>= 8;
				this.bitCount -= 8;
			}
			// A request for more than is held returns all of it and rewinds the buffer.
			if (length > this.end - this.start) {
				length = this.end - this.start;
				System.Array.Copy(this.Buffer, this.start, output, offset, length);
				this.start = 0;
				this.end = 0;
			} else {
				System.Array.Copy(this.Buffer, this.start, output, offset, length);
				this.start += length;
			}
			return length;
		}
		public byte[] ToArray() {
			byte[] result = new byte[this.end - this.start];
			System.Array.Copy(this.Buffer, this.start, result, 0, result.Length);
			this.start = 0;
			this.end = 0;
			return result;
		}
	}
}
