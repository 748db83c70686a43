/*
 * PageFadeOut sends "SwitchPosition" to each listed page that is currently shown, so those pages
 * slide out.
 */
using UnityEngine;

public class PageManager : MonoBehaviour {
	public GuiRepresentNotificator[] pages;


	void Start () {
	
	}

public void PageFadeOut(){
		foreach(GuiRepresentNotificator pag in pages){
			if(pag.isShowed){
				pag.SendMessage("SwitchPosition");
			}
		}
	}

}
