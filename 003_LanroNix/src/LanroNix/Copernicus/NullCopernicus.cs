using UnityEngine;
using System.Collections;
using Lanronix.BravoNor.Analytics.Copernicus;

namespace Lanronix.Copernicus {
	///
	/// Class that is passed in to MainController if we don't want to send data to the server.
	/// This overrides the necessary functionality to make it effectively a no-op class.
	///
	public class NullCopernicus : ICopernicus {
		
		public void SendMetric(string inMetricsType, Hashtable inPayload) {
		}
		
		public void Update() {
		}
		
		public void Close() {	
		}
	}
}
