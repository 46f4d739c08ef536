// Small working replacement for ProudNet: length-prefixed frames over one TCP connection.
using System;
using System.Buffers.Binary;
using System.Net.Sockets;
using System.Threading;

namespace Nettention.Proud
{
	// A frame is: int32 length of the rest, byte kind, int32 a, int32 b, payload bytes.
	internal sealed class FrameLink
	{
		public const byte JoinRequest = 1;   // client to server: payload is the protocol version
		public const byte JoinReply = 2;     // server to client: a is the ErrorType, b the client's HostID, payload the reply
		public const byte Rmi = 3;           // a is the sender, b the HostID it was sent to, payload the message
		public const byte MemberJoin = 4;    // server to client: a member, b group, payload member count and custom field
		public const byte MemberLeave = 5;   // server to client: a member, b group, payload member count

		const int MaxFrame = 16 * 1024 * 1024;

		readonly TcpClient m_tcp;
		readonly NetworkStream m_stream;
		readonly object m_sendLock = new object();
		long m_sentBytes;
		long m_receivedBytes;

		public FrameLink(TcpClient tcp)
		{
			m_tcp = tcp;
			m_tcp.NoDelay = true;
			m_stream = tcp.GetStream();
		}

		public long SentBytes
		{
			get { return Interlocked.Read(ref m_sentBytes); }
		}

		public long ReceivedBytes
		{
			get { return Interlocked.Read(ref m_receivedBytes); }
		}

		public bool Send(byte kind, int a, int b, byte[] payload)
		{
			int length = 9 + payload.Length;
			byte[] frame = new byte[4 + length];
			BinaryPrimitives.WriteInt32LittleEndian(new Span<byte>(frame, 0, 4), length);
			frame[4] = kind;
			BinaryPrimitives.WriteInt32LittleEndian(new Span<byte>(frame, 5, 4), a);
			BinaryPrimitives.WriteInt32LittleEndian(new Span<byte>(frame, 9, 4), b);
			Buffer.BlockCopy(payload, 0, frame, 13, payload.Length);
			try
			{
				lock (m_sendLock)
				{
					m_stream.Write(frame, 0, frame.Length);
				}
				Interlocked.Add(ref m_sentBytes, frame.Length);
				return true;
			}
			catch (Exception)
			{
				Close();
				return false;
			}
		}

		// Blocks for the next frame; false when the connection is closed or broken.
		public bool Receive(out byte kind, out int a, out int b, out byte[] payload)
		{
			kind = 0;
			a = b = 0;
			payload = null;
			try
			{
				byte[] head = new byte[4];
				if (!ReadExactly(head))
				{
					return false;
				}
				int length = BinaryPrimitives.ReadInt32LittleEndian(head);
				if (length < 9 || length > MaxFrame)
				{
					return false;
				}
				byte[] body = new byte[length];
				if (!ReadExactly(body))
				{
					return false;
				}
				Interlocked.Add(ref m_receivedBytes, 4 + length);
				kind = body[0];
				a = BinaryPrimitives.ReadInt32LittleEndian(new ReadOnlySpan<byte>(body, 1, 4));
				b = BinaryPrimitives.ReadInt32LittleEndian(new ReadOnlySpan<byte>(body, 5, 4));
				payload = new byte[length - 9];
				Buffer.BlockCopy(body, 9, payload, 0, payload.Length);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		bool ReadExactly(byte[] buffer)
		{
			int done = 0;
			while (done < buffer.Length)
			{
				int n = m_stream.Read(buffer, done, buffer.Length - done);
				if (n <= 0)
				{
					return false;
				}
				done += n;
			}
			return true;
		}

		public void Close()
		{
			try
			{
				m_tcp.Close();
			}
			catch (Exception)
			{
			}
		}
	}
}
