public static class Challenges
{
	public static void Build() { }
}
