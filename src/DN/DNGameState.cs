/*
 * Base for stacked screens: while a state is on top, the manager calls UpdateLogic each frame,
 * which ages the state and steps its timers and animators; virtual hooks take the back key,
 * backdrop taps and OnBuyCoins.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace DN {

	public class DNGameState : MonoBehaviour {

		protected float liveTime = 0.0f;
		private List<DNGameObject> gameObjects = new List<DNGameObject>();

		public virtual void Init(){
		}

		public void AddGameObject(DNGameObject obj){
			gameObjects.Add(obj);
		}

		public virtual void UpdateLogic(float dt){
			liveTime += dt;
			// Loops over a copy, so an update may add objects; those start next frame.
			foreach (DNGameObject obj in gameObjects.ToArray()){
				obj.UpdateLogic(dt);
			}
			gameObjects.RemoveAll(obj => obj.finished);
		}

		public void RunHideGuiTweens(){
			transform.DOScale(Vector3.zero, 0.25f);
		}

		public virtual void OnAndroidBackTouch(){
		}

		public virtual void OnOutOfModalTouch(){
		}

		public virtual void OnBuyCoins(){
		}

		// A tap on the state's own backdrop, outside its window.
		private void OnMouseUpAsButton(){
			OnOutOfModalTouch();
		}
	}
}
