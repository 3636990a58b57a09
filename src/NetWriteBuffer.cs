using System.Collections.Generic;

/// <summary>
/// A message body as the server reads it: numbers little-endian.
/// </summary>
public class NetWriteBuffer
{
    private List<byte> m_Data = new List<byte>();

    public void PutByte(byte value)
    {
        m_Data.Add(value);
    }

    public void PutUShort(ushort value)
    {
        m_Data.Add((byte)value);
        m_Data.Add((byte)(value >> 8));
    }

    public void PutInt(int value)
    {
        PutUShort((ushort)value);
        PutUShort((ushort)(value >> 16));
    }

    public byte[] ToArray()
    {
        return m_Data.ToArray();
    }
}
