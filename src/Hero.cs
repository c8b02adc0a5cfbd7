/*
 * Controls the player character. Awake publishes the instance through the static obj field, and
 * OnDestroy clears it. Each Update reads horizontal input, checks for ground with a circle cast,
 * handles the Space jump, flips the sprite and feeds the Animator. FixedUpdate then applies the
 * stored input as horizontal velocity. A trigger tagged Enemy costs 20 vida, and a trigger tagged
 * fin loads scene index 4.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Hero : MonoBehaviour
{
    public static Hero obj;
    public float vida = 100;
    public float speed = 5;
    public float JumpForce = 8;
    public bool IsGrounded;
    public bool IsMoving;
    public bool Inmune;
    public float movHor,  
    InmuneTime = 0.5f, 
    InmuneTimeCnt  ;
    public LayerMask GroundLayer;
    public float radius = 0.3f, GroundRayDist = 0.5f;
    private Rigidbody2D rb;
    private Animator anim;
    private SpriteRenderer spr;

    void Awake()
    {
        obj = this;

    }

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        spr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        movHor = Input.GetAxisRaw("Horizontal");
        IsMoving = movHor != 0;

        // The circle of the given radius sweeps downward up to GroundRayDist, and it only hits
        // colliders on GroundLayer.
        IsGrounded = Physics2D.CircleCast(transform.position, radius, Vector3.down, GroundRayDist, GroundLayer);
        
        // Salto
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // jump only acts when IsGrounded is true, so pressing Space in mid-air does nothing.
            jump();
        }

        // Zero input leaves the scale untouched, so the sprite keeps facing its last direction.
        flip(movHor);
        // Animaciones
        anim.SetBool("isMoving", IsMoving);
        anim.SetBool("isGrounded", IsGrounded);
    }

    private void FixedUpdate()
    {
        // Only x is replaced, so gravity and jumps are kept. With speed 5 and input -1, x becomes
        // -5.
        rb.velocity = new Vector2(movHor * speed, rb.velocity.y);
    }

    //Rebote

    [Header("Rebote")]
    [SerializeField] private float velocidadRebote = 7.5f;

    public void Rebote()
    {
        // Keeps the horizontal velocity and sets upward speed to velocidadRebote, 7.5 by default.
        rb.velocity = new Vector2(rb.velocity.x, velocidadRebote);
    }

    //funcion saltar
    public void jump()
    {
        if (!IsGrounded)
            return;
        // This replaces the whole velocity, so horizontal speed is zeroed until the next
        // FixedUpdate.
        rb.velocity = Vector2.up * JumpForce;
    }

    private void flip(float _xValue)
    {
        Vector3 _localScale = transform.localScale;
        if (_xValue < 0)
            _localScale.x = Mathf.Abs(_localScale.x) * -1;
        else if (_xValue > 0)
            _localScale.x = Mathf.Abs(_localScale.x);
        transform.localScale = _localScale;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy"))
        {
            vida -= 20;

            // Starting from 100, the fifth enemy hit brings vida to 0 and destroys the hero.
            if (vida <= 0)
            {
                Destroy(gameObject);
            }
        }

        if (collision.gameObject.CompareTag("fin"))
        {
            SceneManager.LoadScene(4);
        }
    }

    private void OnDestroy()
    {
        obj = null;
    }
}
