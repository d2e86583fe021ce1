// Working replacement: the CRC-32 (IEEE 802.3) of a text's UTF-8 bytes.
using System.Text;

namespace VRage
{
    public partial class Crc32
    {
        private readonly uint[] m_table = new uint[256];

        public void Initialize()
        {
            for (uint i = 0; i < 256; i++)
            {
                uint crc = i;
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
                m_table[i] = crc;
            }
        }

        public uint GetCrc(string text)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(text ?? string.Empty))
                crc = m_table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            return ~crc;
        }
    }
}
