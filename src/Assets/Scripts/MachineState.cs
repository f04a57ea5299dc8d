/*
 * Moves this enemy along x at one unit per second, patrolling back and forth. It switches to
 * chasing the Player-tagged object while that object is within distForAtack, and returns to
 * patrolling once it leaves that range.
 */
using UnityEngine;

public class MachineState : MonoBehaviour {

    enum StateIA {Vagando, Atacando}
    private StateIA state;

    private float distForPlayer;
    private float time;

    public float distForAtack = 4.5f;

    private int direction = 1;


	// Use this for initialization
	void Start () {
        this.state = StateIA.Vagando;
    }
	
	// Update is called once per frame
	void Update () {

        // The timer also runs while chasing, so a patrol resumes in whichever direction the last
        // 3-second flip set.
        this.time += Time.deltaTime;
        if(this.time >= 3f)
        {
            this.direction = (this.direction == 1) ? -1 : 1;
            this.time = 0f;
        }   

        this.distForPlayer = Vector2.Distance(this.transform.position, GameObject.FindGameObjectWithTag("Player").transform.position);

        switch (this.state)
        {
            case StateIA.Vagando:
                this.transform.Translate(this.direction * Vector2.right * Time.deltaTime);
                if(this.distForPlayer <= this.distForAtack)
                {
                    this.state = StateIA.Atacando;
                }
                break;

            case StateIA.Atacando:
                if(this.distForPlayer <= this.distForAtack)
                {
                    // A zero or negative x gap means the player is level or to the right, so equal
                    // x moves right.
                    if(this.transform.position.x - GameObject.FindGameObjectWithTag("Player").transform.position.x <= 0f) {
                        this.transform.Translate(Vector2.right * Time.deltaTime);
                    } else
                    {
                        this.transform.Translate(-Vector2.right * Time.deltaTime);
                    }
                } else
                {
                    this.state = StateIA.Vagando;
                }
                break;
        }

    }
}
