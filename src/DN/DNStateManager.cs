/*
 * Keeps a stack of screen states: PushState instantiates a prefab, puts its state on top and runs
 * Init; PopState destroys the top; ChangeState empties the stack and then pushes. UpdateLogic
 * passes a fresh Escape press to the top state's back hook, then updates only that state.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DN {

	public class DNStateManager {

		private static DNStateManager instance;
		private List<DNGameState> states = new List<DNGameState>();

		public static DNStateManager GetInstance(){
			if (instance == null){
				instance = new DNStateManager();
			}
			return instance;
		}

		public DNGameState PushState(string path){
			DNGameState state = GameObject.Instantiate(Resources.Load<GameObject>(path)).GetComponent<DNGameState>();
			// Added before Init, so Init finds itself on top and may change the stack itself.
			states.Add(state);
			state.Init();
			return state;
		}

		public T PushState<T>() where T : DNGameState {
			return (T)PushState("prefabs/states/" + typeof(T).Name.ToLower());
		}

		public void PopState(){
			DNGameState state = states[states.Count - 1];
			states.RemoveAt(states.Count - 1);
			GameObject.Destroy(state.gameObject);
		}

		public DNGameState ChangeState(string path){
			while (states.Count > 0){
				PopState();
			}
			return PushState(path);
		}

		public DNGameState GetCurrentState(){
			return states[states.Count - 1];
		}

		public void UpdateLogic(float dt){
			if (Input.GetKeyDown(KeyCode.Escape)){
				GetCurrentState().OnAndroidBackTouch();
			}
			GetCurrentState().UpdateLogic(dt);
		}
	}
}
