// Small working replacement for ProudNet: the message buffer and the marshaler of primitive and library types.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Text;

namespace Nettention.Proud
{
	// A growable byte buffer written at the end and read from ReadOffset. Numbers are little-endian;
	// a string is its UTF-8 byte count (-1 for null) followed by the bytes.
	public class Message
	{
		byte[] m_buffer;
		int m_length;

		public Message()
		{
			m_buffer = new byte[64];
		}

		public Message(byte[] data)
		{
			m_buffer = data ?? new byte[0];
			m_length = m_buffer.Length;
		}

		public bool SimplePacketMode { get; set; }

		public int ReadOffset { get; set; }

		public int Length
		{
			get { return m_length; }
		}

		public byte[] ToArray()
		{
			byte[] data = new byte[m_length];
			Buffer.BlockCopy(m_buffer, 0, data, 0, m_length);
			return data;
		}

		Span<byte> Grow(int count)
		{
			if (m_length + count > m_buffer.Length)
			{
				Array.Resize(ref m_buffer, Math.Max(m_buffer.Length * 2, m_length + count));
			}
			Span<byte> span = new Span<byte>(m_buffer, m_length, count);
			m_length += count;
			return span;
		}

		// Returns the next count bytes and moves past them, or false when fewer remain.
		bool Take(int count, out ReadOnlySpan<byte> span)
		{
			if (count < 0 || ReadOffset < 0 || ReadOffset + count > m_length)
			{
				span = ReadOnlySpan<byte>.Empty;
				return false;
			}
			span = new ReadOnlySpan<byte>(m_buffer, ReadOffset, count);
			ReadOffset += count;
			return true;
		}

		public void Write(bool value) { Grow(1)[0] = (byte)(value ? 1 : 0); }
		public void Write(byte value) { Grow(1)[0] = value; }
		public void Write(short value) { BinaryPrimitives.WriteInt16LittleEndian(Grow(2), value); }
		public void Write(ushort value) { BinaryPrimitives.WriteUInt16LittleEndian(Grow(2), value); }
		public void Write(int value) { BinaryPrimitives.WriteInt32LittleEndian(Grow(4), value); }
		public void Write(long value) { BinaryPrimitives.WriteInt64LittleEndian(Grow(8), value); }
		public void Write(float value) { BinaryPrimitives.WriteSingleLittleEndian(Grow(4), value); }
		public void Write(double value) { BinaryPrimitives.WriteDoubleLittleEndian(Grow(8), value); }
		public void Write(HostID value) { Write((int)value); }
		public void Write(RmiID value) { Write((ushort)value); }
		public void Write(Guid value) { value.TryWriteBytes(Grow(16)); }

		public void Write(string value)
		{
			if (value == null)
			{
				Write(-1);
				return;
			}
			byte[] bytes = Encoding.UTF8.GetBytes(value);
			Write(bytes.Length);
			bytes.CopyTo(Grow(bytes.Length));
		}

		public void Write(ByteArray value)
		{
			byte[] bytes = value != null ? value.ToArray() : new byte[0];
			Write(bytes.Length);
			bytes.CopyTo(Grow(bytes.Length));
		}

		public bool Read(out bool value)
		{
			ReadOnlySpan<byte> s;
			bool ok = Take(1, out s);
			value = ok && s[0] != 0;
			return ok;
		}

		public bool Read(out byte value)
		{
			ReadOnlySpan<byte> s;
			bool ok = Take(1, out s);
			value = ok ? s[0] : (byte)0;
			return ok;
		}

		public bool Read(out short value)
		{
			ReadOnlySpan<byte> s;
			bool ok = Take(2, out s);
			value = ok ? BinaryPrimitives.ReadInt16LittleEndian(s) : (short)0;
			return ok;
		}

		public bool Read(out ushort value)
		{
			ReadOnlySpan<byte> s;
			bool ok = Take(2, out s);
			value = ok ? BinaryPrimitives.ReadUInt16LittleEndian(s) : (ushort)0;
			return ok;
		}

