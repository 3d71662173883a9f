/*
 * On pointer down, unless IsExitShowing is true, plays clip 10 in the Game scene or clip 3
 * elsewhere, then punches the button's scale inward by 0.3 over 0.15 s.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class OnbtnDown : MonoBehaviour, IPointerDownHandler {
	
	
	// Use this for initialization
	void Start () {
		
	}
	public void OnPointerDown(PointerEventData eventData)
	{ if (!BribeviaMoreGames.mee.IsExitShowing) {
			if (SoundManager.Instance) {
			if (Application.loadedLevelName == "Game") {
				SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [10],1f);
			} else {
				SoundManager.Instance.PlayAudioClip (SoundManager.Instance.Clips [3],1f);
			}
		}
		iTween.PunchScale(this.gameObject,iTween.Hash("x",-0.3f,"y",-0.3f,"time",0.15f,"islocal",true,"easetype",iTween.EaseType.easeInBounce));
		
		
		}
	}
	
	
	
}
