/// <summary>
/// Holds the keys under which server data stores count, name and uid.
/// </summary>
public static class Config
{
	public static class Parameters
	{
		public const string count = "count";
		public const string name = "name";
		public const string uid = "uid";
	}
}
