namespace `template
{
	/// <summary>
	/// Shared helpers of the converted units, each of which creates one.
	/// </summary>
	public class tsUtils
	{
	}
}
