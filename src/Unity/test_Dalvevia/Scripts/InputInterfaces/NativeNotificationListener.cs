using UnityEngine;
using System;
using System.Collections.Generic;

public class NativeNotificationListener : MonoBehaviour {

public bool debug = true;

private static bool _instanceFound = false;

void Awake(){
		// Ensure only one instance (can not use the built-in Singleton module because it already contains the CoroutineProvider monobehaviour module.
	NativeNotificationAgent.RetainGameObject(ref _instanceFound, gameObject);
}

void OnEnable(){
	// Assign event handlers
	NativeNotificationAgent.OnNotificationClicked += OnNotificationClicked;
}

void OnDisable(){
	// Stop listening to events
	NativeNotificationAgent.OnNotificationClicked -= OnNotificationClicked;
}

void OnNotificationClicked(Dictionary<string, string> notification){
	
	// The indexer throws KeyNotFoundException if "action" or "actioninfo" is absent.
	if (notification["action"] == "opengame"){
		// Escaped so that the whole value stays a single query value.
		Application.OpenURL("market://details?id=" + Uri.EscapeDataString(notification["actioninfo"]));
	}
	if (notification["action"] == "openurl"){
		Uri target;
		// Only absolute http or https links are opened; anything else is ignored.
		if (Uri.TryCreate(notification["actioninfo"], UriKind.Absolute, out target)
			&& (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)){
			Application.OpenURL(target.AbsoluteUri);
		}
	}
	}

}
