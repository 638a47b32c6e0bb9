// Stand-in for Unity's scene management (UnityEngine.SceneManagement): the build list, which the
// host fills with a builder for each scene, the objects of the loaded scene, and the loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static List<KeyValuePair<string, Action>> build = new List<KeyValuePair<string, Action>> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static int current = -1, next = -1;

		public static string loaded { get { return build[current].Key; } }

		/// <summary>
		/// Counts the loads, so that the host sees a scene loaded again.
		/// </summary>
		public static int loads { get; private set; }

		/// <summary>
		/// Drops the old scene, builds the new one with its fields set, then wakes each active object:
		/// Awake then OnEnable for each of its scripts.
		/// </summary>
		public static void Load (int index)
		{
			foreach (var g in objects)
				g.destroyed = true;
			objects.Clear ();
			Engine.routines.Clear ();
			next = -1;
			current = index;
			loads++;
			build[index].Value ();
			foreach (var g in objects.ToList ())
				foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour> ())
					if (g.activeInHierarchy)
						b.Wake (true);
		}
	}
}
