/*
 * Three public button handlers that only log a warning, for left yaw, right yaw and release.
 */
using UnityEngine;

public class YawButtonInput : MonoBehaviour
{
	public void LeftYawDOWN(){
		Debug.LogWarning("left yaw!");
	}
	
	public void RightYawDOWN(){
		Debug.LogWarning("right yaw!");
	}
	
	public void YawUP(){
		Debug.LogWarning("yaw neutral!");
	}
}
