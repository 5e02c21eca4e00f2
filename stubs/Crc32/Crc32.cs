// Stand-in for DamienG.Security.Cryptography.Crc32: the library can't be had here, so this is a small own CRC-32.
using System.Security.Cryptography;

namespace DamienG.Security.Cryptography
{
    /// <summary>CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320); the 4-byte hash is big-endian.</summary>
    public class Crc32 : HashAlgorithm
    {
        static readonly uint[] table = make_table();
        uint crc = 0xFFFFFFFF;

        public Crc32() { HashSizeValue = 32; }

        static uint[] make_table()
        {
            var t = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint c = i;
                for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
                t[i] = c;
            }
            return t;
        }

        public override void Initialize() { crc = 0xFFFFFFFF; }

        protected override void HashCore(byte[] array, int ibStart, int cbSize)
        {
            for (int i = ibStart; i < ibStart + cbSize; i++)
                crc = table[(crc ^ array[i]) & 0xFF] ^ (crc >> 8);
        }

        protected override byte[] HashFinal()
        {
            uint v = ~crc;
            crc = 0xFFFFFFFF;
            return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        }
    }
}
