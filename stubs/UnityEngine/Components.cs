// Stand-in for Unity's built-in 2D components: Renderer, Collider2D and BoxCollider2D (bounds from a
// size the scene gives them, centred on the object), Animator (bools only), ParticleSystem, an
// orthographic Camera and Sprite. No art: nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Vector2 size;
        public int sortingOrder;
        public string sortingLayerName = "Default";

        public Bounds bounds => new Bounds(transform.position, size);
    }

    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        public Bounds bounds => new Bounds(transform.position, size);
    }

    public class BoxCollider2D : Collider2D { }

    public class Animator : Behaviour
    {
        /// <summary>The bools set so far; a copy starts with none.</summary>
        public Dictionary<string, bool> bools { get; } = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
    }

    public class ParticleSystem : Component { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5, aspect = 16f / 9;

        /// <summary>The camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        /// <summary>Orthographic: viewport 0..1 spans the view, z is the distance in front.</summary>
        public Vector3 ViewportToWorldPoint(Vector3 position) => transform.position +
            new Vector3((position.x - 0.5f) * 2 * orthographicSize * aspect, (position.y - 0.5f) * 2 * orthographicSize, position.z);
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }
}
