// Stand-in for the MiniJSON encoder: hands the work on to System.Text.Json.
public static class MiniJSON
{
	public static string jsonEncode(object json)
	{
		return System.Text.Json.JsonSerializer.Serialize(json);
	}
}
