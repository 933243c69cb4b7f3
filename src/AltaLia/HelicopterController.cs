/*
 * Flies a rigidbody helicopter from on-screen buttons or a joystick. Update turns the held-button
 * flags, or changes in the joystick axes while airborne, into the input vector hMove, and ramps
 * the engine force while the up or down buttons are held. FixedUpdate then applies lift, yaw
 * torque and forward or back force, and tilts the first child, all from the hMove and EngineForce
 * values Update last wrote. Setting EngineForce also drives both rotor speeds and the engine sound
 * pitch. Collisions with the MiniMap layer track IsOnGround, which gates joystick input, and the
 * pointer methods are UI hooks that set and clear the button flags.
 */
using UnityEngine;

namespace AltaLia
{
    /// <summary>
    /// Helicopter Movement
    /// </summary>
    public class HelicopterController : MonoBehaviour
    {

        /// <summary>
        /// Selects how Update builds hMove: from the four direction flags, or from the joystick
        /// axes while airborne.
        /// </summary>
        public ControlMode controlMode = ControlMode.buttons;
        public bool activeControl = true;
        public float TurnForce = 10;
        public float ForwardForce = 10;
        public float ForwardTiltForce = 20;
        public float TurnTiltForce = 30;
        /// <summary>
        /// Height at which lift reaches zero: LiftProcess scales lift linearly from full at y ≤ 0
        /// down to none at this height.
        /// </summary>
        public float EffectiveHeight = 100.0f;

        public float turnTiltForcePercent = 1.5f;
        /// <summary>
        /// Rate multiplier for how fast the first child's tilt follows its target in TiltProcess.
        /// </summary>
        public float turnForcePercent = 1.3f;
        public float gyroX;
        public float gyroY;
        /// <summary>
        /// Input held in [-1, 1] on each axis: x drives turning and roll, y drives forward and back
        /// force and pitch. Update writes it and the FixedUpdate steps read it.
        /// </summary>
        public Vector2 hMove = Vector2.zero;
        /// <summary>
        /// Smoothed tilt in degrees, eased toward hMove times the tilt forces.
        /// </summary>
        Vector2 hTilt = Vector2.zero;
        /// <summary>
        /// Set by collisions on the MiniMap layer; joystick input is ignored while it is true.
        /// </summary>
        public bool IsOnGround = true;
        private float offsety;

        public AudioSource HelicopterSound;
        public Rigidbody HelicopterModel;
        public HeliRotorController MainRotorController;
        public HeliRotorController SubRotorController;

        /// <summary>
        /// Held-button flags, set and cleared by the pointer hooks at the end of the class and read
        /// every frame in Update.
        /// </summary>
        public bool Move_up;
        public bool Move_Down;
        public bool Forward_move;
        public bool Backward_move;
        public bool Right_move;
        public bool Left_move;
        public bool Buttoncntl_movementchk;

        float _engineForce;
        /// <summary>
        /// Every write has side effects on the rotors and the sound, so MainRotorController,
        /// SubRotorController and HelicopterSound must be assigned first. For example, 30 gives
        /// rotor speeds of 2400 and 1200 and a pitch of 0.75; pitch stops rising at 1.2 from 48
        /// upward.
        /// </summary>
        public float EngineForce
        {
            get
            {
                return this._engineForce;
            }
            set
            {
                MainRotorController.RotarSpeed = value * 80;
                SubRotorController.RotarSpeed = value * 40;
                HelicopterSound.pitch = Mathf.Clamp(value / 40, 0, 1.2f);
                _engineForce = value;
            }
        }
        /// <summary>
        /// Smoothed yaw value carried from one physics step to the next.
        /// </summary>
        float hTurn = 0.0f;

        //	Input CONTROL USES
        //	This joystick controller allows you to use the joystick to control the direction.
        public HeliInputJoystick JoystickController;

        //Roll and Pitch variables
        public float tempY;               //var to hold the new roll value
        public float tempX;               //var to hold the new pitch value

        /// <summary>
        /// Last axis readings, compared each frame to detect when the joystick moved.
        /// </summary>
        public float MaxY;
        public float MaxX;
        // Use this for initialization    
        void Start()
        {
            // Takes the first HeliInputJoystick in the scene; Update reads it in joystick mode.
            JoystickController = FindObjectOfType<HeliInputJoystick>();
        }

