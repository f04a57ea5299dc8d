/*
 * Makes the main camera follow this object along x, keeping the camera's own y and z. It starts
 * easing once the gap reaches 2 units and stops once the gap is under 0.1.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {

    public GameObject go_mainCamera;
    private bool isMoving;
    private Vector3 v3_newpos;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        MoveCamera();
	}

    void MoveCamera()
    {
        float distancia;
        distancia = Mathf.Abs(this.transform.position.x - go_mainCamera.transform.position.x);

        if (!isMoving&& distancia>=2f)
        {
            isMoving = true;
        }
        if(isMoving)
        {
            // Each frame moves the camera by the fraction deltaTime of the gap. For example, a gap
            // of 3 at deltaTime 0.02 moves it 0.06.
            v3_newpos.x = Mathf.Lerp(go_mainCamera.transform.position.x, this.transform.position.x, Time.deltaTime);
            if(distancia<0.1)
            {
                isMoving = false;
            }
        }
        v3_newpos.z = go_mainCamera.transform.position.z;
        v3_newpos.y = go_mainCamera.transform.position.y;

        go_mainCamera.transform.position = v3_newpos;
    }
}
