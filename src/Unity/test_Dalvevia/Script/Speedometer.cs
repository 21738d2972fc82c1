/*
 * Estimates speed from how far the player moved since the previous physics step, divides by the
 * step time and converts metres per second to knots.
 */
using UnityEngine;
using UnityEngine.UI;

public class Speedometer : MonoBehaviour
{
	private const float _mpsToKnots = 1.9438444f;

	public Transform _player;
	private const string _format = "000 knots";

	Text _label;
	float _speed;

	private Vector3 _lastposition = Vector3.zero;
	private Vector3 _displacement = Vector3.zero;
	
	void Start()
	{
		_label = GetComponent<Text> ();
		_lastposition = _player.position;
	}

	void FixedUpdate()
	{
		_displacement = _player.position - _lastposition;

		// Example: 0.5 m moved in a 0.02 s step is 25 m/s, about 48.6 knots, shown as "049 knots".
		_speed = (_displacement.magnitude / Time.deltaTime) * _mpsToKnots;
		_label.text = _speed.ToString (_format);
		_lastposition = _player.position;
	}
}
