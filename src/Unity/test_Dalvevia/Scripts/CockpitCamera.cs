/*
 * Toggles the exterior camera and the cockpit of the GameManager's current plane, using
 * CurrentPlane as an index into _cockpits.
 */
using UnityEngine;

public class CockpitCamera : MonoBehaviour
{
	public GameObject[] _cockpits;
	public GameObject _exteriorCamera;
	public PlaneSelector _planeSelector;

	public void SwitchCamera()
	{
		_exteriorCamera.SetActive(!_exteriorCamera.activeSelf);
		int PlaneNumber = FindObjectOfType<GameManager> ().CurrentPlane;
		_cockpits [PlaneNumber].SetActive (! _cockpits [PlaneNumber].activeSelf);
	}
}
