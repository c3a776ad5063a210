using System;
using System.Collections.Generic;
using UnityEngine;
using AudienceNetwork;

namespace AudienceNetwork
{
	/** Internal implementation class for handling callbacks on the main UI thread. */
	public class AdHandler : MonoBehaviour {

		// All queued actions are executed on the main thread in each frame.
		private static readonly Queue<Action> executeOnMainThreadQueue = new Queue<Action>();

		/// <summary>
		/// The queue is static, so every AdHandler shares it, and whichever one updates first runs
		/// all actions.
		/// </summary>
		public void executeOnMainThread(Action action){
			executeOnMainThreadQueue.Enqueue(action);
		}

		void Update() {

			// Actions queued while draining also run in this same frame.
			while (executeOnMainThreadQueue.Count > 0)
			{
				executeOnMainThreadQueue.Dequeue().Invoke();
			}

		}

		/** Internal method to kill the gameObject. */
		public void removeFromParent() {
			// Destroys only this component; its GameObject stays.
			UnityEngine.Object.Destroy(this);
		}		
	}
}
