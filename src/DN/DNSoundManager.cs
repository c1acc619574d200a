/*
 * Lazy singleton that loads a clip from sounds/ by name and plays it once at the origin at the
 * given volume.
 */
using UnityEngine;

namespace DN {

	public class DNSoundManager {

		private static DNSoundManager instance;

		public static DNSoundManager GetInstance(){
			if (instance == null){
				instance = new DNSoundManager();
			}
			return instance;
		}

		public void PlaySound(string name, float volume){
			AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("sounds/" + name), Vector3.zero, volume);
		}
	}
}
