/*
 * Registers this device for remote push notifications at startup and reports the outcome of each
 * notification event raised by NativeGCMAgent. Awake passes the shared _instanceFound flag and
 * this GameObject to NativeGCMAgent.RetainGameObject, then touches NativeGCM.Instance. Start
 * initializes NativeGCM with one sender id and vg_interstitial.houseadslink, then requests
 * registration. OnEnable and OnDisable attach and detach the same nine handlers as a matched pair.
 * On a successful registration the id is uploaded to the server, and every other handler only
 * writes to the log while _debug is set.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class NativeGCMListener : MonoBehaviour {
	
	/// <summary>
	/// Gates every log call below; turning it off silences the handlers but does not stop the
	/// upload started in OnDeviceRegistered.
	/// </summary>
	private bool _debug = true;
	
	/// <summary>
	/// Static, so one value is shared by every NativeGCMListener; it is passed by ref, so
	/// RetainGameObject can read and change that shared value.
	/// </summary>
	private static bool _instanceFound = false;
	
	void Awake(){
		// Ensure only one instance (can not use the built-in Singleton module because it already contains the CoroutineProvider monobehaviour module.
		NativeGCMAgent.RetainGameObject(ref _instanceFound, gameObject);
		NativeGCM.Instance(); // Make sure CoroutineProvider surives loadlevel.

	}
	
	void Start () {
		// The array gets one slot that the next line overwrites, so exactly one sender id reaches
		// Init.
		string[] senderIds = { "" };
		senderIds [0] = vg_interstitial.GAndroidPushNotId;
		Debug.Log ("startup " + senderIds [0]);
		// Init is called before RegisterDevice, and its third argument is the same base URL that
		// savecodenow later posts to.
		NativeGCM.Instance().Init(senderIds, true, vg_interstitial.houseadslink);
		NativeGCM.Instance().RegisterDevice(); // Register this device for remote notifications via Google Cloud Messaging.
	}
	
	
	/// <summary>
	/// Each += here has a matching -= in OnDisable, so a disabled listener is no longer called by
	/// the static agent events.
	/// </summary>
	void OnEnable(){
		// Assign event handlers
		NativeGCMAgent.OnDeviceRegistered				+= OnDeviceRegistered;
		NativeGCMAgent.OnFailedToRegisterDevice			+= OnFailedToRegisterDevice;
		NativeGCMAgent.OnDeviceUnregistered				+= OnDeviceUnregistered;
		NativeGCMAgent.OnFailedToUnregisterDevice		+= OnFailedToUnregisterDevice;
		NativeGCMAgent.OnMessageSentToCloud				+= OnMessageSentToCloud;
		NativeGCMAgent.OnFailedToSendMessageToCloud		+= OnFailedToSendMessageToCloud;		
		NativeGCMAgent.OnDeviceRegistrationIdPosted		+= OnDeviceRegistrationIdPosted;
		NativeGCMAgent.OnFailedToPostDeviceRegistrationId += OnFailedToPostDeviceRegistrationId;
		NativeGCMAgent.OnNotificationReceived			+= OnNotificationReceived;
	}
	
	void OnDisable(){
		// Stop listening to events
		NativeGCMAgent.OnDeviceRegistered				-= OnDeviceRegistered;
		NativeGCMAgent.OnFailedToRegisterDevice			-= OnFailedToRegisterDevice;
		NativeGCMAgent.OnDeviceUnregistered				-= OnDeviceUnregistered;
		NativeGCMAgent.OnFailedToUnregisterDevice		-= OnFailedToUnregisterDevice;
		NativeGCMAgent.OnMessageSentToCloud				-= OnMessageSentToCloud;
		NativeGCMAgent.OnFailedToSendMessageToCloud		-= OnFailedToSendMessageToCloud;		
		NativeGCMAgent.OnDeviceRegistrationIdPosted		-= OnDeviceRegistrationIdPosted;
		NativeGCMAgent.OnFailedToPostDeviceRegistrationId -= OnFailedToPostDeviceRegistrationId;
		NativeGCMAgent.OnNotificationReceived			-= OnNotificationReceived;
	}

	/// <summary>
	/// The upload starts before the debug check, so the id is sent even when _debug is false.
	/// </summary>
	void OnDeviceRegistered(string registrationId){
		StartCoroutine (savecodenow (registrationId));
		if (_debug){
			Debug.Log(GetType().ToString()+"::OnDeviceRegistered fired. registrationId -> "+registrationId);}
		}

	/// <summary>
	/// Coroutine that issues a GET to houseadslink + "/androidpush.php" with the registration code,
	/// vg_interstitial.GBundleId and SystemInfo.deviceUniqueIdentifier as query parameters, then
	/// waits for completion without reading the response.
	/// </summary>
	IEnumerator savecodenow(string code){

		WWW www = new WWW (vg_interstitial.houseadslink+"/androidpush.php?savedevicecode="+code+"&bid="+vg_interstitial.GBundleId+"&deviceid="+SystemInfo.deviceUniqueIdentifier);
		yield return www;

	}

	void OnFailedToRegisterDevice(string err){
		if (_debug){
			Debug.Log(GetType().ToString()+"::OnFailedToRegisterDevice fired. Error -> "+err);}
		}
	
	void OnDeviceUnregistered(){
		if (_debug){
			Debug.Log(GetType().ToString()+"::OnDeviceUnregistered fired.");}
		}
	
	void OnFailedToUnregisterDevice(string err){
		if (_debug){
			Debug.Log(GetType().ToString()+"::OnFailedToUnregisterDevice fired. Error -> "+err);}
		}
	
	void OnMessageSentToCloud(string msgId){
		if (_debug){
			Debug.Log(GetType().ToString()+"::OnMessageSentToCloud fired. msgId -> "+msgId);}
		}
		
	void OnFailedToSendMessageToCloud(string msgId, string err){
		if (_debug){
			Debug.Log(GetType().ToString()+"::OnFailedToSendMessageToCloud fired. msgId -> "+msgId+", Error -> "+err);}
		}
	
	void OnDeviceRegistrationIdPosted(string registrationId, string response){
		if (_debug){
			Debug.Log(GetType().ToString()+"::OnDeviceRegistrationIdPosted fired. registrationId -> "+registrationId+", response -> "+response);}
		}

	void OnFailedToPostDeviceRegistrationId(string registrationId, string err){
		if (_debug){
			Debug.Log(GetType().ToString()+"::OnFailedToPostDeviceRegistrationId fired. registrationId -> "+registrationId+", Error -> "+err);}
		}		
	
	/// <summary>
	/// Logs the field count, then each key and value; the keys are copied into a list first, and
	/// pairs with a null value are skipped.
	/// </summary>
	void OnNotificationReceived(Dictionary<string, string> notification){
		if (_debug){
			Debug.Log(GetType().ToString()+"::OnNotificationReceived fired. notification.fields -> "+notification.Count);
			List<string> keys = new List<string> ( notification.Keys );
			for (int i = 0; i < keys.Count; i++){
				string iKey = keys[i];
				if (iKey != null){
					string currentValue = notification[iKey];
					if (currentValue != null){
						Debug.Log("notification[\""+iKey+"\"] -> "+currentValue);}
					}
				}
			}
		}
	
	
}
