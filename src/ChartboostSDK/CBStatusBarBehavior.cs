namespace ChartboostSDK
{
	/// <summary>
	/// No explicit values are given, so Ignore is 0, RespectButtons 1 and Respect 2.
	/// </summary>
	public enum CBStatusBarBehavior {
		Ignore,                 //ignores system status bar, essentially making the view full screen
		RespectButtons,         //shows/hides the system status bar based on the user's settings in system preferences
		Respect                 //shows the status bar always
	}
}
