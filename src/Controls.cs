/*
 * Moves the player ship toward the pointer on each physics step and feeds its vertical speed to
 * the animator. In Absolute mode the ship moves toward the pointer itself; in Relative mode it
 * follows the pointer's drag, scaled up. The level arrives through the new-level event. While it
 * is null the ship moves freely; otherwise it moves only outside the idle and start states. The
 * scheme comes from prefs on enable and from the controls-change event after that.
 */
using UnityEngine;

public class Controls : MonoBehaviour 
{
    Level level;
    Vector3 startingPos;
    Vector3 previousPos;
    Transform transform;
    Animator animator;
    public Type controlType;
    
    /// <summary>
    /// Used as a per-step lerp factor of deltaTime × 10. At a 0.02 s step this covers 20% of the
    /// remaining gap each step.
    /// </summary>
    float player_Speed = 10;

    public enum Type { Absolute, Relative };

    void OnEnable()
    {
        LevelEvents.OnNewLevelCreate += GetLevel;
        EventManager.OnControlsChange += ChangeControls;
        controlType = PrefsManager.Control;
    }

    void OnDisable()
    {
        LevelEvents.OnNewLevelCreate -= GetLevel;
        EventManager.OnControlsChange -= ChangeControls;
    }

    void ChangeControls(Type newType)
    {
        controlType = newType;
    }

    void GetLevel(Level level)
    {
        this.level = level;
    }

    void Start () {

        startingPos = Vector3.zero;
        previousPos = Vector3.zero;
        animator = GetComponent<Animator>();
        transform = GetComponent<Transform>();
    }    

    void Update()
    {
        // A press is seen only in its own frame, which may have no physics step, so the relative
        // scheme takes the touch's starting point here.
        if (Input.GetMouseButtonDown(0))
        {
            startingPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
    }

    void FixedUpdate()
    {
        if (level != null)
        {
            if (level.State != Level.LevelStates.idle && level.State != Level.LevelStates.start)
            {
                Movement_Control();
            }
        }
        else if (level == null)
        {
            Movement_Control();
        }

        // Speed is vertical units per second over the last step. For example, rising 0.1 in a 0.02
        // s step gives 5. previousPos starts at zero, so the first step measures from the origin.
        animator.SetFloat("Speed", (transform.position.y - previousPos.y) / Time.deltaTime);
        previousPos = transform.position;
    }

    void Movement_Control()
    {
        if (Input.GetMouseButton(0))
        {
            var mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            if (controlType == Type.Absolute)
            {
                // The target sits one unit to the right of the pointer. Assigning the Vector2
                // result also sets z to 0.
                transform.position = Vector2.Lerp(transform.position, mousePos+Vector3.right, Time.deltaTime * player_Speed);               
            }
            
            if (controlType == Type.Relative)
            {
                if (Input.GetMouseButtonDown(0)) 
                {
                    startingPos = mousePos;
                }

                if (Input.GetMouseButtonUp(0)) 
                {
                    startingPos = Vector3.zero;
                }

                var fingerDistDivProportion = 10;
                // Because startingPos is reset to mousePos at the end of each step, this is only
                // the drag since the previous step.
                var fingerMovementDist = mousePos - startingPos;
                // The drag is multiplied by 10, so a finger move of 0.05 world units puts the
                // target 0.5 units ahead of the ship.
                var viewportPoint = Camera.main.WorldToViewportPoint(transform.position + 
                                fingerMovementDist*fingerDistDivProportion);       
                
                // The clamp keeps the target between 2% and 95% of the screen width and between 5%
                // and 95% of its height.
                viewportPoint.x = Mathf.Clamp(viewportPoint.x, 0.02f, 0.95f);
                viewportPoint.y = Mathf.Clamp(viewportPoint.y, 0.05f, 0.95f);
                
                var newPos = Camera.main.ViewportToWorldPoint(viewportPoint);

                transform.position = Vector2.Lerp(transform.position, newPos, Time.deltaTime * player_Speed);
                startingPos = mousePos;
            }
        }
    }

	/// <summary>
	/// Each contact with a collider tagged Enemy or Obstacle costs one point through this object's
	/// Health component.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coliderr) {
		if (coliderr.tag == "Enemy") 
		{
			GetComponent<Health>().TakeDamage(1);
        }
        if (coliderr.tag == "Obstacle")
        {
            GetComponent<Health>().TakeDamage(1);
        }
	}
}
