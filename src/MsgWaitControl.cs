/*
 * Tracks whether the client still waits for a server reply. StartWaiting replaces the awaited set
 * and registers a handler for a message type only the first time it sees that type, so repeated
 * waits never stack handlers. The arrival of any awaited type clears the whole set and ends the
 * wait; other types are ignored.
 */
using System.Collections.Generic;

/// <summary>
/// Waits for the server's answer: from StartWaiting until one of the awaited messages arrives.
/// </summary>
public class MsgWaitControl
{
    private static List<GameMsgType> s_WaitFor = new List<GameMsgType>();
    private static HashSet<GameMsgType> s_Observed = new HashSet<GameMsgType>();

    public static bool IsWaiting
    {
        get { return s_WaitFor.Count > 0; }
    }

    public static void StartWaiting(GameMsgType msgType)
    {
        StartWaiting(new GameMsgType[] { msgType });
    }

    public static void StartWaiting(GameMsgType[] msgTypes)
    {
        s_WaitFor = new List<GameMsgType>(msgTypes);
        foreach (GameMsgType msgType in msgTypes)
        {
            if (s_Observed.Add(msgType))
            {
                NetObserver.AddNetMsgProcessor((ushort)msgType, OnMsgArrived);
            }
        }
    }

    private static void OnMsgArrived(GameMsgBase msg)
    {
        if (s_WaitFor.Contains((GameMsgType)msg.m_nMsgID))
        {
            s_WaitFor.Clear();
        }
    }
}
