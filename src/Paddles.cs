/*
 * Slides one or two horizontal paddles each physics step: a paddle moves one way while the primary
 * mouse button is held and the opposite way when it is released. Initialize picks the active
 * paddles and spikes, and each paddle's held direction, from the level number. MovePaddle stops a
 * paddle whose leading edge would leave the screen. Move gates all motion. The rigidbodies and
 * directions are static, so every instance shares them.
 */
using UnityEngine;
using Pelravel.Extensions;

public class Paddles : MonoBehaviour
{
    [SerializeField] GameObject bottomPaddle;
    [SerializeField] GameObject topPaddle;
    [SerializeField] GameObject bottomSpike;
    [SerializeField] GameObject topSpike;
    [SerializeField] bool moving;

    public float speed = 5.0f;
    
    static Rigidbody2D bottomPaddleRb, topPaddleRb;
    Vector2 paddleSize;
    Camera mainCamera;
    /// <summary>
    /// Direction used while the button is held; -1 is toward negative x, and releasing the button
    /// reverses it.
    /// </summary>
    static int bottomPadTapToMoveDir, topPadTapToMoveDir;
    float bottomOffset;
    
    int levelNo;

    bool firstMove;

    void Start()
    {
        mainCamera = Camera.main;
        levelNo = Pelravel.Data.Data.Level.CurrentLevelNumber;
        bottomPaddleRb = 
            bottomPaddle.GetComponent<Rigidbody2D>();
        topPaddleRb =
            topPaddle.GetComponent<Rigidbody2D>();
        paddleSize =
            bottomPaddle.GetComponent<BoxCollider2D>().bounds.size + new Vector3(.3f, 0f, 0f);

        Initialize(levelNo);
    }

    void FixedUpdate()
    {
        // Level 0 shows only the bottom paddle, so the top one is not driven.
        if(levelNo != 0)
            MovePaddle(topPaddleRb, topPadTapToMoveDir);
        MovePaddle(bottomPaddleRb, bottomPadTapToMoveDir);
        // Runs after MovePaddle, so paddles stay still during the first physics step.
        FirstMove();
    }

    void FirstMove() {
        if(!firstMove) {
            firstMove = true;

            // In level 0, holding the button at start nudges the bottom paddle 0.5 units left over
            // 0.15 seconds.
            if(Input.GetMouseButton(0) && Pelravel.Data.Data.Level.CurrentLevelNumber == 0) {
                Vector3 from = bottomPaddle.transform.position;
                Vector3 to = from - new Vector3(.5f, 0f, 0f);
                StartCoroutine(
                                bottomPaddle.transform.MoveTransform(
                                    from, to, .15f));
            }
        }
    }

    public void Initialize(int _levelNo) {
        if(_levelNo == 0) {
            bottomPaddle.SetActive(true);
            topPaddle.SetActive(false);
            bottomSpike.SetActive(true);
            topSpike.SetActive(false);
        } else if(_levelNo == 1 || _levelNo == 2){
            bottomPaddle.SetActive(true);
            topPaddle.SetActive(true);
            bottomSpike.SetActive(true);
            topSpike.SetActive(true);
        }

        // Levels above 2 change nothing here, so the shared directions keep their previous values.
        if(_levelNo == 0){
            bottomPadTapToMoveDir = -1;
        } else if(_levelNo == 1){
            bottomPadTapToMoveDir = -1;
            topPadTapToMoveDir = -1;
        } else if(_levelNo == 2){
            bottomPadTapToMoveDir = -1;
            topPadTapToMoveDir = 1;
        }
    }

    void MovePaddle(Rigidbody2D rigidbody, int direction)
    {
        if(moving && firstMove) {
            int onMouseDown = direction;
            if(Input.GetMouseButton(0)) {
                onMouseDown = direction;
            } else {
                onMouseDown *= -1;
            }
            // Example: direction -1 with the button released gives 1, so the probe is the paddle's
            // right edge; it moves right at speed only while that edge's screen x is between 0 and
            // Screen.width.
            bottomOffset =  mainCamera.WorldToScreenPoint(
                            rigidbody.gameObject.transform.position +
                            new Vector3((paddleSize.x / 2f), 0f, 0f) * onMouseDown).x;
            if(bottomOffset > 0f && bottomOffset < Screen.width)
                rigidbody.velocity = new Vector2(onMouseDown, 0.0f) * speed;
            else
                rigidbody.velocity = Vector2.zero;
        } else {
            rigidbody.velocity = Vector2.zero;
        }
    }

    public void Move(bool b) {
        moving = b;
    }

    public void Reset() {
        // Only x is recentred; y is kept, and converting through Vector2 sets z to 0.
        bottomPaddleRb.gameObject.transform.position = new Vector2(0f, bottomPaddleRb.gameObject.transform.position.y);
        if(levelNo != 0)
            topPaddleRb.gameObject.transform.position = new Vector2(0f, topPaddleRb.gameObject.transform.position.y);
    }
}
