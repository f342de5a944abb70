/*
 * Drives a shader rotation property on this object's renderer material, advancing it by speed
 * times elapsed seconds each frame and resetting it to zero whenever the component is enabled or
 * disabled.
 */
using UnityEngine;

public class RotatingTexture : MonoBehaviour {

    protected static string PROP_ROTATION = "_RotationDegrees";
    protected float rot = 0.0f;

    public float speed = 1.0f;

    // Use this for initialization
    private void Start() 
    {
	
    }
	
    private void OnEnable()
    {
        rot = 0.0f;
        if (GetComponent<Renderer>() != null)
            GetComponent<Renderer>().material.SetFloat(PROP_ROTATION, rot);
    }
	
    private void OnDisable()
    {
        rot = 0.0f;
        if (GetComponent<Renderer>() != null)
            GetComponent<Renderer>().material.SetFloat(PROP_ROTATION, rot);
    }

    // Update is called once per frame
    private void Update() 
    {
        // The angle sent is wrapped into 0 to 360, so rot 370 sends 10, while rot itself keeps
        // growing.
        if (GetComponent<Renderer>() != null)
            GetComponent<Renderer>().material.SetFloat(PROP_ROTATION, Mathf.Repeat(rot, 360.0f));
        // Incremented after sending, so the material lags one frame behind.
        rot += Time.deltaTime * speed;	// update rotation of texture
    }
}
