// The engine's part: the scene, PlayerInput's messages from standard input, and the player loop.
using System.Reflection;
using Unity.Cinemachine;
using UnityEngine;
using UnityEngine.InputSystem;

public static class Program
{
    public static void Main()
    {
        // The ground sits at the origin on layer 6. Its collider is the floor that
        // Physics2D.Simulate stops falling bodies on, and the ground check finds it.
        var ground = new GameObject { layer = 6 };
        ground.AddComponent<Collider2D>();
        var player = new GameObject();
        var animator = player.AddComponent<Animator>();
        var sprite = player.AddComponent<SpriteRenderer>();
        var mover = player.AddComponent<PlayerMover>();
        var playerAnimator = player.AddComponent<PlayerAnimator>();
        var camera = new GameObject();
        var composer = camera.AddComponent<CinemachinePositionComposer>();
        composer.TargetOffset = new Vector3(0f, 1f, 0f);
        var cameraShift = camera.AddComponent<CameraShift>();
        cameraShift.vcam = camera.AddComponent<CinemachineCamera>();
        // The private [SerializeField] fields, set as a scene file sets them.
        Set(mover, "_groundCheckPoint", player.transform);
        // 1 << 6 is 64, so the ground check's mask matches only colliders on the ground's layer.
        Set(mover, "_groundLayer", new LayerMask { value = 1 << ground.layer });
        Set(mover, "_playerAnimator", playerAnimator);
        Set(mover, "_rigidbody", player.AddComponent<Rigidbody2D>());
        Set(playerAnimator, "_animator", animator);
        Set(playerAnimator, "_spriteRenderer", sprite);
        var reader = player.AddComponent<InputReader>();
        Set(reader, "_playerMover", mover);
        Set(reader, "_cameraShift", cameraShift);
        // Start goes to the camera once, before any Update, and the player gets one Update before
        // the first command is read.
        camera.SendMessage("Start");
        player.SendMessage("Update");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ');
            if (words[0] == "Select")
            {
                player.SendMessage("OnDrawGizmosSelected");
                continue;
            }
            // PlayerInput sends "On" + the action's name.
            player.SendMessage("On" + words[0], new InputValue(words[0] == "Move" ? new Vector2(float.Parse(words[1]), float.Parse(words[2])) : float.Parse(words[1])));
            // The last word is the number of frames. Each frame runs FixedUpdate, one 0.02 s
            // physics step, then the player's and the camera's Update, and a count of 0 still
            // prints a line.
            for (int frame = int.Parse(words[^1]); frame > 0; frame--)
            {
                player.SendMessage("FixedUpdate");
                Physics2D.Simulate(Time.deltaTime);
                player.SendMessage("Update");
                camera.SendMessage("Update");
            }
            Console.WriteLine(FormattableString.Invariant($"at {player.transform.position}, grounded {animator.GetBool("IsGrounded")}, jump {animator.GetBool("Jump")}, speed {animator.GetFloat("Speed")}, vertical velocity {animator.GetFloat("VerticalVelocity"):F2}, flipX {sprite.flipX}, camera offset {composer.TargetOffset}"));
        }
    }

    /// <summary>
    /// A misspelled field name gives a null FieldInfo and throws here.
    /// </summary>
    private static void Set(object component, string field, object value) =>
        component.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
}
