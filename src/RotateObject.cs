using UnityEngine;

public class RotateObject : MonoBehaviour
{
    [SerializeField]
    private bool rotate;

    private Vector3 v;
    private Vector3 center;

    [SerializeField]
    [Range(1f, 2f)]
    private float rotationSpeed = 1.3f;

    [SerializeField]
    private RotationDirection direction = RotationDirection.Right;

    [SerializeField]
    private float distance = 10f;

    [SerializeField]
    private float degreesPerSecond = -65f;

    void Start()
    {
        center = transform.localPosition;
        // Center equals the current position, so the offset is always (distance, 0, 0) and the
        // first rotating frame jumps distance units along local x.
        v = transform.localPosition + new Vector3(distance, 0, 0) - center;
    }

    void Update()
    {
        Rotate();
    }

    public void SetRotate(bool b)
    {
        rotate = b;        
    }

    void Rotate()
    {
        if(rotate)
        {
            // Turns the offset about z; with defaults, -65 × 1.3 = -84.5 degrees per second, times
            // direction's integer value.
            v = Quaternion.AngleAxis(degreesPerSecond * Time.deltaTime * rotationSpeed * (int)direction, Vector3.forward) * v;
            transform.localPosition = center + v;
        }
    }

    public void ResetRotatation()
    {
        // The current orbit point becomes the new center, shifting the orbit.
        center = transform.localPosition;
        v = transform.localPosition + new Vector3(distance, 0, 0) - center;
    }
}
