using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// This simple component will allow the user to set up a list of methods to be 
/// triggered when a button on BackButton is pressed.
/// </summary>
public class BackButtonHandler: MonoBehaviour 
{
	#region Public variables
	/// <summary>
	/// This will determine if the object should activate and deactivate handling when it is deactivated or not.
	/// </summary>
	[SerializeField]
	bool _automaticEnableDisable;

	/// <summary>
	/// The list of methods to be trigered
	/// </summary>
	public UnityEvent DoThisWhenBackButtonPressed;

	/// <summary>
	/// Will determine if the component will react to BackButton press
	/// </summary>
	public bool IsEnabled;
	#endregion

	#region Main methods
	/// <summary>
	/// Turn the object's behaviour on or off.
	/// </summary>
	public void SetEnabledState(bool isEnabled)
	{
		// This only gates Update. Listeners stay attached.
		IsEnabled = isEnabled;
	}

	/// <summary>
	/// Invokes all methods set on the DoThisWhenBackButtonPressed event.
	/// </summary>
	protected virtual void BackButtonPressed()
	{
		// BackButtonToggle overrides this and calls it first.
		DoThisWhenBackButtonPressed.Invoke();
	}
	#endregion

	#region Monobehaviour callbacks
	/// <summary>
	/// Automatically starts listening for Escape key on activation.
	/// </summary>
	void OnEnable()
	{
		// With _automaticEnableDisable off, IsEnabled keeps its value through enable and disable.
		if(_automaticEnableDisable) 
		{
			SetEnabledState(true);
		}
	}

	/// <summary>
	/// Automatically disables listenning for Escape on deactivation.
	/// </summary>
	void OnDisable()
	{			
		if(_automaticEnableDisable) 
		{
			SetEnabledState(false);
		}
	}

	/// <summary>
	/// Listens to Escape key press
	/// </summary>
	void Update()
	{
		if(!IsEnabled) return;
		// Fires on key release, so a held key triggers once. Unity also reports the Android back
		// button as Escape.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			BackButtonPressed();
		}
	}
	#endregion
}
