/*
 * Each frame, moves a transform's local scale and/or world position toward the one target vector,
 * at speed units per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class Lerp_Vector3 : MonoBehaviour {

	public Vector3 from;
	public Vector3 to;
	public float speed;
	public Transform image;
	public bool scale;
	public bool move;
	
	void Start ()
	{
		

	}

    void OnEnable()
    {

    }


    void Update ()
	{
		// MoveTowards stops exactly at to without overshooting; with zero speed nothing changes.
		if(scale)
		image.localScale = Vector3.MoveTowards ((image.localScale), to, speed*Time.deltaTime);

		if (move) {
			Debug.Log (image.position);
			image.position = Vector3.MoveTowards ((image.position), to, speed * Time.deltaTime);
		} 
	}
}
