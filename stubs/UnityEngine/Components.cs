// Stand-in for the Unity engine: the components the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 eulerAngles;

        /// <summary>
        /// Adds the angles; for a turn about one axis this is Unity's own Rotate.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            eulerAngles = eulerAngles + eulers;
        }

        public Vector3 forward => Turn(new Vector3(0, 0, 1));

        public Vector3 up => Turn(new Vector3(0, 1, 0));

        /// <summary>
        /// Turns a vector by the Euler angles in Unity's order: Z, then X, then Y.
        /// </summary>
        private Vector3 Turn(Vector3 v)
        {
            double z = eulerAngles.z * Math.PI / 180, x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180;
            v = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
            v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
            return new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(-v.x * Math.Sin(y) + v.z * Math.Cos(y)));
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// The first camera made.
        /// </summary>
        public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    public class BoxCollider : Component
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            offsets[propertyName] = offset;
        }

        public Vector2 GetTextureOffset(string propertyName)
        {
            return offsets.TryGetValue(propertyName, out Vector2 offset) ? offset : new Vector2(0, 0);
        }
    }

    public class Sprite : Object
    {
        public Rect rect;
    }
}
