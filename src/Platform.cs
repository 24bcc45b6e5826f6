public class Platform
{
	// platforms placed so far
	public static int Index;
}
