/*
 * Turns the zombie's AudioSource on or off at start from StartScript.IsSoundOn. Each frame it
 * plays ZombieAttackSound when an attack clip is on its first frame and ZombieDeathSound when a
 * die clip is. DisableSoundSource and EnableSoundSource toggle the same source.
 */
using UnityEngine;

public class ZombiesSound : MonoBehaviour {
	public AudioClip ZombieAttackSound;
	public AudioClip ZombieDeathSound;
	
	
	void Start () {
		if (StartScript.IsSoundOn) {
						gameObject.GetComponent<AudioSource>().enabled = true;
				} else if (!StartScript.IsSoundOn) {
						gameObject.GetComponent<AudioSource>().enabled = false;
				}

		}
	
	void DisableSoundSource () {
			
		gameObject.GetComponent<AudioSource>().enabled = false;
	
		}
	
	void EnableSoundSource () {
			
		gameObject.GetComponent<AudioSource>().enabled = true;
			
		}
	
		
	void Update () {
			// The else-if chains play at most one attack sound and one death sound per frame, and
			// time == 0 limits each to its clip's starting frame.
			if (GetComponent<Animation>()["attack01"].enabled && GetComponent<Animation>()["attack01"].time==0.0f)  {
				GetComponent<AudioSource>().PlayOneShot(ZombieAttackSound);
			} else if (GetComponent<Animation>()["attack02"].enabled && GetComponent<Animation>()["attack02"].time==0.0f)  {
				GetComponent<AudioSource>().PlayOneShot(ZombieAttackSound);
			} else if (GetComponent<Animation>()["attack03"].enabled && GetComponent<Animation>()["attack03"].time==0.0f)  {
				GetComponent<AudioSource>().PlayOneShot(ZombieAttackSound);
			}
			
			if (GetComponent<Animation>()["die01"].enabled && GetComponent<Animation>()["die01"].time==0.0f)  {
				GetComponent<AudioSource>().PlayOneShot(ZombieDeathSound);
			} else if (GetComponent<Animation>()["die02"].enabled && GetComponent<Animation>()["die02"].time==0.0f)  {
				GetComponent<AudioSource>().PlayOneShot(ZombieDeathSound);
			}

		}
}