		public bool Read(out int value)
		{
			ReadOnlySpan<byte> s;
			bool ok = Take(4, out s);
			value = ok ? BinaryPrimitives.ReadInt32LittleEndian(s) : 0;
			return ok;
		}

		public bool Read(out long value)
		{
			ReadOnlySpan<byte> s;
			bool ok = Take(8, out s);
			value = ok ? BinaryPrimitives.ReadInt64LittleEndian(s) : 0;
			return ok;
		}

		public bool Read(out float value)
		{
			ReadOnlySpan<byte> s;
			bool ok = Take(4, out s);
			value = ok ? BinaryPrimitives.ReadSingleLittleEndian(s) : 0f;
			return ok;
		}

		public bool Read(out double value)
		{
			ReadOnlySpan<byte> s;
			bool ok = Take(8, out s);
			value = ok ? BinaryPrimitives.ReadDoubleLittleEndian(s) : 0.0;
			return ok;
		}

		public bool Read(out HostID value)
		{
			int v;
			bool ok = Read(out v);
			value = (HostID)v;
			return ok;
		}

		public bool Read(out RmiID value)
		{
			ushort v;
			bool ok = Read(out v);
			value = (RmiID)v;
			return ok;
		}

		public bool Read(out Guid value)
		{
			ReadOnlySpan<byte> s;
			bool ok = Take(16, out s);
			value = ok ? new Guid(s) : Guid.Empty;
			return ok;
		}

		public bool Read(out string value)
		{
			value = null;
			int start = ReadOffset;
			int count;
			if (!Read(out count))
			{
				return false;
			}
			if (count < 0)
			{
				return true;
			}
			ReadOnlySpan<byte> s;
			if (!Take(count, out s))
			{
				ReadOffset = start;
				return false;
			}
			value = Encoding.UTF8.GetString(s);
			return true;
		}

		public bool Read(out ByteArray value)
		{
			value = new ByteArray();
			int start = ReadOffset;
			int count;
			ReadOnlySpan<byte> s;
			if (!Read(out count) || !Take(count, out s))
			{
				ReadOffset = start;
				return false;
			}
			value = new ByteArray(s.ToArray());
			return true;
		}
	}

	// Writes and reads the values the generated proxies and stubs pass, in the layout of Message.
	public static class Marshaler
	{
		public static void Write(Message msg, bool value) { msg.Write(value); }
		public static void Write(Message msg, byte value) { msg.Write(value); }
		public static void Write(Message msg, short value) { msg.Write(value); }
		public static void Write(Message msg, ushort value) { msg.Write(value); }
		public static void Write(Message msg, int value) { msg.Write(value); }
		public static void Write(Message msg, long value) { msg.Write(value); }
		public static void Write(Message msg, float value) { msg.Write(value); }
		public static void Write(Message msg, double value) { msg.Write(value); }
		public static void Write(Message msg, string value) { msg.Write(value); }
		public static void Write(Message msg, HostID value) { msg.Write(value); }
		public static void Write(Message msg, RmiID value) { msg.Write(value); }
		public static void Write(Message msg, ByteArray value) { msg.Write(value); }

		public static bool Read(Message msg, out bool value) { return msg.Read(out value); }
		public static bool Read(Message msg, out byte value) { return msg.Read(out value); }
		public static bool Read(Message msg, out short value) { return msg.Read(out value); }
		public static bool Read(Message msg, out ushort value) { return msg.Read(out value); }
		public static bool Read(Message msg, out int value) { return msg.Read(out value); }
		public static bool Read(Message msg, out long value) { return msg.Read(out value); }
		public static bool Read(Message msg, out float value) { return msg.Read(out value); }
		public static bool Read(Message msg, out double value) { return msg.Read(out value); }
		public static bool Read(Message msg, out string value) { return msg.Read(out value); }
		public static bool Read(Message msg, out HostID value) { return msg.Read(out value); }
		public static bool Read(Message msg, out RmiID value) { return msg.Read(out value); }
		public static bool Read(Message msg, out ByteArray value) { return msg.Read(out value); }
	}
}
