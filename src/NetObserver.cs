using System.Collections.Generic;

public delegate void NetMsgProcessor(GameMsgBase msg);

/// <summary>
/// Hands each message from the server to every processor registered for its id. A processor whose
/// behaviour has been destroyed is dropped.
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
            foreach (NetMsgProcessor processor in processors.GetInvocationList())
            {
                UnityEngine.Object owner = processor.Target as UnityEngine.Object;
                if (owner is object && owner == null)
                {
                    s_Processors[msg.m_nMsgID] -= processor;
                }
                else
                {
                    processor(msg);
                }
            }
        }
    }
}
