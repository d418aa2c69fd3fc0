public static class Level3
{
	public static void Build() { }
}