        // Update is called once per frame
        void Update()
        {
            if (activeControl)
            {
                // In button mode a held direction button gives full input along it, none when released.
                if (controlMode == ControlMode.buttons)
                {
                    hMove = new Vector2((Right_move ? 1 : 0) - (Left_move ? 1 : 0), (Forward_move ? 1 : 0) - (Backward_move ? 1 : 0));
                }
                {
                    // Joystick input only applies in the air; on the ground hMove keeps its last
                    // value.
                    if (controlMode == ControlMode.joystick && IsOnGround == false)
                    {
                        if (JoystickController.getHeliInput())
                        {
                            // Both branches add Time.deltaTime * axis to hMove.y, since the first
                            // negates twice. They fire only on a frame where the axis differs from
                            // the last stored reading, and the first updates MaxY so the second
                            // cannot also fire. For example, moving the axis from 0 to 0.5 at
                            // deltaTime 0.02 adds 0.01, and holding it at 0.5 adds nothing more.
                            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Move Vertical") > MaxY)
                            {
                                tempY = -(Time.deltaTime * UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Move Vertical"));
                                hMove.y -= tempY;                                                        //	increment roll
                                hMove.y = Mathf.Clamp(hMove.y, -1.0f, 1.0f);                       //	keep roll in bounds
                                MaxY = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Move Vertical");
                            }
                            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Move Vertical") < MaxY)
                            {
                                tempY = Time.deltaTime * UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Move Vertical");
                                hMove.y += tempY;                                                        //	increment roll
                                hMove.y = Mathf.Clamp(hMove.y, -1.0f, 1.0f);                       //	keep roll in bounds
                                MaxY = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Move Vertical");

                            }
                            // Same change-detection scheme for hMove.x, using MaxX.
                            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Move Horizontal") > MaxX)
                            {
                                tempX = -(Time.deltaTime * UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Move Horizontal"));
                                hMove.x -= tempX;                                                        //	increment roll
                                hMove.x = Mathf.Clamp(hMove.x, -1.0f, 1.0f);
                                MaxX = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Move Horizontal");                       //	keep roll in bounds
                            }
                            if (UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Move Horizontal") < MaxX)
                            {
                                tempX = Time.deltaTime * UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Move Horizontal");
                                hMove.x += tempX;                                                        //	increment roll
                                hMove.x = Mathf.Clamp(hMove.x, -1.0f, 1.0f);
                                MaxX = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Move Horizontal");                       //	keep roll in bounds

                            }
                        }
                        else
                        {
                            // With no stick input, y eases toward 0.2 rather than 0 at 0.5 units
                            // per second, so a small forward force remains. x eases to 0 at the
                            // same rate.
                            if (hMove.y != 0.2f)
                            {
                                hMove.y = Mathf.MoveTowards(hMove.y, 0.2f, Time.deltaTime / 2);               //	reset roll to default
                                tempY = hMove.y;
                            }
                            if (hMove.x != 0.0f)
                            {
                                hMove.x = Mathf.MoveTowards(hMove.x, 0, Time.deltaTime / 2);                  //	reset pitch to default
                                tempX = hMove.x;
                            }
                        }
                    }

                }
            }

            // engine force control
            if (Move_up == true)
            {
                // Changes per frame, not per second, so the ramp depends on frame rate: at 60 fps
                // holding up reaches 100 in under two seconds. Each change goes through the
                // setter.
                EngineForce += 1f;
                if (EngineForce > 100)
                    EngineForce = 100.0f;
            }
            // Down lowers at half the rate of up and floors at 0, so holding both nets +0.5 per
            // frame.
            if (Move_Down == true)
            {
                EngineForce -= 0.5f;
                if (EngineForce < 0)
                    EngineForce = 0.0f;
            }
        }

        void FixedUpdate()
        {
            // Runs every physics step: lift and movement forces first, then the tilt of the first
            // child.
            LiftProcess();
            MoveProcess();
            TiltProcess();
        }

        void MoveProcess()
        {
            // At y ≤ 0 the Lerp weight is 0 and torque is TurnForce * x. As forward input rises, x
            // is blended toward x * (1.5 - |y|): with defaults, y = 0.5 still gives x and y = 1
            // gives 0.5x, so full forward halves the turn.
            float torque = TurnForce * Mathf.Lerp(hMove.x, hMove.x * (turnTiltForcePercent - Mathf.Abs(hMove.y)), Mathf.Max(0, hMove.y));
            // Closes a fraction deltaTime * TurnForce of the gap each step, e.g. 0.2 with a 0.02 s
            // step and TurnForce 10.
            hTurn = Mathf.Lerp(hTurn, torque, Time.deltaTime * TurnForce);
            // Scaling by mass makes the turn response independent of the rigidbody's mass.
            HelicopterModel.AddRelativeTorque(0, hTurn * HelicopterModel.mass, 0);

            // Positive y pushes forward and anything else takes the backward branch, where y = 0
            // yields zero force.
            if (hMove.y > 0)
            {
                HelicopterModel.AddRelativeForce(Vector3.forward * Mathf.Max(0, hMove.y * ForwardForce * HelicopterModel.mass), ForceMode.Force);
            }
            else
            {
                HelicopterModel.AddRelativeForce(Vector3.back * Mathf.Max(hMove.y * -ForwardForce * HelicopterModel.mass, 0), ForceMode.Force);
            }
        }

        void LiftProcess()
        {
            // Height factor: 1 at or below y = 0, falling linearly to 0 at EffectiveHeight. For
            // example, y = 25 with a height of 100 gives 0.75, so EngineForce 40 yields 30 * mass
            // of lift.
            float upforce = 1 - Mathf.Clamp(HelicopterModel.transform.position.y / EffectiveHeight, 0, 1);
            upforce = Mathf.Lerp(0.0f, EngineForce, upforce) * HelicopterModel.mass;
            // Applied along the local up axis, so a tilted rigidbody gets tilted lift.
            HelicopterModel.AddRelativeForce(Vector3.up * upforce, ForceMode.Force);
        }

        void TiltProcess()
        {
            // Targets are in degrees: full input gives TurnTiltForce (30) of roll and
            // ForwardTiltForce (20) of pitch.
            hTilt.x = Mathf.Lerp(hTilt.x, hMove.x * TurnTiltForce, Time.deltaTime);
            hTilt.y = Mathf.Lerp(hTilt.y, hMove.y * ForwardTiltForce, Time.deltaTime);

            // Rotates the first child rather than the rigidbody, so that child must exist. The
            // child's current local yaw is kept, pitch follows hTilt.y and roll follows -hTilt.x.
            HelicopterModel.transform.GetChild(0).localRotation = Quaternion.Slerp(HelicopterModel.transform.GetChild(0).localRotation,
                Quaternion.Euler(hTilt.y, HelicopterModel.transform.GetChild(0).localEulerAngles.y, -hTilt.x), Time.deltaTime * turnForcePercent);
        }

        void OnCollisionEnter(Collision coll)
        {
            // Entering or leaving any object on the MiniMap layer sets the flag; with several such
            // contacts, leaving any one clears it.
            if (coll.gameObject.layer == LayerMask.NameToLayer("MiniMap"))
            {
                IsOnGround = true;
            }
        }

        void OnCollisionExit(Collision coll)
        {
            if (coll.gameObject.layer == LayerMask.NameToLayer("MiniMap"))
            {
                IsOnGround = false;
            }
        }

        // UP AND DOWN

        public void speedup_pointerdown()
        {
            Move_up = true;

        }
        public void speedup_pointerup()
        {
            Move_up = false;
        }
        public void speeddown_pointerdown()
        {
            Move_Down = true;
        }
        public void speeddown_pointerup()
        {
            Move_Down = false;
        }

        //4 WAY MOVEMENT
        public void Forward_move_pointerdown()
        {
            Forward_move = true;
        }
        public void Forward_move_pointerdoUp()
        {
            Forward_move = false;
        }
        public void Backward_move_pointerdown()
        {
            Backward_move = true;
        }
        public void Backward_move_pointerdoUp()
        {
            Backward_move = false;
        }
        public void Right_move_pointerdown()
        {
            Right_move = true;
        }
        public void Right_move_pointerdoUp()
        {
            Right_move = false;
        }
        public void Left_move_pointerdown()
        {
            Left_move = true;
        }
        public void Left_move_pointerdoUp()
        {
            Left_move = false;
        }
    }
}
