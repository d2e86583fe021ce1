using System;
using System.IO;
namespace App.Compression {
	/// <summary>
	/// Writes pass through Compressor to InnerStream. Reads and seeks go straight to InnerStream,
	/// uncompressed.
	/// </summary>
	internal class DeflateOutputStream : Stream {
		private static f defaultState;
		protected byte[] Buffer;
		protected o Compressor;
		protected Stream InnerStream;
		static DeflateOutputStream() {
			DeflateOutputStream.defaultState = new f();
		}
		public DeflateOutputStream(Stream innerStream) {
			InnerStream = innerStream;
			Compressor = new o();
			Buffer = new byte[4096];
		}
		public override bool CanRead {
			get {
				return this.InnerStream.CanRead;
			}
		}
		public override bool CanSeek {
			get {
				return InnerStream.CanSeek;
			}
		}
		public override bool CanWrite {
			get {
				return InnerStream.CanWrite;
			}
		}
		public override long Length {
			get {
				return InnerStream.Length;
			}
		}
		public override long Position {
			get {
				return InnerStream.Position;
			}
			set {
				InnerStream.Position = value;
			}
		}
		public override long Seek(long offset, SeekOrigin origin) {
			return InnerStream.Seek(offset, origin);
		}
		public override void SetLength(long value) {
			InnerStream.SetLength(value);
		}
		public override int ReadByte() {
			return InnerStream.ReadByte();
		}
		public override int Read(byte[] buffer, int offset, int count) {
			return InnerStream.Read(buffer, offset, count);
		}
		/// <summary>
		/// Drains output in Buffer-sized chunks. If a zero-length result comes back before fn()
		/// holds, an error is thrown.
		/// </summary>
		protected void FlushOutput() {
			while (!Compressor.fn()) {
				int num = Compressor.fh(Buffer, 0, Buffer.Length);
				if (num <= 0) {
					break;
				}
				InnerStream.Write(Buffer, 0, num);
			}
			if (!Compressor.fn()) {
				throw new ApplicationException(ResourceMessageLoader.LoadMessage(806179252, 1969145346, 1403690748));
			}
		}
		public override void Flush() {
			Compressor.fk();
			FlushOutput();
			InnerStream.Flush();
		}
		/// <summary>
		/// After fl(), output is drained until fm() holds, so the final block reaches InnerStream.
		/// </summary>
		public virtual void Finish() {
			Compressor.fl();
			while (!Compressor.fm()) {
				int num = Compressor.fh(Buffer, 0, Buffer.Length);
				if (num <= 0) {
					break;
				}
				InnerStream.Write(Buffer, 0, num);
			}
			if (!Compressor.fm()) {
				throw new ApplicationException(ResourceMessageLoader.LoadMessage(366789716, 1969145394, 1403690748));
			}
			InnerStream.Flush();
		}
		public override void Close() {
			// Finish must run before the inner stream closes, or the trailing data is lost.
			Finish();
			InnerStream.Close();
		}
		public override void WriteByte(byte value) {
			// A one-byte array is allocated on every call.
			byte[] array = new byte[1];
			array[0] = value;
			Write(array, 0, 1);
		}
		public override void Write(byte[] buffer, int offset, int count) {
			Compressor.fg(buffer, offset, count);
			FlushOutput();
		}
	}
}
