/*
 * Keeps a two-level arrow aimed at the object named ArrowPointer while spinning its innermost
 * child. The root turns only around y and the first child only around x, so together they point at
 * the target. The grandchild's roll grows by rollSpeed degrees per second, so 360 gives one turn
 * per second.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

    Transform pointer;
    public float rollSpeed = 360;
    Transform turner;
    Transform arrow;
	
    void Start()
    {
        pointer = GameObject.Find("ArrowPointer").transform;
        turner = transform.GetChild(0);
        arrow = transform.GetChild(0).GetChild(0);
    }

	void Update () {
        transform.LookAt(pointer);
        transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, 0);
        turner.LookAt(pointer);
        turner.localEulerAngles = new Vector3(turner.localEulerAngles.x, 0, 0);
        // Starting from zero clears the grandchild's x and y angles and keeps only the advanced
        // roll.
        Vector3 buffer = Vector3.zero;
        buffer.z = arrow.localEulerAngles.z + rollSpeed * Time.deltaTime;
        arrow.localEulerAngles = buffer;
	}
}
