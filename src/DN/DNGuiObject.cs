/*
 * Tappable GUI element: a tap runs the handler most recently set, or nothing if none is set.
 */
using System;
using UnityEngine;

namespace DN {

	public class DNGuiObject : MonoBehaviour {

		private Action handler;

		public void SetHandler(Action handler){
			this.handler = handler;
		}

		protected virtual void OnMouseUpAsButton(){
			if (handler != null){
				handler();
			}
		}
	}
}
