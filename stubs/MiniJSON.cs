// Stand-in for Facebook.MiniJSON: the scripts only import the namespace, so it holds an empty marker class.
namespace Facebook.MiniJSON
{
	public static class Json
	{
	}
}
