using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// This simple component will allow the user to set up a list of methods to be triggered
/// when a button on BackButton is pressed, but toggled between resets.
/// </summary>
public class BackButtonToggle : BackButtonHandler 
{
	#region Main variables
	/// <summary>
	/// The list of methods to be triggered when the button is toggled
	/// </summary>
	public UnityEvent DoThisWhenToggled;
	#endregion

	/// <summary>
	/// Starts true, so the first press sets it false; DoThisWhenToggled fires on the second, fourth
	/// and later even presses.
	/// </summary>
	bool _isToggled = true;								//if BackButton has been toggled or not

	//*** Main methods

	/// <summary>
	/// Invokes the base listeners, and the toggled listeners every second time it is called (to allow toggling of elements).
	/// </summary>
	protected override void BackButtonPressed ()
	{
		// Base listeners run on every press, before the toggle listeners.
		base.BackButtonPressed();
		_isToggled = !_isToggled; //toggle the _isToggled variable

		if (_isToggled)  //if toggled
		{
			DoThisWhenToggled.Invoke(); //invoke every method
		}
	}
}
