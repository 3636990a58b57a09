using System.Collections.Generic;

public delegate void NetMsgProcessor(GameMsgBase msg);

/// <summary>
/// Hands each message from the server to every processor registered for its id.
/// </summary>
public class NetObserver
{
    private static Dictionary<ushort, NetMsgProcessor> s_Processors = new Dictionary<ushort, NetMsgProcessor>();

    public static void AddNetMsgProcessor(ushort msgID, NetMsgProcessor processor)
    {
        NetMsgProcessor processors;
        s_Processors.TryGetValue(msgID, out processors);
        s_Processors[msgID] = processors + processor;
    }

    public static void OnNetMsg(GameMsgBase msg)
    {
        NetMsgProcessor processors;
        if (s_Processors.TryGetValue(msg.m_nMsgID, out processors))
        {
            processors(msg);
        }
    }
}
