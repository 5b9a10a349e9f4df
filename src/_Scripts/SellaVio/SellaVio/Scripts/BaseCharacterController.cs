using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(CapsuleCollider))]
public class BaseCharacterController : MonoBehaviour {

  // IsState takes a string hash rather than a string name (better performance!)
  protected static int idleStateHash = Animator.StringToHash("Base Layer.Idle");
  protected static int restlessStateHash = Animator.StringToHash("Base Layer.Idle_Restless");
  protected static int stopStateHash = Animator.StringToHash("Base Layer.Stop");
  protected static int locoStateHash = Animator.StringToHash("Base Layer.Locomotion");
  protected static int changeDirRunStateHash = Animator.StringToHash("ChangeDir.Running");
  protected static int changeDirIdleStateHash = Animator.StringToHash("ChangeDir.Idle");
  protected static int punchStateHash = Animator.StringToHash("Combat.Punch");
  protected static int kickStateHash = Animator.StringToHash("Combat.Kick");
  protected static int damageStateHash = Animator.StringToHash("Damage.Reactions");

  protected Animator animController;
  protected AnimatorStateInfo currentBaseState;

  // state for idle logic
  protected float timeSpentInIdle = 0.0f;
 
  protected GameObject targetEnemy;
  protected Vector3 desiredOrientation;
  protected float IKWeight = 0.0f;
  protected float MotionType = 0.0f;

  /// <summary>
  /// Keys must be fullPathHash values, using the "Layer.State" form hashed above. A hash of the
  /// short state name never matches.
  /// </summary>
  protected Dictionary<int, System.Action<AnimatorStateInfo>> EnterState = new Dictionary<int, System.Action<AnimatorStateInfo>>();
  protected Dictionary<int, System.Action<float>> UpdateState = new Dictionary<int, System.Action<float>>();
  protected Dictionary<int, System.Action<AnimatorStateInfo>> LeaveState = new Dictionary<int, System.Action<AnimatorStateInfo>>();
  
  /// <summary>
  /// Overrides must call base.Start, or animController stays null and FixedUpdate throws.
  /// </summary>
  protected virtual void Start()
  {
    animController = GetComponent<Animator>();
  }

  // Update the animator - referred to physics timestep, to avoid missing button presses in between frames
  protected virtual void FixedUpdate()
  {
    // Get the previous state, and check to see if it has changed
    AnimatorStateInfo prevState = currentBaseState;
    // Only layer 0 is read. States running on other layers never trigger callbacks.
    AnimatorStateInfo newState = animController.GetCurrentAnimatorStateInfo(0);
    if (newState.fullPathHash != currentBaseState.fullPathHash)
    {
      // Update the current state
      currentBaseState = newState;

      // Exit the old state, enter the new state
      if (LeaveState.ContainsKey(prevState.fullPathHash))
        LeaveState[prevState.fullPathHash](newState);
      // Leave runs before Enter. Leave receives the new state and Enter receives the previous one.
      if (EnterState.ContainsKey(newState.fullPathHash))
        EnterState[newState.fullPathHash](prevState);
    }

    // Update the current state
    if (UpdateState.ContainsKey(currentBaseState.fullPathHash))
      UpdateState[currentBaseState.fullPathHash](Time.deltaTime);

    // Adjust the MotionType (lerp for smoothness)
    MotionType = Mathf.Lerp(MotionType, targetEnemy ? 1.0f : 0.0f, Time.deltaTime * 2.0f);
    animController.SetFloat("MotionType", MotionType);

  }

  /// <summary>
  /// This class never calls it. Subclasses call it from their own update logic.
  /// </summary>
  protected void UpdateOrientation()
  {
    if (targetEnemy) {
      UpdateOrientationAttack();
    } else {
      UpdateOrientationCasual();
    }
  }

  // Adjust orientation (casual)
  protected virtual void UpdateOrientationCasual()
  {
    desiredOrientation = transform.forward;      
  }

  // Adjust orientation (attack)
  protected virtual void UpdateOrientationAttack()
  {
    desiredOrientation = targetEnemy.transform.position - transform.position;
    // Flattening to the horizontal plane keeps the character turning only around the vertical
    // axis.
    desiredOrientation.y = 0;
    desiredOrientation.Normalize();
    // Rotation blends by deltaTime times 2π per step, about 0.126 at a 0.02 s step. Lerp clamps
    // this to 1.
    this.transform.forward = Vector3.Lerp(this.transform.forward, desiredOrientation, Time.deltaTime * Mathf.PI * 2.0f);  
  }

  // IK setup (look at - when attacking)
  private void OnAnimatorIK(int lyr)
  {
    float IKTargetWeight = 0.0f;
    if (targetEnemy)
    {
      // Looks at a point 1.7 units above the target's pivot.
      animController.SetLookAtPosition(targetEnemy.transform.position + new Vector3(0.0f, 1.7f, 0.0f));
      IKTargetWeight = 1.0f;
    }

    // smoothly adjust the IK weight and apply it
    IKWeight = Mathf.Lerp(IKWeight, IKTargetWeight, Time.deltaTime * 2.0f);
    animController.SetLookAtWeight(IKWeight);
  }
}
