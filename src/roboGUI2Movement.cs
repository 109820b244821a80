/*
 * Hides the system cursor and moves this object toward the mouse position in world space each
 * frame. It moves at most speed times the frame time, so speed 40 with a 0.02 second frame allows
 * 0.8 units.
 */
using UnityEngine;

public class roboGUI2Movement : MonoBehaviour {

	public float speed = 40.0f;
	Vector2 targetPos;
	GameObject aim;


    void Awake()
    {
        targetPos = transform.position;
        Screen.showCursor = false;
    }


	// Update is called once per frame
	void Update () {
		targetPos = new Vector2(Input.mousePosition.x,Input.mousePosition.y);
		targetPos = Camera.main.ScreenToWorldPoint(targetPos);
        transform.position = Vector2.MoveTowards(transform.position, targetPos, speed * Time.deltaTime);

  

     
	}

}
