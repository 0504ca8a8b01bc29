namespace obsario.Mobile.Droid.Views
{
	/// <summary>
	/// Fragments implements this interface if they want to be notified with animation events
	/// </summary>
	interface IAnimableFragment
	{
		void OnAnimate();
	}
}
