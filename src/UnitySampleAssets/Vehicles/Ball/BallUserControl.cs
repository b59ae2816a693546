using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;

namespace UnitySampleAssets.Vehicles.Ball
{
    /// <summary>
    /// Reads input every frame and hands it to Ball on the physics step.
    /// </summary>
    public class BallUserControl : MonoBehaviour
    {
        private Ball ball;                          // Reference to the ball controller.
        private Vector3 move;                       // the world-relative desired move direction, calculated from the camForward and user input.
        private Transform cam;                      // A reference to the main camera in the scenes transform
        private Vector3 camForward;                 // The current forward direction of the camera
        private bool jump;                          // whether the jump button is currently pressed

        // Use this for initialization
        private void Awake()
        {
            // Set up the reference.
            ball = GetComponent<Ball>();

            // get the transform of the main camera
            if (Camera.main != null)
            {
                cam = Camera.main.transform;
            }
            else
            {
                // cam stays null here, so Update falls back to world axes.
                Debug.LogWarning(
                    "Warning: no main camera found. Ball needs a Camera tagged \"MainCamera\", for camera-relative controls.");
                // we use self-relative controls in this case, which may be confusing for some users
            }
        }

        // Update is called once per frame
        private void Update()
        {
            // Get the axis and jump input.
            float h = CrossPlatformInputManager.GetAxis("Horizontal");
            float v = CrossPlatformInputManager.GetAxis("Vertical");
            // Holds the latest button state until FixedUpdate passes it on.
            jump = CrossPlatformInputManager.GetButton("Jump");

			if (cam != null)
			{
                // calculate camera relative direction to move:
                camForward = Vector3.Scale(cam.forward, new Vector3(1, 0, 1)).normalized;
                // Normalized so diagonal input (h = 1, v = 1) is no longer than a single axis.
                move = (v*camForward + h*cam.right).normalized;
			}
			else
			{
                // we use world-relative directions in the case of no main camera
                move = (v*Vector3.forward + h*Vector3.right).normalized;
			}
        }

        /// <summary>
        /// The ball is driven from the physics step, not the frame.
        /// </summary>
        private void FixedUpdate()
        {
            // pass all parameters to the character control script
            ball.Move(move, jump);
            // Cleared after use so one physics step consumes it; it is set again only if Update
            // still sees the button held.
            jump = false;
        }
    }
}
