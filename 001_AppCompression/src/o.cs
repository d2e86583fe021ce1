using System;
namespace App.Compression {
	/// <summary>
	/// The compressor behind DeflateOutputStream. Input is copied into a window of two 32K halves;
	/// repeated strings are found through hash chains of 3-byte prefixes and handed to the
	/// encoder as matches, other bytes as literals. When the encoder's buffer is full, or on a
	/// flush or finish, the block is written into Output, and fh hands its bytes out. When the
	/// window is full, its upper half moves down, so a block may start before the window; its
	/// offset is then negative and it cannot be stored.
	/// </summary>
	internal class o {
		private static int windowSize = 32768;
		private static int minMatch = 3;
		private static int maxMatch = 258;
		private static int minLookahead = maxMatch + minMatch + 1;
		// The encoder keeps distances in a short, so they stay below 32768.
		private static int maxDistance = windowSize - minLookahead;
		private static int hashSize = 32768;
		private static int maxChain = 128;
		protected BitWriter Output;
		private DeflateEncoder encoder;
		private byte[] window;
		private int[] head;
		private int[] previous;
		private int position;
		private int windowEnd;
		private int blockStart;
		private int matchDistance;
		private byte[] input;
		private int inputOffset;
		private int inputEnd;
		private bool flushing;
		private bool finishing;
		private bool finished;
		public o() {
			// One block at most is written into Output before it is read out again.
			Output = new BitWriter(4 * windowSize);
			encoder = new DeflateEncoder(Output);
			window = new byte[2 * windowSize];
			head = new int[hashSize];
			previous = new int[windowSize];
			for (int i = 0; i < hashSize; i++) {
				head[i] = -1;
			}
		}
		public void fg(byte[] buffer, int offset, int count) {
			input = buffer;
			inputOffset = offset;
			inputEnd = offset + count;
		}
		public int fh(byte[] buffer, int offset, int length) {
			int total = 0;
			do {
				total += Output.ReadBytes(buffer, offset + total, length - total);
			} while (total < length && Compress());
			return total;
		}
		public void fk() {
			flushing = true;
		}
		public void fl() {
			finishing = true;
		}
		public bool fm() {
			return finished && Output.IsEmpty();
		}
		public bool fn() {
			return inputOffset == inputEnd && !flushing && Output.IsEmpty();
		}
		/// <summary>
		/// Writes at most one block. Returns false when nothing can be done without more input.
		/// </summary>
		private bool Compress() {
			if (finished) {
				return false;
			}
			if (windowEnd == window.Length && position >= windowSize) {
				SlideWindow();
			}
			int count = Math.Min(inputEnd - inputOffset, window.Length - windowEnd);
			if (count > 0) {
				Array.Copy(input, inputOffset, window, windowEnd, count);
				inputOffset += count;
				windowEnd += count;
			}
			bool last = inputOffset == inputEnd && (flushing || finishing);
			while (windowEnd - position >= minLookahead || (last && position < windowEnd)) {
				int length = FindMatch();
				bool full;
				if (length >= minMatch) {
					full = encoder.AddMatch(matchDistance, length);
				} else {
					length = 1;
					full = encoder.AddLiteral(window[position]);
				}
				while (length-- > 0) {
					Insert(position++);
				}
				if (full) {
					encoder.WriteBlock(window, blockStart, position - blockStart, false);
					blockStart = position;
					return true;
				}
			}
			if (!last) {
				return inputOffset < inputEnd;
			}
			encoder.WriteBlock(window, blockStart, position - blockStart, finishing);
			blockStart = position;
			if (finishing) {
				Output.FlushBits();
				finished = true;
			} else {
				// An empty stored block brings the output to a byte boundary.
				encoder.WriteStoredBlock(window, 0, 0, false);
				flushing = false;
			}
			return true;
		}
		private void SlideWindow() {
			Array.Copy(window, windowSize, window, 0, windowSize);
			position -= windowSize;
			windowEnd -= windowSize;
			blockStart -= windowSize;
			for (int i = 0; i < hashSize; i++) {
				head[i] = Math.Max(head[i] - windowSize, -1);
			}
			for (int i = 0; i < windowSize; i++) {
				previous[i] = Math.Max(previous[i] - windowSize, -1);
			}
		}
		private int Hash(int at) {
			return (window[at] << 10 ^ window[at + 1] << 5 ^ window[at + 2]) & (hashSize - 1);
		}
		private void Insert(int at) {
			if (at + minMatch <= windowEnd) {
				int hash = Hash(at);
				previous[at & (windowSize - 1)] = head[hash];
				head[hash] = at;
			}
		}
		/// <summary>
		/// Returns the longest match length found along the chain, or 0 if none reaches minMatch.
		/// </summary>
		private int FindMatch() {
			int limit = Math.Min(maxMatch, windowEnd - position);
			if (limit < minMatch) {
				return 0;
			}
			int best = 0;
			int candidate = head[Hash(position)];
			for (int chain = maxChain; chain > 0 && candidate >= 0 && position - candidate <= maxDistance; chain--) {
				int length = 0;
				while (length < limit && window[candidate + length] == window[position + length]) {
					length++;
				}
				if (length > best) {
					best = length;
					matchDistance = position - candidate;
					if (length == limit) {
						break;
					}
				}
				candidate = previous[candidate & (windowSize - 1)];
			}
			return best;
		}
	}
}
