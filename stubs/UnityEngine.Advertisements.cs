// Stand-in for Unity's ads package (UnityEngine.Advertisements): the scripts only import it, and
// their ads go through AdsManager.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
	}
}
