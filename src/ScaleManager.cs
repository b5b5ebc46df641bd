using UnityEngine;

/// <summary>
/// Draws the flat glow under a perfect drop and fades it out over half a second.
/// </summary>
public class ScaleManager : ManagerBase {

    float t;

    public bool animate;

    public void setPos(Vector3 position, Vector3 scale)
    {
        // 2D
        transform.position = position;
        // y and z are swapped because the quad is rotated 90 degrees onto the block's top face,
        // with 0.5 of margin around the block.
        transform.localScale = new Vector3(scale.x + 0.5f, scale.z + 0.5f, scale.y + 0.5f);
        transform.localRotation = Quaternion.Euler(new Vector3(90f, 0f, 0f));

        t = 0;

        animate = true;
    }

	// Update is called once per frame
	void Update () {
	    if(animate)
        {
            if(t < 1)
            {
                t += Time.deltaTime * 2;
                // Needs a material exposing "_Alpha"; alpha falls from 1 to 0.
                transform.GetComponent<Renderer>().material.SetFloat("_Alpha", 1-t);
            }

            else
            {
                // The material read above is this object's own copy, which outlives the object.
                Destroy(transform.GetComponent<Renderer>().material);
                Destroy(gameObject);
            }
        }
	}
}
