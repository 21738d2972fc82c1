/*
 * Drives the landing-gear animation and a blinking indicator from a button. StartToggle flips
 * isDeployed and runs two coroutines at once. Toggle pulses the Animator's Deploying flag and
 * locks the button, while Blink alternates the on and off objects. canToggle stays false until
 * Toggle finishes, so presses during the cycle are ignored.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class GearToggle : MonoBehaviour
{
    public Animator plane;
    /// <summary>
    /// Starts false, so the first press sets it true. Only the indicator reads it; the Animator
    /// receives just the Deploying pulse.
    /// </summary>
    bool isDeployed = false;

    Button button;

	public GameObject on;
	public GameObject off;
	
	/// <summary>
	/// Seconds for a full gear cycle; at the default 6 the button stays locked for 6.1 s and the
	/// indicator switches every 0.6 s.
	/// </summary>
	public float animationTime = 6;
	private bool canToggle = true;

	void Start()
	{
		// Must be found before the first StartToggle, because Toggle sets its interactable flag.
		button = GetComponent<Button>();
	}

    public void StartToggle()
    {
		if (canToggle) {
			canToggle = false;
			isDeployed = !isDeployed;
			StartCoroutine (Toggle ());
			StartCoroutine (Blink ());
		}
    }

    IEnumerator Toggle()
    {
        plane.SetBool("Deploying", true);
		button.interactable = false;

		// Deploying stays true for half the cycle; the extra 0.1 s below keeps the button locked
		// slightly past animationTime.
		yield return new WaitForSeconds(animationTime * 0.5f);
        plane.SetBool("Deploying", false);

		yield return new WaitForSeconds(animationTime * 0.5f + 0.1f);
		button.interactable = true;
		canToggle = true;
    }

	IEnumerator Blink()
	{
		// Shows the new state, then the old one, alternating across twelve waits of a tenth of
		// animationTime each. It ends on the new state 1.2 times animationTime after the press
		// (7.2 s at the default), later than the 6.1 s unlock.
		on.SetActive(isDeployed);
		off.SetActive(!isDeployed);
		yield return new WaitForSeconds(animationTime * 0.1f);
		on.SetActive(!isDeployed);
		off.SetActive(isDeployed);
		yield return new WaitForSeconds(animationTime * 0.1f);
		on.SetActive(isDeployed);
		off.SetActive(!isDeployed);
		yield return new WaitForSeconds(animationTime * 0.1f);
		on.SetActive(!isDeployed);
		off.SetActive(isDeployed);
		yield return new WaitForSeconds(animationTime * 0.1f);
		on.SetActive(isDeployed);
		off.SetActive(!isDeployed);
		yield return new WaitForSeconds(animationTime * 0.1f);
		on.SetActive(!isDeployed);
		off.SetActive(isDeployed);
		yield return new WaitForSeconds(animationTime * 0.1f);
		on.SetActive(isDeployed);
		off.SetActive(!isDeployed);
		yield return new WaitForSeconds(animationTime * 0.1f);
		on.SetActive(!isDeployed);
		off.SetActive(isDeployed);
		yield return new WaitForSeconds(animationTime * 0.1f);
		on.SetActive(isDeployed);
		off.SetActive(!isDeployed);
		yield return new WaitForSeconds(animationTime * 0.1f);
		on.SetActive(!isDeployed);
		off.SetActive(isDeployed);
		yield return new WaitForSeconds(animationTime * 0.1f);
		on.SetActive(isDeployed);
		off.SetActive(!isDeployed);
		yield return new WaitForSeconds(animationTime * 0.1f);
		on.SetActive(!isDeployed);
		off.SetActive(isDeployed);
		yield return new WaitForSeconds(animationTime * 0.1f);
		on.SetActive(isDeployed);
		off.SetActive(!isDeployed);
	}
}
