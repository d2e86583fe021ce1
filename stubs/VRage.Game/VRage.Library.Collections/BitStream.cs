// Working replacement: a stream of values packed in as few bits as asked for, written and then read back in the same order.
using System.Collections.Generic;

namespace VRage.Library.Collections
{
    public partial class BitStream
    {
        private readonly List<ulong> m_words = new List<ulong>();
        private int m_writePosition;
        private int m_readPosition;

        public void WriteInt32(int value, int bitCount = 32) => WriteBits((uint)value, bitCount);

        public void WriteInt64(long value, int bitCount = 64) => WriteBits((ulong)value, bitCount);

        public int ReadInt32(int bitCount = 32) => (int)(uint)ReadBits(bitCount);

        public long ReadInt64(int bitCount = 64) => (long)ReadBits(bitCount);

        private void WriteBits(ulong value, int bitCount)
        {
            for (int i = 0; i < bitCount; i++, m_writePosition++)
            {
                if (m_writePosition / 64 == m_words.Count)
                    m_words.Add(0);
                if ((value >> i & 1) != 0)
                    m_words[m_writePosition / 64] |= 1UL << (m_writePosition % 64);
            }
        }

        private ulong ReadBits(int bitCount)
        {
            ulong value = 0;
            for (int i = 0; i < bitCount; i++, m_readPosition++)
            {
                if ((m_words[m_readPosition / 64] >> (m_readPosition % 64) & 1) != 0)
                    value |= 1UL << i;
            }
            return value;
        }
    }
}
