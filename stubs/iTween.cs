// Stand-in for the iTween tween plug-in. No frames are drawn here, so each tween ends at once where iTween
// leaves the object when it finishes: MoveTo at its target; MoveFrom, ScaleFrom, RotateFrom and PunchScale
// where the object already stands.
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeInExpo, easeOutExpo }

    public static class Defaults
    {
        public static EaseType easeType;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time)
    {
        target.transform.position = position;
    }

    public static void MoveFrom(GameObject target, Vector3 position, float time)
    {
    }

    public static void ScaleFrom(GameObject target, Vector3 scale, float time)
    {
    }

    public static void RotateFrom(GameObject target, Vector3 rotation, float time)
    {
    }

    public static void PunchScale(GameObject target, Vector3 amount, float time)
    {
    }
}
