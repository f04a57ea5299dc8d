/*
 * Moves the player sideways by direct transform translation from the raw horizontal axis, drives
 * the run animation, and mirrors the sprite object to face the input. It applies a jump impulse on
 * Up Arrow only while a line cast to endLine touches the Ground layer.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

    public float speed;
    public float ForceJump;
    public Transform endLine;
    public GameObject go_animator;
    private Rigidbody2D rb_this;
    private bool isGrounded;
    private Animator anim;



    // Use this for initialization
    void Start () {
        rb_this = GetComponent<Rigidbody2D>();
        anim = go_animator.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {

        // Only Ground-layer colliders lying on the segment from the player to endLine count as
        // ground.
        isGrounded = Physics2D.Linecast(transform.position, endLine.position, 1 << LayerMask.NameToLayer("Ground"));
        transform.Translate(Input.GetAxisRaw("Horizontal") * speed * Time.deltaTime,0,0);
        
        anim.SetFloat("run", Mathf.Abs(Input.GetAxisRaw("Horizontal")));

        if(Input.GetAxisRaw("Horizontal") == 1)
        {
             // A negative x scale mirrors the sprite; with no input the last facing is kept.
             go_animator.transform.localScale = new Vector3(0.829163f, 0.7096016f, 1);
        }
        else if(Input.GetAxisRaw("Horizontal") == -1)
        {
           go_animator.transform.localScale = new Vector3(-0.829163f, 0.7096016f, 1);
        }

        if (Input.GetKeyDown(KeyCode.UpArrow) && isGrounded)
        {
            print("Pulou");
            rb_this.AddForce(Vector2.up * ForceJump, ForceMode2D.Impulse);
        } 
    }
}
