using UnityEngine;

public class MainLogic
{
    /// <summary>
    /// Encodes the message and hands its id and body to the server.
    /// </summary>
    public static void SendMsg(GameMsgBase msg)
    {
        NetWriteBuffer buffer = new NetWriteBuffer();
        if (msg.doEncode(buffer))
        {
            GameServer.Receive(msg.m_nMsgID, buffer.ToArray());
        }
        else
        {
            Debug.LogError("Encode message failed. MsgID : " + msg.m_nMsgID);
        }
    }
}
