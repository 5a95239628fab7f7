// Stand-in for ProudNet (Nettention.Proud): the message buffer and the basic marshaler, little-endian.
using System;
using System.Buffers.Binary;
using System.Text;

namespace Nettention.Proud
{
    public class Message
    {
        byte[] m_data;
        int m_length;

        public Message() { m_data = new byte[64]; }

        // A received frame: the message reads the array it is given, without a copy.
        internal Message(byte[] data)
        {
            m_data = data;
            m_length = data.Length;
        }

        public bool SimplePacketMode { get; set; }
        public int ReadOffset { get; set; }
        internal int Length => m_length;

        internal byte[] ToArray()
        {
            var a = new byte[m_length];
            Buffer.BlockCopy(m_data, 0, a, 0, m_length);
            return a;
        }

        Span<byte> Grow(int n)
        {
            if (m_length + n > m_data.Length)
                Array.Resize(ref m_data, Math.Max(m_data.Length * 2, m_length + n));
            var s = new Span<byte>(m_data, m_length, n);
            m_length += n;
            return s;
        }

        bool Take(int n, out ReadOnlySpan<byte> s)
        {
            if (ReadOffset < 0 || ReadOffset + n > m_length) { s = default; return false; }
            s = new ReadOnlySpan<byte>(m_data, ReadOffset, n);
            ReadOffset += n;
            return true;
        }

        public void Write(bool v) => Grow(1)[0] = (byte)(v ? 1 : 0);
        public void Write(byte v) => Grow(1)[0] = v;
        public void Write(short v) => BinaryPrimitives.WriteInt16LittleEndian(Grow(2), v);
        public void Write(int v) => BinaryPrimitives.WriteInt32LittleEndian(Grow(4), v);
        public void Write(long v) => BinaryPrimitives.WriteInt64LittleEndian(Grow(8), v);
        public void Write(ulong v) => BinaryPrimitives.WriteUInt64LittleEndian(Grow(8), v);
        public void Write(float v) => BinaryPrimitives.WriteSingleLittleEndian(Grow(4), v);
        public void Write(HostID v) => Write((int)v);
        public void Write(RmiID v) => BinaryPrimitives.WriteUInt16LittleEndian(Grow(2), (ushort)v);
        public void Write(string v)
        {
            byte[] b = Encoding.UTF8.GetBytes(v ?? string.Empty);
            WriteScalar(b.Length);
            b.CopyTo(Grow(b.Length));
        }
        public void WriteScalar(int v) => Write(v);
        internal void Write(byte[] data, int offset, int count) => new ReadOnlySpan<byte>(data, offset, count).CopyTo(Grow(count));

        public bool Read(out bool v) { bool ok = Take(1, out var s); v = ok && s[0] != 0; return ok; }
        public bool Read(out byte v) { bool ok = Take(1, out var s); v = ok ? s[0] : (byte)0; return ok; }
        public bool Read(out short v) { bool ok = Take(2, out var s); v = ok ? BinaryPrimitives.ReadInt16LittleEndian(s) : (short)0; return ok; }
        public bool Read(out int v) { bool ok = Take(4, out var s); v = ok ? BinaryPrimitives.ReadInt32LittleEndian(s) : 0; return ok; }
        public bool Read(out long v) { bool ok = Take(8, out var s); v = ok ? BinaryPrimitives.ReadInt64LittleEndian(s) : 0; return ok; }
        public bool Read(out ulong v) { bool ok = Take(8, out var s); v = ok ? BinaryPrimitives.ReadUInt64LittleEndian(s) : 0; return ok; }
        public bool Read(out float v) { bool ok = Take(4, out var s); v = ok ? BinaryPrimitives.ReadSingleLittleEndian(s) : 0; return ok; }
        public bool Read(out HostID v) { bool ok = Read(out int i); v = (HostID)i; return ok; }
        public bool Read(out RmiID v) { bool ok = Take(2, out var s); v = ok ? (RmiID)BinaryPrimitives.ReadUInt16LittleEndian(s) : RmiID.RmiID_None; return ok; }
        public bool Read(out string v)
        {
            int start = ReadOffset, n = 0;
            v = string.Empty;
            if (!ReadScalar(ref n) || n < 0 || !Take(n, out var s)) { ReadOffset = start; return false; }
            v = Encoding.UTF8.GetString(s);
            return true;
        }
        public bool ReadScalar(ref int v) => Read(out v);
    }

    public class Marshaler
    {
        public static void Write(Message msg, bool v) => msg.Write(v);
        public static void Write(Message msg, byte v) => msg.Write(v);
        public static void Write(Message msg, short v) => msg.Write(v);
        public static void Write(Message msg, int v) => msg.Write(v);
        public static void Write(Message msg, long v) => msg.Write(v);
        public static void Write(Message msg, ulong v) => msg.Write(v);
        public static void Write(Message msg, float v) => msg.Write(v);
        public static void Write(Message msg, string v) => msg.Write(v);

        public static bool Read(Message msg, out bool v) => msg.Read(out v);
        public static bool Read(Message msg, out byte v) => msg.Read(out v);
        public static bool Read(Message msg, out short v) => msg.Read(out v);
        public static bool Read(Message msg, out int v) => msg.Read(out v);
        public static bool Read(Message msg, out long v) => msg.Read(out v);
        public static bool Read(Message msg, out ulong v) => msg.Read(out v);
        public static bool Read(Message msg, out float v) => msg.Read(out v);
        public static bool Read(Message msg, out string v) => msg.Read(out v);
    }
}
