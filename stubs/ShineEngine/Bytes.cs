// Stand-in for ShineEngine's byte streams and BytesUtils: one fixed little-endian layout
// (int and float 4 bytes, bool 1 byte, len an int, UTF an int byte count then UTF-8 bytes).
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace ShineEngine
{
	public class BytesReadStream
	{
		private byte[] _buf;
		private int _pos;
		private int _len;

		public BytesReadStream(byte[] buf)
		{
			_buf=buf;
			_len=buf.Length;
		}

		public int bytesAvailable()
		{
			return _len-_pos;
		}

		public int readInt()
		{
			int v=BitConverter.ToInt32(_buf,_pos);
			_pos+=4;
			return v;
		}

		public int readLen()
		{
			return readInt();
		}

		public float readFloat()
		{
			float v=BitConverter.ToSingle(_buf,_pos);
			_pos+=4;
			return v;
		}

		public bool readBoolean()
		{
			return _buf[_pos++]!=0;
		}

		public string readUTF()
		{
			int n=readInt();
			string s=Encoding.UTF8.GetString(_buf,_pos,n);
			_pos+=n;
			return s;
		}

		public byte[] readByteArr(int n)
		{
			byte[] re=new byte[n];
			Array.Copy(_buf,_pos,re,0,n);
			_pos+=n;
			return re;
		}
	}

	public class BytesWriteStream
	{
		private MemoryStream _ms=new MemoryStream();

		private void put(byte[] b)
		{
			_ms.Write(b,0,b.Length);
		}

		public void writeInt(int v)
		{
			put(BitConverter.GetBytes(v));
		}

		public void writeLen(int v)
		{
			writeInt(v);
		}

		public void writeFloat(float v)
		{
			put(BitConverter.GetBytes(v));
		}

		public void writeBoolean(bool v)
		{
			_ms.WriteByte(v ? (byte)1 : (byte)0);
		}

		public void writeUTF(string s)
		{
			byte[] b=Encoding.UTF8.GetBytes(s ?? "");
			writeInt(b.Length);
			put(b);
		}

		public void writeByteArr(byte[] b)
		{
			put(b);
		}

		public byte[] getByteArray()
		{
			return _ms.ToArray();
		}
	}

	public static class BytesUtils
	{
		public static byte[] compressByteArr(byte[] bytes,int off,int len)
		{
			MemoryStream ms=new MemoryStream();
			using(ZLibStream z=new ZLibStream(ms,CompressionLevel.Optimal))
				z.Write(bytes,off,len);
			return ms.ToArray();
		}

		public static byte[] uncompressByteArr(byte[] bytes,int off,int len)
		{
			MemoryStream outMs=new MemoryStream();
			using(ZLibStream z=new ZLibStream(new MemoryStream(bytes,off,len),CompressionMode.Decompress))
				z.CopyTo(outMs);
			return outMs.ToArray();
		}
	}
}
