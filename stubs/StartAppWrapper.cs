// Stand-in for the StartApp ad SDK, which is not here: it prints each call, and never has an ad to
// show.
using System;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd ()
		{
			Console.WriteLine ("ad: StartApp loadAd");
		}

		/// <summary>
		/// Answers whether an ad was shown for the back press: never.
		/// </summary>
		public static bool onBackPressed (string gameObjectName)
		{
			Console.WriteLine ("ad: StartApp onBackPressed " + gameObjectName + ": no ad");
			return false;
		}
	}
}
