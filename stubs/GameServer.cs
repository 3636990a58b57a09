// Stand-in for the game server: receives each message the client sends, as its id and encoded
// body, and keeps them in order for the host to read.
using System.Collections.Generic;
using System.Linq;

public sealed class ServerMsg
{
	public ushort Id;
	public byte[] Body;
}

public static class GameServer
{
	public static readonly List<ServerMsg> Received = new List<ServerMsg>();

	public static void Receive(ushort id, byte[] body)
	{
		Received.Add(new ServerMsg { Id = id, Body = body });
	}

	/// <summary>The last message with that id, or null.</summary>
	public static ServerMsg Last(ushort id)
	{
		return Received.LastOrDefault(m => m.Id == id);
	}
}
