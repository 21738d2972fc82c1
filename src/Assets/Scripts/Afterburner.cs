/*
 * Animates an afterburner flame from a 0 to 1 size value. Start caches per-instance materials for
 * each burner plus this object's own material, along with their starting tint colours. Each frame,
 * an oscillating shake value drifts the burner textures, size sets the alpha of every tint, and
 * the flame's z scale stretches to size times maxSize times the original x scale.
 */
using UnityEngine;

public class Afterburner : MonoBehaviour {
    public float size = 1;
    public float maxSize = 5;
    private float origin;
    private float shake = 1;
    public float frequency = 10;
    public float strength = 0.1f;
    private bool direction;

    public GameObject[] burner;
    public Material[] burnerMat;
    private Material burnerEnd;
    private Color color;
    private Color color2;

    void Start ()
    {
        origin = transform.localScale.x;
        for (int i=0; i<burner.Length; i++)
        {
            // burnerMat must be at least as long as burner, since each slot is overwritten with
            // that renderer's material.
            burnerMat[i] = burner[i].GetComponent<Renderer>().material;
        }
        burnerEnd = GetComponent<Renderer>().material;
        color = burnerMat[0].GetColor("_TintColor");
        color2 = burnerEnd.GetColor("_TintColor");
    }

    void Update()
    {
        // Keeps size between 0 and 1 whatever other code writes, so alpha and stretch stay in
        // range.
        size = Mathf.Clamp(size, 0, 1);

        if(direction)
        {
            // Moves by strength times frequency per second, which is 1 per second with the
            // defaults. On passing a limit it jumps a further strength outward before reversing,
            // so the defaults swing roughly between 0.8 and 1.2.
            shake += strength * Time.deltaTime * frequency;
            if(shake > 1 + strength)
            {
                shake += strength;
                direction = false;
            }
        }else
        {
            shake -= strength * Time.deltaTime * frequency;
            if (shake < 1 - strength)
            {
                shake -= strength;
                direction = true;
            }
        }

        foreach(Material m in burnerMat)
        {
            m.mainTextureScale = new Vector2(1, 0.75f + (shake * 0.01f));
            m.mainTextureOffset = new Vector2(0.1f - (shake * 0.1f), 0.03f);
            m.SetColor("_TintColor", new Color(color.r, color.g, color.b, size));
        }

        burnerEnd.SetColor("_TintColor", new Color(color2.r, color2.g, color2.b, size));

        // Example: size 0.5, maxSize 5 and original x scale 1 give a z scale of 2.5.
        transform.localScale = new Vector3(transform.localScale.x, transform.localScale.y, size*maxSize*origin);
    }
}
