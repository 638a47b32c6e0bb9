using UnityEngine;
using System.Collections;

public class AutoTypeText : MonoBehaviour {

	public AudioClip sound;
		string word;
		public float letterPause = 0.2f;
		public bool music = true;

		/// <summary>
		/// Captures the text set on the Text component, clears it, then types it back one character
		/// every letterPause seconds. An empty text, as OnDisable leaves it, keeps the word from before.
		/// </summary>
		public void OnEnable() 
		{

			if (GetComponent<UnityEngine.UI.Text>().text != string.Empty)
				word = GetComponent<UnityEngine.UI.Text>().text;

			GetComponent<UnityEngine.UI.Text>().text = string.Empty;

			StartCoroutine(TypeText());

		}
		


		public void OnDisable()
		{
			GetComponent<UnityEngine.UI.Text>().text = string.Empty;
		}
		


		IEnumerator TypeText () 
		{

		if (music == true)
			{
			foreach (char letter in word) 
			{
					
			GetComponent<UnityEngine.UI.Text>().text += letter;

				// The per-letter sound plays only when the "Music" pref is 0 and a clip is
				// assigned.
				if (PlayerPrefs.GetInt("Music") == 0 && sound) 
				{
					GetComponent<AudioSource> ().PlayOneShot (sound);
					}

				yield return new WaitForSeconds (letterPause);
			
			}
		}

	
}

}
