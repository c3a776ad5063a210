using System;
using System.Collections.Concurrent;
using UnityEngine;
using AudienceNetwork;

namespace AudienceNetwork
{
	/** Internal implementation class for handling callbacks on the main UI thread. */
	public class AdHandler : MonoBehaviour {

		// Actions may be queued from the SDK's own threads; all run on the main thread in each frame.
		private static readonly ConcurrentQueue<Action> executeOnMainThreadQueue = new ConcurrentQueue<Action>();

		/// <summary>
		/// The queue is static, so every AdHandler shares it, and whichever one updates first runs
		/// all actions.
		/// </summary>
		public void executeOnMainThread(Action action){
			executeOnMainThreadQueue.Enqueue(action);
		}

		void Update() {

			// Actions queued while draining also run in this same frame.
			Action action;
			while (executeOnMainThreadQueue.TryDequeue(out action))
			{
				action.Invoke();
			}

		}

		/** Internal method to kill the gameObject. */
		public void removeFromParent() {
			// Destroys only this component; its GameObject stays.
			UnityEngine.Object.Destroy(this);
		}		
	}
}
