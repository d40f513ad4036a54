// Stand-in for the native UI plugin: the Android navigation bar.
public static class ApplicationChrome
{
	public enum States
	{
		Visible,
		Hidden,
	}

	public static States navigationBarState { get; set; }
}
