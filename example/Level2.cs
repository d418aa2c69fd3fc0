public static class Level2
{
	public static void Build() { }
}
