using UnityEngine;

public class MoveFrom : MonoBehaviour {
	
	public  Vector3 StartPoint,EndPoint;
	
	// Use this for initialization
	void Start () 
	{
		 transform.position = StartPoint;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Within one unit of EndPoint the object stops moving and is destroyed a second later.
		if((Vector3.Distance(transform.position,EndPoint))>1)
			transform.position = Vector3.Lerp (transform.position, EndPoint, 10*Time.deltaTime);
		else
			Destroy(this.gameObject, 1f);
	}
}
