// The start: plays the host's part (see README). Filled in with the menu and game scenes.
public static class Program
{
	public static void Main()
	{
	}
}
