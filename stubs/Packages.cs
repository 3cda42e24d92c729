// A plain stand-in for Unity's Input System and Cinemachine: only what src/ calls.
namespace UnityEngine.InputSystem
{
    public class InputValue
    {
        private readonly object _value;
        public InputValue(object value) { _value = value; }
        public T Get<T>() => (T)_value;
        public bool isPressed => Get<float>() >= 0.5f;
    }
}

namespace Unity.Cinemachine
{
    public class CinemachineCamera : UnityEngine.MonoBehaviour { }
    public class CinemachinePositionComposer : UnityEngine.MonoBehaviour { public UnityEngine.Vector3 TargetOffset; }
}
