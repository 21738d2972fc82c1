/*
 * Shows the Player-tagged object's height as text and on a slider every physics step. With
 * dynamicScaling the slider range grows tenfold at each band: below 1000 it shows y/1000, below
 * 10000 y/10000, below 100000 y/100000, and above that it is full. Otherwise it shows y divided by
 * altimeterHeightScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class Altimeter : MonoBehaviour
{
    /// <summary>
    /// Section format: positive values and zero get a plus sign, negatives a minus; 1234.6 prints
    /// as "+1235 m".
    /// </summary>
    private const string _format = "+###0 m;-###0 m;+###0 m";

	public bool dynamicScaling = true;
	public float altimeterHeightScale = 10000;

	public Slider _altimeterSlider;

    Transform _player;
    Text _label;
    float _altitude;
	
    void Start()
    {
        _player = GameObject.FindWithTag("Player").transform;
        _label = GetComponent<Text>();
    }

	void FixedUpdate()
    {
		if (dynamicScaling) {
	        if (_player.position.y < 1000) {
				// Example: y = 2500 falls in the second band and gives 0.25.
				_altimeterSlider.value = _player.position.y / 1000;
			}
			else if (_player.position.y < 10000) {
				_altimeterSlider.value = _player.position.y / 10000;
			}
			else if (_player.position.y < 100000) {
				_altimeterSlider.value = _player.position.y / 100000;
			}
			else {
				_altimeterSlider.value = 1;
			}
		}
		else {
			_altimeterSlider.value = _player.position.y / altimeterHeightScale;
		}
		_altitude = _player.position.y;
        _label.text = _altitude.ToString(_format);
    }
}
